/*
 * Runs the tutorial scene as a sequence of text pages read from a text asset, advanced by clicks
 * and, on practice pages, by the player's progress. Start splits the asset into lines, looks up
 * the demo objects by name and disables the Player component shortly after start. Update decides
 * when to turn a page. Page advances the counter, shows the line with that index and shows, hides
 * or destroys the demo objects for that step. Page 16 returns to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowTo : MonoBehaviour
{
    public TextAsset _howtodata;

    public AudioClip audioBtn;

    Text HowToText;

    string[] howto;
    private int pageCnt;
    /// <summary>
    /// True while clicks turn pages; false on the hands-on pages 3 and 7, where Update waits for
    /// the player instead.
    /// </summary>
    bool pageTurn = true;

    GameObject Kotaro;

    GameObject BlockB;
    GameObject BlockY;
    GameObject crow;

    GameObject rocket;
    GameObject life;
    GameObject bhole;
    GameObject tamanegi;
    GameObject ufo;
    GameObject coin;

    // Use this for initialization
    void Start()
    {
        howto = _howtodata.text.Split('\n');

        for (int i = 0; i < howto.Length; i++)
        {
            // Lines that start with # or a tab, and empty lines, are left unchanged but keep their
            // index. Page reads howto[pageCnt] directly, so line n of the asset, counting from 0,
            // is page n.
            if (howto[i].StartsWith("#") || howto[i].StartsWith("\t") || howto[i] == string.Empty)
            {
                continue;
            }

            // Every other line has [n] turned into line breaks and a ▼ marker appended on a new
            // line.
            howto[i] = howto[i].Replace("[n]", "\r\n") + "\r\n▼";
        }

        HowToText = GameObject.Find("HowToText").GetComponent<Text>();
        HowToText.text = howto[0];

        BlockB = GameObject.Find("blockB");
        BlockY = GameObject.Find("blockY");
        crow = GameObject.Find("Crow");

        rocket = GameObject.Find("Rocket");
        life = GameObject.Find("Life");
        bhole = GameObject.Find("Bhole");
        tamanegi = GameObject.Find("Tamanegi");
        ufo = GameObject.Find("Ufo");
        coin = GameObject.Find("Coin");

        Kotaro = GameObject.FindGameObjectWithTag("Player");

        // The Player component is switched off 0.1 seconds after start and stays off until page 3
        // enables it.
        Invoke("Chara", 0.1f);

    }

    void Chara()
    {
        Kotaro.GetComponent<Player>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D col2d = Physics2D.OverlapPoint(mousePosition);

            if (col2d)
            {
                GameObject ob = col2d.transform.gameObject;

                if ("ButtonTitle".Equals(ob.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    GameObject ButtonTitle = GameObject.Find("ButtonTitle");

                    iTween.ScaleTo(ButtonTitle, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0));

                    FadeManager.Instance.LoadLevel("Title", 0.5f);
                }
                // A click on any collider turns a page here, including the title button, which
                // also starts the fade to Title.
                if (pageTurn == true)
                {
                    Page();
                }
            }

        }

        if (pageTurn == false)
        {
            // On a hands-on page, the step is done when the player climbs above y 3.1 or the crow
            // has been destroyed; a destroyed Unity object compares equal to null.
            if (Kotaro.transform.position.y > 3.1f)
            {
                Page();
            }
            if (crow == null)
            {
                Page();
            }
        }

    }

    void Page()
    {
        pageCnt += 1;


        GetComponent<AudioSource>().PlayOneShot(audioBtn);

        if (pageCnt == 1)
        {
            HowToText.text = howto[1];

        }

        if (pageCnt == 2)
        {
            HowToText.text = howto[2];
        }

        // Page 3 shows the two blocks and hands control to the player; page 4 takes control back
        // and removes the blocks.
        if (pageCnt == 3)
        {
            HowToText.text = howto[3];
            pageTurn = false;

            BlockB.GetComponent<Renderer>().enabled = true;
            BlockY.GetComponent<Renderer>().enabled = true;
            Kotaro.GetComponent<Player>().enabled = true;

        }

        if (pageCnt == 4)
        {

            HowToText.text = howto[4];
            pageTurn = true;

            Kotaro.GetComponent<Player>().enabled = false;

            Destroy(BlockB);
            Destroy(BlockY);

        }
        if (pageCnt == 5)
        {
            HowToText.text = howto[5];
        }
        if (pageCnt == 6)
        {
            HowToText.text = howto[6];
        }
        // Page 7 makes the crow visible and collidable for the second hands-on step.
        if (pageCnt == 7)
        {
            HowToText.text = howto[7];
            pageTurn = false;

            crow.GetComponent<Collider2D>().enabled = true;
            crow.GetComponent<Renderer>().enabled = true;
            Kotaro.GetComponent<Player>().enabled = true;
        }
        if (pageCnt == 8)
        {
            HowToText.text = howto[8];
            pageTurn = true;

            Kotaro.GetComponent<Player>().enabled = false;

        }

        if (pageCnt == 9)
        {
            HowToText.text = howto[9];
        }
        // Pages 10 to 14 show the demo items two or three at a time and destroy each group on the
        // next page.
        if (pageCnt == 10)
        {
            HowToText.text = howto[10];

            rocket.GetComponent<Renderer>().enabled = true;
            life.GetComponent<Renderer>().enabled = true;
        }
        if (pageCnt == 11)
        {
            HowToText.text = howto[11];

            Destroy(rocket);
            Destroy(life);

            bhole.GetComponent<Renderer>().enabled = true;
            tamanegi.GetComponent<Renderer>().enabled = true;
            ufo.GetComponent<Renderer>().enabled = true;

        }
        if (pageCnt == 12)
        {
            HowToText.text = howto[12];

            Destroy(bhole);
            Destroy(tamanegi);
            Destroy(ufo);

        }
        if (pageCnt == 13)
        {
            HowToText.text = howto[13];
            coin.GetComponent<Renderer>().enabled = true;

        }
        if (pageCnt == 14)
        {
            HowToText.text = howto[14];

            Destroy(coin);

        }
        if (pageCnt == 15)
        {
            HowToText.text = howto[15];
        }

        if (pageCnt == 16)
        {

            FadeManager.Instance.LoadLevel("Title", 0.5f);
        }


    }
}

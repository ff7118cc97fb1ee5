/*
 * Builds the character select grid from a tab-separated text asset and handles every tap on the
 * screen's buttons. Start creates one CharaPara slot per data row inside CharaBox, six to a page.
 * Update routes each tap by object name, moves CharaBox in steps of 6 units and keeps the arrow
 * buttons in step with its position. The static isOK, which CharaPara sets, decides whether OK
 * leaves for Title or opens the purchase box.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaSelect : MonoBehaviour
{
    public TextAsset _charadata;
    public GameObject Character;

    GameObject ShopBox, YesBtn, NoBtn, CharaBox, ButtonL, ButtonR;
    string charaID;
    string charaName;
    string charaSort;
    int charaPoint;
    int page;

    /// <summary>
    /// This is true while the shown character is owned and may be kept, and false while a locked
    /// one awaits purchase.
    /// </summary>
    public static bool isOK;
    /// <summary>
    /// Holds the ID of the locked slot tapped last; the YES tap finds that slot by this name.
    /// </summary>
    string charaFlag;

    public AudioClip audioBtn, audioJp, audioCancel;


    // Use this for initialization
    void Start()
    {
        string[] readData = _charadata.text.Split('\n');

        ShopBox = GameObject.Find("ShopBox");
        CharaBox = GameObject.Find("CharaBox");

        // Row 0 is skipped as a header; rows starting with # or a tab, and empty rows, are ignored
        // but still advance i (and the page after a sixth row), which shifts slot positions.
        for (int i = 1; i < readData.Length; i++)
        {
            if (readData[i].StartsWith("#") || readData[i].StartsWith("\t") || readData[i] == string.Empty) { if (i % 6 == 0) page += 1; continue; }

            // The columns are ID, name, sort text and price, and the price column must parse as an
            // int.
            string[] strs = readData[i].Split("\t"[0]);
            charaID = strs[0].Trim();
            charaName = strs[1].Trim();
            charaSort = strs[2].Trim();
            charaPoint = int.Parse(strs[3]);

            GameObject chara = Instantiate(Character);
            CharaPara script = chara.GetComponent<CharaPara>();
            // The row index i is passed on, and the slot uses it to choose which page to show.
            script.para(charaID, charaName, charaSort, charaPoint,i);


            chara.transform.parent = CharaBox.transform;

            // The slot is named by its ID so that a YES tap can find it again.
            chara.name=charaID;

            // The sprite comes from Resources as Chara/ plus the ID plus 1; for example, kotaro
            // gives Chara/kotaro1.
            chara.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Chara/" + charaID +"1");

            int Flag = PlayerPrefs.GetInt(charaID);
            if (Flag == 1)
            {
                chara.GetComponent<BoxCollider2D>().enabled = true;

            }
            else
            {
                chara.GetComponent<BoxCollider2D>().enabled = false;
            }

            // page counts full pages; j is the 1 to 6 position on the current page, in two rows of
            // three. For example, i = 8 gives page = 1, j = 2, so x = 6, y = 1.4.
            int j = i - (6 * page);
            float pageX = 6 * page;

            if (j == 1)
            {

                chara.transform.position = new Vector3(pageX - 1.5f, 1.4f, 0);
            }
            else if (j == 2)
            {
                chara.transform.position = new Vector3(pageX, 1.4f, 0);
            }
            else if (j == 3)
            {
                chara.transform.position = new Vector3(pageX + 1.5f, 1.4f, 0);
            }
            else if (j == 4)
            {
                chara.transform.position = new Vector3(pageX - 1.5f, -0.4f, 0);
            }
            else if (j == 5)
            {
                chara.transform.position = new Vector3(pageX, -0.4f, 0);
            }
            else if (j == 6)
            {
                chara.transform.position = new Vector3(pageX + 1.5f, -0.4f, 0);
            }

            // After each row index that is a multiple of six, the next slots start a new page 6
            // units further right.
            if(i%6 == 0){
                page += 1;
            }
        }

        isOK = true;
    }

    // Update is called once per frame
    void Update()
    {
        // These are looked up each frame. BtnReturn uses YesBtn and NoBtn, so it needs Update to
        // have run at least once.
        YesBtn = GameObject.Find("YesBtn");
        NoBtn = GameObject.Find("NoBtn");
        ButtonL = GameObject.Find("ButtonL");
        ButtonR = GameObject.Find("ButtonR");

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The tap is turned into a world point, and the collider at that point gives the
            // button by its name.
            Collider2D col = Physics2D.OverlapPoint(touchPoint);
            if (col)
            {
                var g = col.transform.gameObject; //タップした物体を取得
                if ("ButtonOK".Equals(g.name))
                {
                    if (isOK)
                    {
                        GetComponent<AudioSource>().PlayOneShot(audioJp);
                   
                        GameObject T = GameObject.Find("ButtonOK");
                        iTween.ScaleTo(T, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0f));

                        FadeManager.Instance.LoadLevel("Title", 0.5f);
                    }
                    else
                    {
                        GetComponent<AudioSource>().PlayOneShot(audioCancel);

                        // With a locked character shown, OK slides the purchase box onto the
                        // screen instead of leaving.
                        iTween.MoveTo(ShopBox, iTween.Hash("x", 0, "y", 0, "Time", 0.3f));
                    }
                }

                if ("YesBtn".Equals(g.name))
                {
                    GameObject ch = GameObject.Find(charaFlag);
                    CharaPara charapara = ch.GetComponent<CharaPara>();
                    // The slot checks the coins and saves the purchase. The YES button is then put
                    // behind and disabled, and NO moves to the centre as the only button.
                    charapara.CharaGet();

                    YesBtn.GetComponent<Renderer>().sortingOrder = 9;
                    YesBtn.GetComponent<BoxCollider2D>().enabled = false;

                    NoBtn.transform.position = new Vector3(0, NoBtn.transform.position.y, 0);
                }
                if ("NoBtn".Equals(g.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioCancel);

                    // NO slides the purchase box back off screen to y 8.
                    iTween.MoveTo(ShopBox, iTween.Hash("x", 0, "y", 8f, "Time", 0.3f));
                }

                if ("ButtonL".Equals(g.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    // Left moves the grid 6 units right to show the previous page, and right does
                    // the opposite.
                    iTween.MoveTo(CharaBox, iTween.Hash("x", CharaBox.transform.position.x+6, "y", 0, "Time", 0.2f));
                }
                if ("ButtonR".Equals(g.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    iTween.MoveTo(CharaBox, iTween.Hash("x", CharaBox.transform.position.x - 6, "y", 0, "Time", 0.2f));
                }
            }
        }

        // At x 0, the first page, only the right arrow works, and at -12, the last page, only the
        // left. While a tween is between these stops, both arrows are dimmed and disabled, so the
        // page can't be turned again until the move ends.
        if (CharaBox.transform.position.x == 0)
        {
            ButtonR.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            ButtonR.GetComponent<BoxCollider2D>().enabled = true;

            ButtonL.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            ButtonL.GetComponent<BoxCollider2D>().enabled = false;
        }
        else if (CharaBox.transform.position.x == -6)
        {
            ButtonR.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            ButtonR.GetComponent<BoxCollider2D>().enabled = true;

            ButtonL.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            ButtonL.GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (CharaBox.transform.position.x == -12)
        {
            ButtonR.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            ButtonR.GetComponent<BoxCollider2D>().enabled = false;

            ButtonL.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            ButtonL.GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            ButtonL.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            ButtonR.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            ButtonL.GetComponent<BoxCollider2D>().enabled = false;
            ButtonR.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public void CharaFlag(string charaid)
    {
        charaFlag = charaid;
    }

    public void BtnReturn()
    {
        // This brings YES back in front and clickable and puts NO back beside it, undoing what a
        // finished purchase did.
        YesBtn.GetComponent<Renderer>().sortingOrder = 11;
        YesBtn.GetComponent<BoxCollider2D>().enabled = true;

        NoBtn.transform.position = new Vector3(0.88f, NoBtn.transform.position.y, 0);
    }
}

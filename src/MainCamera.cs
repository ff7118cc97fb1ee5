/*
 * Drives the camera and the climb. Each frame it places the camera from Follow or, during a rocket
 * ride, from its own rocket phases, tints the background, and checks the player's height against
 * Follow. Rising 3 above Follow triggers FollowUp, which raises Follow, asks every Createbox to
 * create ground and may spawn an item. Falling below Follow ends a rocket ride, spends a life or
 * ends the game. Player.isRocketGrd, Player.isLife and isRtWorld are shared flags that are cleared
 * here, partly through delayed Invoke calls.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    GameObject Follow = null;
    GameObject Kotaro = null;
    GameObject Pause = null;
    GameObject TextScore = null;

    public GameObject Rocket;
    public GameObject Life;
    public GameObject Particle;
    public GameObject Crow;
    public GameObject Bhole;

    Vector2 KotaroPos;
    bool isFollowUp = true;
    bool isDead;
    bool isRocketFst;
    /// <summary>
    /// Set through RtWorld and cleared one second later by isRtWorldFalse.
    /// </summary>
    public static bool isRtWorld;


    GameObject[] Createbox;
    /// <summary>
    /// Counts the death handling, so the high score save, camera drop and ad request run only once.
    /// </summary>
    int once = 0;
    public AudioClip audioRtn;

    public Color normalColor;
    public Color color1;
    public Color color2;
    public float duration = 3.0F;

    // Use this for initialization
    void Start()
    {
        Follow = GameObject.Find("Follow");
        Kotaro = GameObject.FindGameObjectWithTag("Player");
        Pause = GameObject.Find("Pause");
        TextScore = GameObject.Find("TextScore");
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.isRocketGrd)
        {
            // PingPong makes t rise from 0 to 1 and back over 2 × duration seconds. With duration
            // 3 at Time.time 4.5, PingPong gives 1.5 and t is 0.5, halfway between the two
            // colours.
            float t = Mathf.PingPong(Time.time, duration) / duration;
            GetComponent<Camera>().backgroundColor = Color.Lerp(color1, color2, t);
        }
        else
        {
            GetComponent<Camera>().backgroundColor = normalColor;
        }

        if (Player.isRocketGrd == true)
        {
            // Rocket ride phases: for roughly the first second the camera's Rigidbody2D is pushed
            // up at 17. After that, if isRtWorld is set it moves up at 6; otherwise it tracks 1.5
            // below the player.
            if (isRocketFst == false)
            {
                GetComponent<Rigidbody2D>().velocity = Vector2.up * 17.0f;

                Invoke("isRocketFstTrue", 1.0f);
            }
            else if (isRtWorld == true)
            {
                GetComponent<Rigidbody2D>().velocity = Vector2.up * 6.0f;

                Invoke("isRtWorldFalse", 1.0f);
            }
            else
            {
                transform.position = new Vector3(0, Kotaro.transform.position.y - 1.5f, -10);
            }
        }
        else
        {

            transform.position = new Vector3(0, Follow.transform.position.y, -10);

            // After death the camera is placed 15 units under Follow each frame.
            if (isDead == true)
            {
                transform.position = new Vector3(0, transform.position.y - 15.0f, -10);
            }

        }


        KotaroPos = new Vector2(Kotaro.transform.position.x, Kotaro.transform.position.y);

        // Example: with Follow at 10 and the player at 13.2, FollowUp is called and tweens Follow
        // to 15. isFollowUp blocks repeats until FollowFlag re-arms it 0.5 seconds later.
        if (KotaroPos.y > Follow.transform.position.y + 3.0f)
        {

            if (isFollowUp)
            {
                isFollowUp = false;
                FollowUp();
                Invoke("FollowFlag", 0.5f);
            }
        }


        // Dropping 5.2 below Follow during a rocket ride ends the ride. The player is relaunched
        // upward at 12, the rocket object is removed, the rocket flags and points reset, and all
        // Coin, BigCoin and Hanabi tagged objects are destroyed.
        if (KotaroPos.y < Follow.transform.position.y - 5.2f)
        {
            if (Player.isRocketGrd == true)
            {
                Kotaro.GetComponent<Collider2D>().enabled = true;

                Kotaro.GetComponent<Rigidbody2D>().velocity = Vector2.up * 12.0f;


                Player.isRocketGrd = false;
                GameObject delRocket = GameObject.Find("RocketNew");
                Destroy(delRocket);

                isRocketFst = false;

                Player.RocketPoint = 0;

                GameObject[] delCoins = GameObject.FindGameObjectsWithTag("Coin");
                foreach (GameObject deleCoin in delCoins)
                {
                    Destroy(deleCoin);
                }

                GameObject[] delBigCoins = GameObject.FindGameObjectsWithTag("BigCoin");
                foreach (GameObject deleBigCoin in delBigCoins)
                {
                    Destroy(deleBigCoin);
                }

                GameObject[] delHanabies = GameObject.FindGameObjectsWithTag("Hanabi");
                foreach (GameObject delhanabi in delHanabies)
                {
                    Destroy(delhanabi);
                }
            }


        }



        if (KotaroPos.y < Follow.transform.position.y - 6.0f)
        {

            // A held life revives the player with a 12-unit upward launch and a particle that
            // lasts 5 seconds; Lifefalse clears isLife a second later.
            if (Player.isLife == true)
            {
                Kotaro.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                Kotaro.GetComponent<Collider2D>().enabled = true;

                GetComponent<AudioSource>().PlayOneShot(audioRtn);

                Kotaro.GetComponent<Rigidbody2D>().velocity = Vector2.up * 12.0f;

                GameObject RestartParticle = Instantiate(Particle, new Vector3(Kotaro.transform.position.x, Kotaro.transform.position.y + 2.0f, 0), Quaternion.identity);
                Destroy(RestartParticle, 5.0f);

                Player.isCrow = false;

                Invoke("Lifefalse", 1.0f);

            }
            else
            {
                isDead = true;

                if (once == 0)
                {
                    // GameMain is read from this same object, so it must sit alongside this
                    // script.
                    GameMain gamemain = GetComponent<GameMain>();
                    gamemain.HighScore();

                    iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", transform.position.y - 15.0f, "time", 1.3f));

                    once += 1;

                    // Pause and score text are detached from the camera so they stay in place
                    // while it moves down.
                    Pause.transform.parent = null;
                    TextScore.transform.parent = null;
                    gamemain.KoukokuAction();
                }
            }
        }


    }

    void FollowUp()
    {
        iTween.MoveTo(Follow, iTween.Hash("x", 0, "y", Follow.transform.position.y + 5.0f, "time", 1.0f));

        Createbox = GameObject.FindGameObjectsWithTag("Createbox");

        foreach (GameObject box in Createbox)
        {
            CreateGround createGround = box.GetComponent<CreateGround>();
            createGround.Create();
        }


        // level is 1 to 99, so an item is attempted for 50 of those 99 values; then one of four
        // prefabs is picked with Range(0, 4).
        int level = UnityEngine.Random.Range(1, 100);

        if (level <= 50)
        {

            GameObject SelectObj = null;
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    SelectObj = Rocket;
                    break;
                case 1:
                    SelectObj = Life;
                    break;
                case 2:
                    SelectObj = Crow;
                    break;
                case 3:
                    SelectObj = Bhole;
                    break;
            }

            if (Player.isRocketGrd == false)
            {
                // Each spawned item is renamed to its prefab name, so a new one spawns only when
                // none with that name exists. Nothing spawns during a rocket ride.
                if (GameObject.Find(SelectObj.name) == null)
                {
                    GameObject item = Instantiate(SelectObj, new Vector3(UnityEngine.Random.Range(-2.1f, 2.1f), transform.position.y + 9.5f, 0), Quaternion.identity);
                    item.name = SelectObj.name;
                }
            }
        }

    }

    public void RtWorld()
    {
        isRtWorld = true;
    }

    void isRtWorldFalse()
    {
        isRtWorld = false;
    }

    void isRocketFstTrue()
    {
        isRocketFst = true;
    }

    void FollowFlag()
    {
        isFollowUp = true;
    }

    void Lifefalse()
    {
        Player.isLife = false;
    }

}

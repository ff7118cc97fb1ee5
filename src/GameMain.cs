/*
 * Runs the in-game UI. It resets and shows the score, turns clicks on the retry, title and pause
 * colliders into scene loads or a pause toggle, saves the high score, and shows banner and
 * fullscreen ads. Score, high score and pause state are static so other scripts can read them.
 * ScorePlus and HighScore are called from outside, and Start must run first because it looks up
 * the three Text objects they write to. KoukokuAction schedules KoukokuShow one second later, and
 * the banner that creates is hidden again by the retry and title buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMain : MonoBehaviour
{
    private Text Scoretext;
    private Text Scoretext2;
    private Text HighScoretext;
    /// <summary>
    /// Static, so it carries across scene loads; Start sets it back to 0 for each run, and the
    /// platform scripts read it to pick their width.
    /// </summary>
    public static int score = 0;
    public static int HiScore;
    public static bool isPause;

    public GameObject Pauseimg;
    public AudioClip audioBtn;

    static int n;
    /// <summary>
    /// Zero means no banner has been created yet; KoukokuShow stores the id returned by show and
    /// afterwards only toggles that banner's visibility.
    /// </summary>
    static int adViewId = 0;


    // Use this for initialization
    void Start()
    {
        Scoretext = GameObject.Find("ScoreText").GetComponent<Text>();
        Scoretext2 = GameObject.Find("ScoreText2").GetComponent<Text>();
        HighScoretext = GameObject.Find("HiScoreText").GetComponent<Text>();

        score = 0;
        Scoretext.text = score + "M";
        Scoretext2.text = "SCORE: " + score + "M";

        IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_FULLSCREEN_SPOT_ID");
        IMobileSdkAdsUnityPlugin.start("YOUR_FULLSCREEN_SPOT_ID");
    }

    private void TimeStop()
    {
        Time.timeScale = 0;
    }


    // Update is called once per frame
    void Update()
    {
        // A click is resolved by converting the screen point to world space and testing which 2D
        // collider lies under it, so each button needs a collider.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D col2d = Physics2D.OverlapPoint(mousePosition);

            if (col2d)
            {
                GameObject ob = col2d.transform.gameObject;

                if ("ButtonRetry".Equals(ob.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    GameObject ButtonRetry = GameObject.Find("ButtonRetry");

                    iTween.ScaleTo(ButtonRetry, iTween.Hash("x", 0.5f, "y", 0.5f, "delay", 0));

                    FadeManager.Instance.LoadLevel("Game", 0.5f);
                    IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
                }
                if ("ButtonTitle".Equals(ob.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    GameObject ButtonTitle = GameObject.Find("ButtonTitle");

                    iTween.ScaleTo(ButtonTitle, iTween.Hash("x", 0.5f, "y", 0.5f, "delay", 0));

                    FadeManager.Instance.LoadLevel("Title", 0.5f);
                    IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
                }
                if ("Pause".Equals(ob.name))
                {
                    GetComponent<AudioSource>().PlayOneShot(audioBtn);

                    // Pausing sets timeScale to 0 and spawns the overlay; the next click restores
                    // 1 and destroys the overlay, found by the name copied from the prefab.
                    if (!isPause)
                    {
                        Time.timeScale = 0f;
                        isPause = true;

                        //pauseボタン
                        GameObject impause = Instantiate(Pauseimg, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
                        impause.name = Pauseimg.name;
                    }
                    else if (isPause == true)
                    {
                        Time.timeScale = 1.0f;
                        isPause = false;

                        //pauseボタン
                        GameObject ImPause = GameObject.Find("Pauseimg");
                        Destroy(ImPause);
                    }
                }
            }
        }
    }
    public void ScorePlus()
    {
        score += 1;
        Scoretext.text = score + "M";
        Scoretext2.text = "SCORE: " + score + "M";
    }
    public void HighScore()
    {
        // GetInt returns 0 when the key is absent, so the first positive score gets saved.
        if (score > PlayerPrefs.GetInt("highScore"))
        {
            PlayerPrefs.SetInt("highScore", score);
        }
        HiScore = PlayerPrefs.GetInt("highScore");
        HighScoretext.text = "HIGHSCORE: " + HiScore + "M";
    }

    public void KoukokuAction()
    {
        // n counts pending requests; KoukokuShow shows the fullscreen ad only when n is exactly 1,
        // then resets it to 0.
        n += 1;
        Invoke("KoukokuShow", 1.0f);
    }
    private void KoukokuShow()
    {
        if (adViewId == 0)
        {
            IMobileSdkAdsUnityPlugin.registerInline("YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_BANNER_SPOT_ID");
            IMobileSdkAdsUnityPlugin.start("YOUR_BANNER_SPOT_ID");
            adViewId = IMobileSdkAdsUnityPlugin.show("YOUR_BANNER_SPOT_ID", IMobileSdkAdsUnityPlugin.AdType.BANNER, IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM);
        }
        else
        {
            IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
        }

        if (n == 1)
        {
            n = 0;
            IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
        }
    }
}

/*
 * Runs the title screen: fills in missing defaults in PlayerPrefs, shows the chosen character's
 * sprite and the high score, and registers banner and full-screen ads with the ad plugin. Each
 * click is hit-tested against 2D colliders and dispatched by object name to start the game, open
 * the how-to or character scene behind a full-screen ad, search the store, or erase all saved
 * data.
 */
using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {
	private int HiScore;
	private GameObject Kotaro;
	private string Character;

	public AudioClip audioBtn,audioJp;

	/// <summary>
	/// Static, so it survives returning to the title; 0 means the banner is not registered yet, and
	/// any other value is reused and only made visible again.
	/// </summary>
	private static int adViewId = 0;
	const string mediaId = "YOUR_MEDIA_ID";
	const string spotId = "YOUR_SPOT_ID";

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("kotaro", 1);

		Kotaro = GameObject.FindGameObjectWithTag ("Player");

		if (!PlayerPrefs.HasKey ("Chara")) {
			PlayerPrefs.SetString ("Chara", "kotaro");
		}
		Character = PlayerPrefs.GetString ("Chara");
		Kotaro.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Chara/" + Character + "1");

		//HighScore process
		if (!PlayerPrefs.HasKey ("highScore")) {
			// On a first run the key is just created and HiScore keeps its default 0, so the label
			// reads 0M.
			PlayerPrefs.SetInt ("highScore", 0);
		} else {
			HiScore = PlayerPrefs.GetInt ("highScore");
		}

		Text hiTxt = GameObject.Find ("HiScoreText").GetComponent<Text>();
		hiTxt.text = HiScore + "M";

		//link Banner
		if (adViewId == 0) {//未登録
			IMobileSdkAdsUnityPlugin.registerInline(mediaId, spotId, "YOUR_BANNER_SPOT_ID");
			//スタート
			IMobileSdkAdsUnityPlugin.start("YOUR_BANNER_SPOT_ID");
			//バナー表示
			adViewId = IMobileSdkAdsUnityPlugin.show("YOUR_BANNER_SPOT_ID", IMobileSdkAdsUnityPlugin.AdType.BANNER,
				IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM);
		}
		else {
			IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
		}

		//link FullScreen
		IMobileSdkAdsUnityPlugin.registerFullScreen(mediaId, spotId, "YOUR_FULLSCREEN_SPOT_ID");
		//スタート
		IMobileSdkAdsUnityPlugin.start("YOUR_FULLSCREEN_SPOT_ID");
	}

	// Update is called once per frame
	void Update () {
		if( Input.GetMouseButtonDown( 0 ) ) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			Collider2D hit = Physics2D.OverlapPoint( mousePos );

			if( hit ) {
				GameObject hitObject = hit.transform.gameObject;
				if( "ButtonStart".Equals( hitObject.name ) ) {
					// The banner stays hidden until Title starts again and sets it visible.
					IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
					GetComponent<AudioSource> ().PlayOneShot (audioJp);

					GameObject ButtonS = GameObject.Find ("ButtonStart");
					iTween.ScaleTo(ButtonS, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f ));

					FadeManager.Instance.LoadLevel ("Game", 0.5f);
				} else if ("ButtonHowTo".Equals( hitObject.name ) ) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);

					GameObject ButtonH = GameObject.Find ("ButtonHowTo");
					iTween.ScaleTo(ButtonH, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f ));

					FadeManager.Instance.LoadLevel ("Howto", 0.5f);
					IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
				} else if ("ButtonChara".Equals( hitObject.name ) ) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);

					GameObject ButtonC = GameObject.Find ("ButtonChara");
					iTween.ScaleTo(ButtonC, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f ));

					FadeManager.Instance.LoadLevel ("Character", 0.5f);
					IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
				} else if ("ButtonMore".Equals( hitObject.name ) ) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);

					Application.OpenURL ("market://search?q=柴犬 + コタロー + Example Games Ltd.");
				} else if ("ClearData".Equals( hitObject.name ) ) {
					// Removes every key, Chara and highScore included; Start fills the defaults
					// back in on the next title load.
					PlayerPrefs.DeleteAll ();
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		// 地面に当たった時（ジャンプ）
		if (col.gameObject.tag == "Ground") {

			// Sets the velocity of the Player-tagged object rather than this one, so ground
			// contact reported here keeps the title character bouncing at 7.
			Kotaro.GetComponent<Rigidbody2D> ().velocity = Vector2.up * 7.0f;
		}
	}
}

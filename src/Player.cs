/*
 * Drives the player: each unpaused frame picks a sprite from the stored character name and the
 * vertical velocity, pushes the body toward the pointer's side while the button is held, and
 * spawns a Bone above it on a quick upward swipe. Collisions set bounce or fall velocities.
 * Triggers add score through GameMain and coins through CoinManage, spend a Life against Bhole and
 * Ufo, and start rocket rides. Its static flags are read by Rocket, Spring, Tamanegi and Ufo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	private bool isFlick;
	private Vector3 touchStartPos;
	private Vector3 touchEndPos;

	private float directionX;
	private float speed;

	private GameObject Scorebar, Maincamera;

	private Text RktCnt;
	private string Character;
	private SpriteRenderer renderer;

	public GameObject Fire, Particle, ParticleRocket, Bone;
	public static bool isRocket, isRocketGrd, isLife, isCrow;
	/// <summary>
	/// Set when a Bhole or Ufo swallows the player without a Life; it stops the steering code from
	/// resetting localScale, which would undo the shrink-to-zero tween.
	/// </summary>
	private bool isBhl;
	/// <summary>
	/// Counts the rockets of one ride; MainCamera resets it when the ride ends, and the countdown
	/// text fires for the second through fifth rocket.
	/// </summary>
	public static int RocketPoint;

	public AudioClip audioJp, audioJp2, audioCoin, audioRocket;
	public AudioClip audioCrash, audioItem, audioHone, audioBhole, audioRtn;

	// Use this for initialization
	void Start () {
		// isCrow is static and so outlives a scene reload; it is cleared here so a crash from the
		// last run does not keep the crash sprite.
		isCrow = false;

		renderer = gameObject.GetComponent<SpriteRenderer> ();

		Scorebar = GameObject.Find ("ScoreBar");
		Maincamera = GameObject.Find ("Main Camera");
		Character = PlayerPrefs.GetString ("Chara");
	}
	
	// Update is called once per frame
	public void Update () {
		if (!GameMain.isPause) {
			float up = GetComponent<Rigidbody2D> ().velocity.y;

			// Sprite choice: isCrow wins with frame 3, then a negative y velocity gives frame 2,
			// and anything else, zero included, gives frame 1; the path is rebuilt from the stored
			// name each frame.
			if (isCrow) {
				renderer.sprite = Resources.Load<Sprite> ("Chara/" + Character + "3");
			} else if (up < 0) {
				renderer.sprite = Resources.Load<Sprite> ("Chara/" + Character + "2");
			}
			else {
				renderer.sprite = Resources.Load<Sprite> ("Chara/" + Character + "1");
			}

			//====タッチスタートした時====//
			if (Input.GetKeyDown (KeyCode.Mouse0)) {	//左クリック検知
				//フリックのフラグをON
				isFlick = true;
				//スタート地点を記録
				touchStartPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
				//クリックしてから0.3秒後にフラグをOFF
				Invoke ("FlickOff", 0.3f);
			}

			//====タッチしている間====//
			if (Input.GetKey (KeyCode.Mouse0)) {
				speed = 0.5f;	//押す速度を決める

				// Only the x of the press start counts; a pointer exactly at that x adds no force
				// and keeps the current facing.
				if (touchStartPos.x < Input.mousePosition.x) {	//押した位置が押し始めた位置より左の時はマイナス、右の時はプラスの値になります
					directionX = 1f;
					if (!isBhl) {
						transform.localScale = new Vector3(1, 1, 1);
					}
					GetComponent<Rigidbody2D> ().AddForce (Vector2.right * speed);
				} else if (touchStartPos.x > Input.mousePosition.x) {
					directionX = -1f;
					if (!isBhl) {
						transform.localScale = new Vector3(-1, 1, 1);
					}
					GetComponent<Rigidbody2D> ().AddForce (Vector2.left * speed);
				}
			}

			if (Input.GetKeyUp (KeyCode.Mouse0)) {
				touchEndPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

				//滑り終わりの位置が滑り開始位置よりフリック距離上にあればフリック成功
				if (IsFlick ()) {
					// Needs a release within 0.3 s of the press and more than 80 pixels of upward
					// travel: start y 100 and end y 181 fires, end y 180 does not.
					if (touchStartPos.y + 80.0f < touchEndPos.y) {

						GetComponent<AudioSource> ().PlayOneShot (audioHone);

						GameObject bone = Instantiate (Bone, new Vector3 (transform.position.x, transform.position.y + 1.5f, 0), Quaternion.identity);
						// Instantiate appends "(Clone)"; restoring the prefab name lets Tamanegi
						// and Ufo, which check for the name Bone, react to this copy.
						bone.name = Bone.name;
						Destroy (bone, 3.0f);
					}
				}
			}
		}
	}

	//クリックしてから0.3秒後にフリックのフラグをOFFにします。
	public void FlickOff(){
		isFlick = false;
	}
	public bool IsFlick(){
		return isFlick;
	}

	void OnCollisionEnter2D(Collision2D col) {
		// 地面に当たった時（ジャンプ）
		if (col.gameObject.tag == "Ground") {
			GetComponent<AudioSource> ().PlayOneShot (audioJp);

			// Assigning velocity replaces the horizontal part too, so each bounce starts at 7 up
			// with no sideways speed; a Spring uses 12.
			GetComponent<Rigidbody2D> ().velocity = Vector2.up * 7.0f;
		}

		// スプリングに当たった時（ジャンプ）
		if (col.gameObject.tag == "Spring") {
			GetComponent<AudioSource> ().PlayOneShot (audioJp2);

			GetComponent<Rigidbody2D> ().velocity = Vector2.up * 12.0f;
		}

		if (col.gameObject.name == "Crow") {
			GetComponent<AudioSource> ().PlayOneShot (audioCrash);

			// With its collider off the player falls through everything at a fixed 4 down; isCrow
			// then keeps the crash sprite.
			GetComponent<Collider2D> ().enabled = false;
			GetComponent<Rigidbody2D> ().velocity = Vector2.down * 4.0f;

			isCrow = true;
		}

		if (col.gameObject.name == "Tamanegi") {
			GetComponent<AudioSource> ().PlayOneShot (audioCrash);
			GetComponent<Collider2D> ().enabled = false;
			GetComponent<Rigidbody2D> ().velocity = Vector2.down * 4.0f;
			GetComponent<SpriteRenderer> ().color = new Color (0, 0.9f, 0, 1);
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "ScoreBar") {
			// Moves the bar one unit up and back to x 0, so each crossing scores once through
			// ScorePlus and the next one waits higher up.
			Scorebar.transform.position = new Vector3(0, Scorebar.transform.localPosition.y + 1, 0);

			GameMain gameMain = Maincamera.GetComponent<GameMain> ();
			gameMain.ScorePlus ();
		}

		if (col.gameObject.name == "Life") {
			isLife = true;
			GetComponent<AudioSource> ().PlayOneShot (audioItem);
		}

		if (col.gameObject.name == "Bhole") {
			GetComponent<AudioSource> ().PlayOneShot (audioBhole);

			// With a Life the hit is survived: the player shrinks to half, is thrown up at 11, and
			// after 0.5 s Lifefalse restores the scale and clears the shield; without one the
			// player shrinks to nothing and loses its collider.
			if (isLife == true) {
				GetComponent<AudioSource> ().PlayOneShot (audioRtn);

				iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 0.4f));

				GetComponent<Rigidbody2D> ().velocity = Vector2.up * 11.0f;

				GameObject effect = Instantiate (Particle, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);
				Destroy (effect, 5.0f);

				Invoke ("Lifefalse", 0.5f);

				GameObject life = GameObject.Find ("Life");
				Destroy (life, 0.2f);
			} else {
				iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f));
				GetComponent<Collider2D> ().enabled = false;
				isBhl = true;
			}
		}

		if (col.gameObject.name == "Rocket") {
			// isRocket makes Rocket carry itself beside the player; isRocketGrd makes Spring hide
			// and Tamanegi and Ufo destroy themselves.
			isRocket = true;
			isRocketGrd = true;

			GetComponent<AudioSource> ().PlayOneShot (audioRocket);

			GetComponent<Rigidbody2D> ().velocity = Vector2.up * 25.0f;

			// The rocket just touched, not an earlier spent one that is still falling.
			GameObject rct = col.gameObject;
			GameObject flm = Instantiate (Fire, new Vector3 (rct.transform.position.x, rct.transform.position.y - 0.6f, 0), Quaternion.identity);
			flm.transform.parent = rct.transform;

			GameObject effect2 = Instantiate (ParticleRocket, new Vector3 (rct.transform.position.x, rct.transform.position.y - 0.3f, transform.position.z), Quaternion.identity);
			effect2.transform.Rotate (new Vector3 (90f, 0f, 0f));
			effect2.transform.parent = rct.transform;
			Destroy (effect2, 3.0f);

			Destroy (flm, 1.4f);

			// The first rocket leaves the texts alone; the second lights Text3, the third Text2,
			// the fourth Text1, the fifth Text0, and the sixth onward light nothing.
			RocketPoint++;
			if (2 <= RocketPoint && RocketPoint <= 5) {
				RocketCount ();
			}
		}

		if (col.gameObject.tag == "Coin") {
			GetComponent<AudioSource> ().PlayOneShot (audioCoin);

			int amount = 1;
			CoinManage Cm = Maincamera.GetComponent<CoinManage> ();
			Cm.CoinPlus (amount);
		}

		if (col.gameObject.tag == "BigCoin") {
			GetComponent<AudioSource> ().PlayOneShot (audioCoin);
			GetComponent<AudioSource> ().PlayOneShot (audioCoin);
			int amount = 20;
			CoinManage Cm = Maincamera.GetComponent<CoinManage> ();
			Cm.CoinPlus (amount);
		}

		if (col.gameObject.name == "Ufo") {
			GetComponent<AudioSource> ().PlayOneShot (audioBhole);

			if (isLife == true) {
				GetComponent<AudioSource> ().PlayOneShot (audioRtn);

				iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 0.4f));

				GetComponent<Rigidbody2D> ().velocity = Vector2.up * 11.0f;

				GameObject effect = Instantiate (Particle, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);
				Destroy (effect, 5.0f);

				Invoke ("Lifefalse", 0.5f);

				GameObject life = GameObject.Find ("Life");
				Destroy (life, 0.2f);
			} else {
				iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f));
				GetComponent<Collider2D> ().enabled = false;
				isBhl = true;
			}
		}
	}

	/// <summary>
	/// Finds the text matching the count, tints it red, and has RocketCountzero make that same
	/// field fully transparent one second later.
	/// </summary>
	private void RocketCount() {
		if (RocketPoint == 2) {
			RktCnt = GameObject.Find ("Text3").GetComponent<Text> ();
		}
		else if (RocketPoint == 3) {
			RktCnt = GameObject.Find ("Text2").GetComponent<Text> ();
		}
		else if (RocketPoint == 4) {
			RktCnt = GameObject.Find ("Text1").GetComponent<Text> ();
		}
		else if (RocketPoint == 5) {
			RktCnt = GameObject.Find ("Text0").GetComponent<Text> ();
		}
		RktCnt.color = new Color (0.88f, 0.215f, 0.215f, 1);
		Invoke ("RocketCountzero", 1f);
	}
	private void RocketCountzero() {
		RktCnt.color = new Color (1, 1, 1, 0);
	}
	private void Lifefalse() {
		// With isLife false again, the next Bhole or Ufo is fatal unless another Life is taken.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.4f));
		isLife = false;
	}
}

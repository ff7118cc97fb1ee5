/*
 * A spring that is solid only while the player falls, so it can be passed from below and landed on
 * from above; during a rocket ride it is hidden and disabled, and a landing shows Spring2 for 0.15
 * s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spring : MonoBehaviour {
	private GameObject Kotaro;
	private GameObject Follow;

	public Sprite Spring1;
	public Sprite Spring2;
	private SpriteRenderer renderer;

	// Use this for initialization
	void Start () {
		renderer = gameObject.GetComponent<SpriteRenderer> ();

		Kotaro = GameObject.FindGameObjectWithTag ("Player");
		Follow = GameObject.Find ("Follow");

	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y < Follow.transform.position.y - 5.5f){
			Destroy (gameObject);
		}
	}

	void FixedUpdate () {
		if (Player.isRocketGrd == true) {
			GetComponent<Collider2D> ().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
		} else {
			gameObject.GetComponent<Renderer> ().enabled = true;

			float up = Kotaro.GetComponent<Rigidbody2D> ().velocity.y;

			// A y velocity of -0.1 leaves the collider off; -0.2 turns it on, letting Player's
			// Spring bounce fire.
			if (up < -0.15f) {
				GetComponent<Collider2D> ().enabled = true;
			} else {
				GetComponent<Collider2D> ().enabled = false;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag == "Player") {
			renderer.sprite = Spring2;
			Invoke ("ImageDefo", 0.15f);
		}
	}

	void ImageDefo() {
		renderer.sprite = Spring1;
	}
}

/*
 * A rocket pickup that, once the ride flag is set, drops its collider and rides beside the player;
 * 1.6 s later it ends the ride, falls spinning under gravity, and after another 0.8 s spawns a new
 * RocketItem 4 units above itself at a random x between -2.1 and 2.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rocket : MonoBehaviour {
	private GameObject Kotaro;
	public GameObject RocketItem;
	private GameObject Follow;

	private bool newRocket;

	// Use this for initialization
	void Start () {
		GetComponent<Collider2D> ().enabled = true;

		Kotaro = GameObject.FindGameObjectWithTag ("Player");
		Follow = GameObject.Find ("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.isRocket == true) {
			GetComponent<Collider2D> ().enabled = false;

			transform.position = new Vector3 (Kotaro.transform.position.x + 0.3f, Kotaro.transform.position.y + 0.4f, 0);

			// Never reset, so each rocket schedules Leave once.
			if (newRocket == false) {
				newRocket = true;
				Invoke ("Leave", 1.6f);
			}
		}

		if (transform.position.y < Follow.transform.position.y - 5.5f){
			Destroy (gameObject);
		}
	}

	// ベースジャンプに戻る
	void Leave() {
		Player.isRocket = false;
		Invoke ("NewRocket", 0.8f);

		GetComponent<Rigidbody2D> ().gravityScale = 0.8f;
		GetComponent<Rigidbody2D> ().freezeRotation = false;
	}

	void NewRocket() {
		GameObject Nrt;

		Nrt = Instantiate (RocketItem, new Vector3(Random.Range (-2.1f,2.1f),
			transform.position.y + 4.0f, transform.position.z), Quaternion.identity);
		Nrt.name = RocketItem.name;
	}
}

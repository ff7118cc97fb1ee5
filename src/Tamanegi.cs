/*
 * An obstacle that turns off its collider after touching the player, whose own script handles the
 * fall, and removes itself when hit by a Bone, when a rocket ride starts, or once 5.5 units below
 * Follow.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tamanegi : MonoBehaviour {
	private GameObject Follow;

	// Use this for initialization
	void Start () {
		Follow = GameObject.Find ("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.isRocketGrd == true) {
			Destroy (this.gameObject);
		}

		if (transform.position.y < Follow.transform.position.y - 5.5f){
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "Player") {
			GetComponent<Collider2D> ().enabled = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Bone") {
			Destroy (this.gameObject);
		}
	}
}

/*
 * An enemy that bobs 0.6 units in a ping-pong loop and, 3 s after start, alternates sides: MoveLR
 * sends it to x -2 if at or right of 0, else x 2, over one second, then MoveUD restarts the bob
 * and calls MoveLR again 4 s later. Bones, rocket rides and falling 5.5 below Follow remove it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ufo : MonoBehaviour {
	private GameObject Follow;

	// Use this for initialization
	void Start () {
		Follow = GameObject.Find ("Follow");
		iTween.MoveTo(gameObject,iTween.Hash("y",transform.position.y+0.6f, "Time" , 0.5f, "loopType" , "pingPong"));
		Invoke ("MoveLR", 3.0f);
	}

	void MoveLR() {
		if (0 <= transform.position.x) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", -2, "Time", 1f));
		} else {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 2, "Time", 1f));
		}

		Invoke ("MoveUD", 1.0f);
	}

	void MoveUD() {
		iTween.MoveTo(gameObject,iTween.Hash("y",transform.position.y+0.6f, "Time" , 0.5f, "loopType" , "pingPong"));
		Invoke ("MoveLR", 4.0f);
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

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Bone") {
			Destroy (this.gameObject);
		}
	}
}

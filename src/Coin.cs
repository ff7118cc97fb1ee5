/*
 * A pickup that removes itself when it touches the object tagged Player or falls more than 7.5
 * units below it.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    GameObject Kotaro;
    GameObject Follow;

	// Use this for initialization
	void Start () {
		Kotaro = GameObject.FindGameObjectWithTag ("Player");
        Follow = GameObject.Find("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		if (pos.y < Kotaro.transform.position.y - 7.5f) {
			Destroy (gameObject);
		}

	}
	void OnTriggerEnter2D (Collider2D col){
		if (col.gameObject.tag == "Player") {
			Destroy(this.gameObject);
        }
	}
}

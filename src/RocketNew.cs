/*
 * When the player touches it, spawns a NewRocket at the player's position and removes itself;
 * while it sits more than one unit above the player it calls MainCamera.RtWorld on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketNew : MonoBehaviour {
	private GameObject Kotaro;
	private GameObject Maincamera;
	public GameObject NewRocket;

	private float i;
	private int speed;

	// Use this for initialization
	void Start () {
		Kotaro = GameObject.FindGameObjectWithTag ("Player");
		Maincamera = GameObject.Find ("Main Camera");

		if (-4f < this.transform.position.x) {
			i = -1;
		} else if (4f > this.transform.position.x) {
			i = 1;
		}
		speed = 3;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y - 1.0f > Kotaro.transform.position.y) {
			MainCamera Mc = Maincamera.GetComponent<MainCamera> ();
			Mc.RtWorld ();
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Player") {	// 当たった判定用タグ
			GameObject Nrt;

			Nrt = Instantiate (NewRocket, new Vector3(Kotaro.transform.position.x, Kotaro.transform.position.y,
				transform.position.z), Quaternion.identity);
			// Drops the "(Clone)" suffix so name checks against the prefab's name still match the
			// copy.
			Nrt.name = NewRocket.name;

			Destroy (this.gameObject);
		}
	}
}

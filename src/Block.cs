using UnityEngine;

public class Block : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		//カメラ取得
		GameObject camera = GameObject.Find ("Main Camera");
		//自分の位置取得
		Vector3 pos = transform.position;

		//カメラより後ろに下がったら消える
		if (pos.x < camera.transform.position.x - 4f) {
			// Removed once it is more than 4 units left of the camera; the camera is looked up by
			// name every frame.
			Destroy (this.gameObject);	
		}
	}
}

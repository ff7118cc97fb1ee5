/*
 * Each click moves the dog 4 units right over 0.8 seconds, after a 0.1 second delay, and zeroes
 * its velocity. A spring launches it upward at 15.5, and a block removes it.
 */
using UnityEngine;

public class Dog : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			iTween.MoveTo(this.gameObject,iTween.Hash("x",transform.position.x+4,"y",transform.position.y,"time",0.8f,"delay",0.1f));

            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        }

	}
	void OnTriggerEnter2D (Collider2D col){
        //スプリングにアタッチしたら空を何秒間か飛ぶ
		if (col.gameObject.tag == "spring") {
			GetComponent<Rigidbody2D>().velocity = new Vector2(0,1).normalized * 15.5f;
		}

		//足場アタッチ
		if (col.gameObject.tag == "block") {
			Destroy(gameObject);
		}

	}
}

/*
 * On a click, hit-tests the 2D collider under the pointer and, for one of three logo objects,
 * opens a share link built from GameMain.score and a store link.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sns : MonoBehaviour {
	private int score;
	private string text;
	private string urlA;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetMouseButtonDown( 0 ) ) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			// OverlapPoint uses only x and y, so the camera z kept by ScreenToWorldPoint does not
			// matter.
			Collider2D hit = Physics2D.OverlapPoint( mousePos );

			if( hit ) {
				GameObject hitObject = hit.transform.gameObject;
				score = GameMain.score;

				text = "【コタロージャンプ2】\r\n"+ "コタローは" + score + "Mジャンプしたよ!\r\n\r\n地味にハマる柴犬のコタローシリーズ!\r\n";
				urlA = "https://play.google.com/store/apps/details?id=com.ExampleGames.Kotarojump2";

				if ("LogoTwitter".Equals (hitObject.name)) {
					Debug.Log (score);
					string invitation_address = "https://twitter.com/intent/tweet?url=" + urlA + "&text=" + text + "&hashtags=柴犬のコタロー";
					Application.OpenURL (invitation_address);
				}
				if ("LogoLine".Equals (hitObject.name)) {
					// This link escapes its text and sends the message and store link together;
					// the Facebook link carries the store link alone.
					string invitation_address = "line://msg/text/" + WWW.EscapeURL (text + urlA);
					Application.OpenURL (invitation_address);
				}
				if ("LogoFB".Equals (hitObject.name)) {
					string invitation_address = "https://www.facebook.com/sharer/sharer.php?u=" + urlA;
					Application.OpenURL (invitation_address);
				}
			}
		}
	}
}

/*
 * Patrols sideways between x -2.2 and 2.2, flipping to face its direction, at a speed that grows
 * with score. It removes itself on a rocket ride, when more than 5.5 units below Follow, or when
 * hit by Bone.
 */
using UnityEngine;

public class Crow : MonoBehaviour {
    GameObject Follow;

    float i;
    public float speed;

    public AudioClip audioBhole;

    // Use this for initialization
    void Start () {

        Follow = GameObject.Find("Follow");
        i = -1;

    }
	
	// Update is called once per frame
	void Update () {

        if (2.2f < transform.position.x)
        {
            transform.localScale = new Vector3(1, 1, 1);
            i = -1;
        }
        else if (-2.2f > transform.position.x)
        {
            transform.localScale = new Vector3(-1, 1, 1);
            i =1;
        }

        if (GameMain.score >= 1000)
        {
            speed = 3.5f;

        }
        else if (GameMain.score >= 500)
        {
            speed = 2.5f;

        }
        else
        {
            speed = 1.5f;
        }
        // The direction vector has length 1, so the velocity is exactly plus or minus speed; for
        // example, 2.5 at a score of 700.
        GetComponent<Rigidbody2D>().velocity = new Vector2(i, 0f).normalized * speed;

        //地面に落ちたら消滅
        if (Player.isRocketGrd)
        {
            Destroy(gameObject);
        }

        Vector3 pos = transform.position;
        //プレイヤーより後ろに下がったら消滅
        if (pos.y < Follow.transform.position.y - 5.5f)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // After touching the player its collider turns off, so it passes through afterwards.
            GetComponent<Collider2D>().enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Bone")
        {
            AudioSource.PlayClipAtPoint(audioBhole, transform.position);

            Destroy(gameObject);
        }
    }
}

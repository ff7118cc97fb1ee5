/*
 * Drives a platform that slides back and forth horizontally. It uses the same score-based width,
 * off-screen removal and falling-only collision as the static platform.
 */
using UnityEngine;

public class GroundMove : MonoBehaviour
{
    GameObject Kotaro = null;
    GameObject Follow;

    public float i;
    public float speed;


    // Use this for initialization
    void Start()
    {
        if (GameMain.score >= 3000)
        {
            transform.localScale = new Vector2(0.6f, 1f);
        }
        else if (GameMain.score >= 1000)
        {
            transform.localScale = new Vector2(0.7f, 1f);
        }
        else if (GameMain.score >= 500)
        {
            transform.localScale = new Vector2(0.85f, 1f);
        }



        Kotaro = GameObject.FindGameObjectWithTag("Player");
        Follow = GameObject.Find("Follow");

        // Start overwrites the public inspector value, so each moving platform begins heading
        // left.
        i = -1.0f;
    }

    // Update is called once per frame
    void Update()
    {

        // Past x 2.05 the direction flips to left, and below -2.05 it flips to right; between the
        // edges i keeps its last value.
        if (transform.position.x > 2.05f)
        {
            i = -1.0f;
        }
        else if (transform.position.x < -2.05f)
        {
            i = 1.0f;
        }

        // Speed steps up with score: 1 below 500, 1.5 from 500, 2 from 1000.
        if (GameMain.score >= 1000)
        {
            speed = 2f;
        }
        else if (GameMain.score >= 500)
        {
            speed = 1.5f;
        }
        else
        {
            speed = 1f;
        }


        // Velocity is set every frame, so physics never builds up on this body; normalizing (±1,
        // 0) keeps it unit length, making speed the exact units per second.
        GetComponent<Rigidbody2D>().velocity = new Vector2(i, 0).normalized * speed;


        Vector3 pos = transform.position;

        if (pos.y < Follow.transform.position.y - 5.5f)
        {
            Destroy(this.gameObject);
        }
    }

    void FixedUpdate()
    {
        if (Player.isRocketGrd == true)
        {
            GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
        }
        else
        {

            gameObject.GetComponent<Renderer>().enabled = true;

            float kotaroYVelo = Kotaro.GetComponent<Rigidbody2D>().velocity.y;

            if (kotaroYVelo < -0.15f)
            {
                GetComponent<Collider2D>().enabled = true;
            }
            else
            {
                GetComponent<Collider2D>().enabled = false;
            }
        }

    }



}

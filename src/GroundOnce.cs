/*
 * A platform that stays fixed until the player lands on it and then drops away under gravity. It
 * shares the width, removal and one-way collision rules of the other platforms.
 */
using UnityEngine;

public class GroundOnce : MonoBehaviour
{

    GameObject Kotaro = null;
    GameObject Follow;

    bool isrigid = true;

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
    }

    // Update is called once per frame
    void Update()
    {

        // While isrigid holds, velocity is zeroed every frame, so neither gravity nor pushes move
        // the platform.
        if (isrigid == true)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        }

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

    /// <summary>
    /// Only reachable while the collider is enabled, that is while the player is falling. After the
    /// first touch the hold is released, and gravity scale 0.6 pulls the platform down until Update
    /// destroys it below Follow.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            isrigid = false;
            GetComponent<Rigidbody2D>().gravityScale = 0.6f;
        }
    }
}

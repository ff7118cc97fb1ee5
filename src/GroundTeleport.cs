/*
 * A platform that jumps sideways to a new random x each time the player lands on it. Otherwise it
 * matches the static platform, including the score-based width, the 15-in-99 spring chance and the
 * one-way collider.
 */
using UnityEngine;

public class GroundTeleport : MonoBehaviour
{
    GameObject Kotaro = null;
    GameObject Follow;

    public GameObject Spring;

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


        int r1 = UnityEngine.Random.Range(1, 100);

        if (r1 <= 15)
        {
            // The spring is parented so it moves with the platform when it teleports.
            GameObject spring = Instantiate(Spring, new Vector3(transform.position.x + 0.255f, transform.position.y + 0.13f, transform.position.z), Quaternion.identity);
            spring.transform.parent = this.transform;
        }

        Kotaro = GameObject.FindGameObjectWithTag("Player");
        Follow = GameObject.Find("Follow");

    }

    // Update is called once per frame
    void Update()
    {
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
    /// Landing can only register while the player falls, because FixedUpdate disables the collider
    /// otherwise.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
         
            // iTween moves the platform to a random x within ±2.05, the bounds moving platforms
            // bounce between, over 0.2 seconds while keeping the current y.
            iTween.MoveTo(gameObject, iTween.Hash("x", Random.Range(-2.05f, 2.05f), "y", transform.position.y, "time", 0.2f));
        }

    }

}

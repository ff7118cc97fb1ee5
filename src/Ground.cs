/*
 * Sets up and maintains one static platform. At spawn it narrows as the score rises and may attach
 * a spring; each frame it is removed once it lies 5.5 units below Follow; each physics step it
 * collides only while the player is falling.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{
    GameObject Kotaro = null;
    GameObject Follow;

    public GameObject Spring;

    // Use this for initialization
    void Start()
    {

       
        // The highest tier is tested first: a score of 1200 fails 3000 and matches 1000, giving
        // width 0.7. Below 500 the prefab scale is kept.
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

      
        // The int Range excludes 100, so r1 is 1 to 99 and a spring appears for 15 of those 99
        // values; parenting keeps the spring on the platform.
        int r1 = UnityEngine.Random.Range(1, 100);

        if (r1 <= 15)
        {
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
            gameObject.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            gameObject.GetComponent<Renderer>().enabled = true;

            float kotaroYVelo = Kotaro.GetComponent<Rigidbody2D>().velocity.y;

            // The collider is on only while the player moves down faster than 0.15, so the player
            // passes up through platforms and lands when falling.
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

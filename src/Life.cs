/*
 * Life pickup. Once Player.isLife is set, it shrinks to half size, stops colliding and rides 0.35
 * units above the player, drawn at sorting order 11. Like the other spawned objects, it is
 * destroyed once it lies 5.5 units below Follow.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    
    GameObject Kotaro = null;
    GameObject Follow;

    // Use this for initialization
    void Start()
    {
        Kotaro = GameObject.FindGameObjectWithTag("Player");
        Follow = GameObject.Find("Follow");
    }

    // Update is called once per frame
    void Update()
    {
        if (Player.isLife == true)
        {


            transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            GetComponent<Renderer>().sortingOrder = 11;
            GetComponent<Collider2D>().enabled = false;

            transform.position = new Vector3(Kotaro.transform.position.x, Kotaro.transform.position.y + 0.35f, 0);

            if (Player.isLife == false)
            {
                Destroy(this.gameObject);
            }
        }

        Vector3 pos = transform.position;

        if (pos.y < Follow.transform.position.y - 5.5f)
        {
            Destroy(this.gameObject);
        }
    }


}

/*
 * Spins 10 degrees per frame and removes itself once it is more than 6 units below Follow or
 * touches an object named Crow.
 */
using UnityEngine;

public class Bone : MonoBehaviour
{
    //プレイヤー　参照用
    GameObject Follow;

    // Use this for initialization
    void Start()
    {
        Follow = GameObject.Find("Follow");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, 10f));
        // Velocity is reset every frame, so the bone climbs at a steady 2.5 units per second
        // whatever gravity or hits would do.
        GetComponent<Rigidbody2D>().velocity = Vector2.up * 2.5f;
        Vector3 pos = transform.position;
        //プレイヤーより後ろに下がったら消滅
        if (pos.y < Follow.transform.position.y - 6f)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.gameObject.name == "Crow")
        {
            Destroy(gameObject);
        }
    }
}

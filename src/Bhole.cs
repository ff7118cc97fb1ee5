using UnityEngine;

/// <summary>
/// Spins every frame and removes itself once a rocket ride is on or it falls more than 5.5 units
/// below the Follow object.
/// </summary>
public class Bhole : MonoBehaviour
{
    GameObject Follow;

    void Start()
    {
        Follow = GameObject.Find("Follow");
    }

    // Update is called once per frame
    void Update()
    {
        //回す
        transform.Rotate(new Vector3(0f, 0f, 2f));

        //地面に落ちたら消滅
        if (Player.isRocketGrd)
        {
            // Player.isRocketGrd is static, so every Bhole in the scene is destroyed on the same
            // frame.
            Destroy(gameObject);
        }

        Vector3 pos = transform.position;
        //プレイヤーより後ろに下がったら消滅
        if (pos.y < Follow.transform.position.y - 5.5f)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Create places one random ground block at the spawner's height. It then rolls one number from 1
 * to 99 that decides the coins, fireworks, UFO and Tamanegi, placed at that height or 7 units
 * above it.
 */
using UnityEngine;

public class CreateGround : MonoBehaviour
{
    public GameObject Block01, Block02, Block03, Block04;
    public GameObject Coin, CoinBig, CoinMany, Hanabi, Ufo, Tamanegi;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Create()
    {
        GameObject original = null;

        // The int overload leaves out the upper bound, so rand is 0 to 3 and original is always
        // set.
        int rand = Random.Range(0, 4);

        switch (rand)
        {
            case 0: original = Block01; break;
            case 1: original = Block02; break;
            case 2: original = Block03; break;
            case 3: original = Block04; break;
        }

        //足場　（ランダムに生成）
        Instantiate(original, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y, transform.position.z), Quaternion.identity);

        // rand2 is 1 to 99, and this one value feeds every check below. For example, with
        // RocketPoint under 5, no rocket ride and a score past 800, rand2 = 3 gives a small coin,
        // a UFO and a Tamanegi together.
        int rand2 = Random.Range(1, 100);

        //ロケットが行ったらコインか花火発生
        if (Player.RocketPoint >= 5)
        {
            // With RocketPoint at 5 or more, 51 to 99 give a coin cluster, and 1 to 50 give a big
            // coin plus fireworks that are removed after 5 seconds.
            if (rand2 > 50)
            {
                Instantiate(CoinMany, new Vector3(0, transform.position.y + 7, transform.position.z), Quaternion.identity);
            }
            else
            {
                Instantiate(CoinBig, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y + 7, transform.position.z), Quaternion.identity);

                GameObject H = Instantiate(Hanabi, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y +7, transform.position.z), Quaternion.identity);
                H.name = Hanabi.name;
                Destroy(H, 5f);
            }
        }
        //small Coin
        //ランダムに生成　＝　運
        else if (rand2 <= 80)
        {
            Instantiate(Coin, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y + 7, transform.position.z), Quaternion.identity);

            //big Coin
            if (rand2 <= 1)
            {
                Instantiate(CoinBig, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y + 7, transform.position.z), Quaternion.identity);
            }

            //Money Coin
            if (rand2 > 79)
            {
                Instantiate(CoinMany, new Vector3(0, transform.position.y + 7, transform.position.z), Quaternion.identity);
            }
        }

        //UFO生成
        if (GameMain.score >= 300 && !Player.isRocketGrd)
        {
            if (rand2 < 5)
            {
                // This is the int overload, so randX is -2 to 1.
                int randX = Random.Range(-2, 2);
                GameObject U = Instantiate(Ufo, new Vector3(randX, transform.position.y , transform.position.z), Quaternion.identity);
                U.name = Ufo.name;
            }
        }

        //タマネギ人
        if (GameMain.score >= 800 && !Player.isRocketGrd)
        {
            if (rand2 < 10)
            {
                GameObject T = Instantiate(Tamanegi, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y, transform.position.z), Quaternion.identity);
                T.name = Tamanegi.name;
            }
        }
    }
}

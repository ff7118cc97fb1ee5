/*
 * On each click, moves the spawner 4 units right and spawns a lower block, a top block and a
 * spring.
 */
using UnityEngine;

public class Create : MonoBehaviour {
    //ブロック、ばね格納用
    public GameObject block, blockTop, spring;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {

			transform.position = new Vector3(transform.localPosition.x + 4, transform.localPosition.y, 0);
            Invoke("Createitem",0f);
        }

	}

    void Createitem(){
        //ランダムなY軸の位置を取得する
        float randY = Random.Range(-1.5f, -4.5f);
        float blockUpy = Random.Range(7.5f, 10f);
        //取得した場所にブロックを作成する
		GameObject B = Instantiate(block,new Vector3(transform.position.x+2,randY,transform.position.z),Quaternion.identity);
		// The top block sits 7.5 to 10 units above the lower one, so the gap changes at each step.
		Instantiate(blockTop,new Vector3(transform.position.x+2,B.transform.position.y + blockUpy,transform.position.z),Quaternion.identity);

        Instantiate(spring, new Vector3(transform.position.x, -3.5f, transform.position.z), Quaternion.identity);
    }
}

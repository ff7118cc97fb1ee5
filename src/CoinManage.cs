/*
 * Keeps the coin count in the static coin, which CharaPara also reads. Start loads it from the
 * PlayerPrefs key haveCoin, and each CoinPlus saves and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManage : MonoBehaviour
{
    public static int coin;
    Text Cointext;
    // Use this for initialization
    void Start()
    {
        //コインの所持数取得
        //ゲーム起動時に初回のみ、セーブデータを0枚作る

        if (!PlayerPrefs.HasKey("haveCoin"))
        {

            PlayerPrefs.SetInt("haveCoin", 0);
        }
        //そうでなければセーブしてあるコイン数を出す
        else
        {
            coin = PlayerPrefs.GetInt("haveCoin");
        }

        Cointext = GameObject.Find("CoinText").GetComponent<Text>();
        Cointext.text = coin + string.Empty;
    }

    public static int getCoin()
    {
        return coin;
    }

    public void CoinPlus(int plusCoin)
    {
        // コインを加算してセーブ
        coin += plusCoin;
        // plusCoin may be negative to spend coins; for example, 20 plus -15 saves 5.
        PlayerPrefs.SetInt("haveCoin", coin);
        Cointext.text = coin + string.Empty;
    }
}

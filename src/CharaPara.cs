/*
 * Drives one character slot on the select screen. CharaSelect creates it and calls para with its
 * data row; a tap shows its name and either selects it or opens the purchase prompt, and CharaGet
 * completes the purchase. Ownership is the PlayerPrefs int under the character ID, where 0 means
 * locked, and the current choice is the string under "Chara".
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaPara : MonoBehaviour
{
    GameObject Maincamera;
    GameObject CharaBox;
    string charaid, charaname, charasort;
    int charapoint, charanumber;
    int Flag;
    public GameObject Key, Waku;
    Text CharaName, CharaSort, Button;
    Text ShopText, YesText, NoText;

    public AudioClip audioBtn, audioCoin, audioCancel;

    void Start()
    {
        Maincamera = GameObject.Find("Main Camera");

        CharaBox = GameObject.Find("CharaBox");

        CharaName = GameObject.Find("Name").GetComponent<Text>();
        CharaSort = GameObject.Find("Sort").GetComponent<Text>();
        Button = GameObject.Find("Button").GetComponent<Text>();

        ShopText = GameObject.Find("ShopText").GetComponent<Text>();
        YesText = GameObject.Find("YesText").GetComponent<Text>();
        NoText = GameObject.Find("NoText").GetComponent<Text>();

        // This is turned on for every slot, locked or not, so a locked slot can also be tapped to
        // open the purchase prompt.
        GetComponent<BoxCollider2D>().enabled = true;

        // Start runs after para, which CharaSelect calls right after Instantiate, so charaid is
        // already set here.
        Flag = PlayerPrefs.GetInt(charaid);

        if (Flag == 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.6f);

            // The key is a child of the slot, so CharaGet removes it by destroying the children.
            GameObject K = Instantiate(Key, new Vector3(transform.position.x, transform.position.y + 0.4f, 0), Quaternion.identity);
            K.name = Key.name;
            K.transform.parent = transform;
        }
    }

    public void para(string charaID, string charaName,string charaSort,int charaPoint,int i)
    {
        charaid = charaID;
        charaname = charaName;
        charasort = charaSort;
        charapoint = charaPoint;
        charanumber = i;
       

        // With no saved choice (the data was cleared) the default is kotaro, as on the title
        // screen, so only one slot adds a frame.
        string playerchara= PlayerPrefs.GetString("Chara", "kotaro");

        if (charaid == playerchara)
        {
            // The delay lets CharaSelect place this slot, since its position is set after para
            // returns, and lets Start find the text fields before Nowchara uses them.
            Invoke("Nowchara", 0.1f);
        }
    }

    void Nowchara()
    {
        GameObject WK = Instantiate(Waku, new Vector3(transform.position.x, transform.position.y + 0.75f, 0), Quaternion.identity);
        WK.name = Waku.name;
        // The frame is parented to CharaBox rather than the slot, so it pages with the grid and
        // survives CharaGet clearing the slot's children.
        WK.transform.parent = CharaBox.transform;

        CharaName.text = charaname;
        CharaSort.text = charasort;


        // charanumber is the data row index, so rows 7 to 12 are on the second page and rows 13
        // and up are on the third; moving CharaBox to -6 or -12 shows that page.
        if (charanumber >= 7 && charanumber <= 12)
        {
            CharaBox.transform.position = new Vector3(-6, 0, 0);
        }
        else if (charanumber >= 13)
        {
            CharaBox.transform.position = new Vector3(-12, 0, 0);
        }
      
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        GameObject WK = GameObject.Find("Waku");
        Destroy(WK);

        GameObject M = Instantiate(Waku, new Vector3(transform.position.x, transform.position.y + 0.75f, 0), Quaternion.identity);
        M.name = Waku.name;
        M.transform.parent = CharaBox.transform;

        GetComponent<AudioSource>().PlayOneShot(audioBtn);

        CharaName.text = charaname;
        CharaSort.text = charasort;

        if (Flag == 0)
        {
            Button.fontSize = 36;

            Button.text = charapoint + "コイン";

            // isOK false makes ButtonOK open the purchase box instead of leaving. CharaFlag
            // records this ID so that a YES tap can find this object by name.
            CharaSelect.isOK = false;

            ShopText.text = charaname+"を\r\n" + charapoint + "コインと\r\nこうかんします。\r\n\r\nよろしいですか？";

            YesText.text = "YES";
            NoText.text = "NO";

            CharaSelect charaSelect = Maincamera.GetComponent<CharaSelect>();

            charaSelect.BtnReturn();


            charaSelect.CharaFlag(charaid);
        }
        else
        {
            Button.fontSize = 50;
            Button.text = "OK";
            PlayerPrefs.SetString("Chara", charaid);
            CharaSelect.isOK = true;
        }
    }

    public void CharaGet()
    {
        // For example, with 120 coins and a price of 100, CoinPlus(-100) leaves 20 and saves it;
        // with 80 coins only the not-enough message shows.
        if (CoinManage.coin >= charapoint)
        {
            GetComponent<AudioSource>().PlayOneShot(audioCoin);

            ShopText.text = charaname + "が\r\nつかえるように\r\nなりました!";

            PlayerPrefs.SetInt(charaid, +1);
            PlayerPrefs.SetString("Chara", charaid);
            CharaSelect.isOK = true;

            Flag = PlayerPrefs.GetInt(charaid);

            Button.fontSize = 50;
            Button.text = "OK";

            CoinManage coinManage = Maincamera.GetComponent<CoinManage>();
            coinManage.CoinPlus(-charapoint);

            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(audioCancel);

            ShopText.text = "コインがたりません。";
            
        }

        YesText.text = string.Empty;
        NoText.text = "OK";
    }
}

// The Character scene: the shop's slots in CharaBox (built by CharaSelect from the table), the
// purchase box ShopBox waiting above the screen, the labels and buttons.
using UnityEngine;
using static Build;

static partial class Scenes
{
    static void Character()
    {
        // Built through Prefab, so it stays outside the scene until instantiated; Key and Waku are
        // prefabs too, held by its CharaPara.
        GameObject character = Prefab("Character").Box(1.2f, 1.2f).Art();
        character.AddComponent<AudioSource>();
        CharaPara slot = character.AddComponent<CharaPara>();
        slot.Key = Prefab("Key").Art();
        slot.Waku = Prefab("Waku").Art();

        GameObject cam = Camera();
        CharaSelect shop = cam.AddComponent<CharaSelect>();
        // CharaData.txt is read from the Data folder beside the program when the scene is built,
        // so a missing file throws here.
        shop._charadata = Data("CharaData.txt");
        shop.Character = character;
        cam.AddComponent<CoinManage>();

        Obj("CharaBox", 0, 0);
        // ShopBox starts at y 8, outside the 10-unit-high view (1000 px at 100 px a unit, centred
        // on y 0). Its labels and buttons are its children, so moving it moves them all, and a tap
        // on YesBtn reports it off the screen until it is moved.
        Transform box = Obj("ShopBox", 0, 8, null, z: -2).Art().transform;
        Label("ShopText", "", 0, 8.8f, box);
        Label("YesText", "", -0.88f, 7, Obj("YesBtn", -0.88f, 7, box, z: -2).Box(1.4f, 0.8f).Art().transform);
        Label("NoText", "", 0.88f, 7, Obj("NoBtn", 0.88f, 7, box, z: -2).Box(1.4f, 0.8f).Art().transform);
        Label("Name", "", 0, 3.5f);
        Label("Sort", "", 0, 2.9f);
        Label("Button", "OK", 0, -2.5f);
        Label("CoinText", "", -2, 4.3f);
        Obj("ButtonOK", 0, -2.5f, z: -1).Box(2.4f, 0.8f).Art();
        Obj("ButtonL", -2.5f, 0.5f, z: -1).Box(0.8f, 1).Art();
        Obj("ButtonR", 2.5f, 0.5f, z: -1).Box(0.8f, 1).Art();
    }
}

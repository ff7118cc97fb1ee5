// The Howto scene: the tutorial text on a tappable panel, the dog over a floor, the practice
// blocks and crow, and the hidden demo sprites of the items and enemies.
using UnityEngine;
using static Build;

static partial class Scenes
{
    static void Howto()
    {
        GameObject cam = Camera();
        cam.AddComponent<HowTo>()._howtodata = Data("HowTo.txt");
        Label("HowToText", "", 0, 3.2f).Box(5.6f, 2.4f);
        Obj("ButtonTitle", 2.2f, -4.5f, z: -1).Box(1.4f, 0.7f).Art();
        Obj("Follow", 0, 0);
        Obj("Floor", 0, -4, null, "Ground").Box(6, 0.5f).Art();
        Obj("blockB", 1.1f, -1.6f, null, "Ground").Box(1, 0.3f).Art(hidden: true);
        Obj("blockY", -0.9f, 0.7f, null, "Ground").Box(1, 0.3f).Art(hidden: true);

        GameObject dog = Obj("Dog", 0, -3, null, "Player").Box(0.8f, 0.8f, gravity: 1).Art();
        dog.GetComponent<Rigidbody2D>().mass = 0.15f;
        dog.AddComponent<AudioSource>();
        GameObject bone = Prefab("Bone").Box(0.4f, 0.4f, true, 0).Art();
        bone.AddComponent<Bone>();
        dog.AddComponent<Player>().Bone = bone;

        GameObject crow = Obj("Crow", -2, 2.4f).Box(0.8f, 0.5f, gravity: 0).Art(hidden: true);
        crow.GetComponent<BoxCollider2D>().enabled = false;
        crow.AddComponent<AudioSource>();
        crow.AddComponent<Crow>();

        string[] demos = { "Rocket", "Life", "Bhole", "Tamanegi", "Ufo", "Coin" };
        for (int i = 0; i < demos.Length; i++) Obj(demos[i], -1.5f + 1.5f * (i % 3), i < 3 ? 0.5f : -0.8f).Art(hidden: true);
    }
}

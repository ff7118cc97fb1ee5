// The scene builders: each lays out a scene's objects, with the names, tags and wiring that the
// scripts look for.
using UnityEngine;
using static Build;

static partial class Scenes
{
    public static void Register()
    {
        // These names are what Commands.Start and the scene command load, so they must match
        // exactly.
        Engine.Register("Title", Title);
        Engine.Register("Game", Game);
        Engine.Register("Character", Character);
        Engine.Register("Howto", Howto);
        Engine.Register("Course", Course);
    }

    static void Title()
    {
        Camera();
        GameObject dog = Obj("Dog", 0, -2, null, "Player").Box(0.8f, 0.8f, gravity: 1).Art();
        dog.AddComponent<AudioSource>();
        // global:: picks the Title script class; inside Scenes the bare name Title means the
        // builder method.
        dog.AddComponent<global::Title>();
        // The floor's top is at -3.25, while the dog's bottom starts at -2.4, so it drops 0.85
        // onto it.
        Obj("Floor", 0, -3.5f, null, "Ground").Box(6, 0.5f).Art();
        Label("HiScoreText", "", 0, 3.5f);
        Obj("ButtonStart", 0, 1.5f, z: -1).Box(2.4f, 0.8f).Art();
        Obj("ButtonHowTo", -1.2f, 0.4f, z: -1).Box(2, 0.7f).Art();
        Obj("ButtonChara", 1.2f, 0.4f, z: -1).Box(2, 0.7f).Art();
        Obj("ButtonMore", -1.8f, -4.5f, z: -1).Box(1.6f, 0.6f).Art();
        Obj("ClearData", 1.8f, -4.5f, z: -1).Box(1.6f, 0.6f).Art();
    }
}

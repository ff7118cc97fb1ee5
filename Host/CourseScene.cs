// The Course scene: the Create spawner with the camera riding on it, the dog, and the block,
// upper block and spring prefabs that each tap builds.
using UnityEngine;
using static Build;

static partial class Scenes
{
    static void Course()
    {
        GameObject spawner = Obj("Create", 0, 0);
        Create create = spawner.AddComponent<Create>();
        Camera(0, spawner.transform);
        create.block = Prefab("block", "block").Box(1, 2, true).Art();
        create.block.AddComponent<Block>();
        create.blockTop = Prefab("blockTop", "block").Box(1, 2, true).Art();
        create.blockTop.AddComponent<Block>();
        create.spring = Prefab("spring", "spring").Box(0.6f, 0.3f, true).Art();
        Obj("Dog", 0, 1.5f).Box(0.8f, 0.8f, gravity: 1).Art().AddComponent<Dog>();
    }
}

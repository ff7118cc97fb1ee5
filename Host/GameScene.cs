// The Game scene: the camera with the score, coins, pause and rocket countdown; Follow with the
// platform rows above and the game-over panel 15 below; the dog; the platforms, items and enemies
// as prefabs.
using UnityEngine;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Builds a prefab tagged "Ground" with a solid 1.4 x 0.3 box and a sprite, then adds T. A true
    /// body passes gravity 0, so Box adds a Rigidbody2D that gravity never moves. A false body
    /// passes null, so the platform gets no Rigidbody2D at all. GroundMove and GroundOnce take a
    /// body; Ground and GroundTeleport do not.
    /// </summary>
    static GameObject Platform<T>(string name, bool body) where T : Component, new()
    {
        GameObject p = Prefab(name, "Ground").Box(1.4f, 0.3f, gravity: body ? 0 : (float?)null).Art();
        p.AddComponent<T>();
        return p;
    }

    /// <summary>
    /// Same pattern as Platform for the items and enemies: the size, trigger flag and tag pass
    /// straight to Box and Prefab. A null gravity leaves the item without a Rigidbody2D, and a
    /// number gives it one with that gravity scale.
    /// </summary>
    static GameObject Item<T>(string name, float w, float h, bool trigger, float? gravity = null, string tag = "Untagged")
        where T : Component, new()
    {
        GameObject item = Prefab(name, tag).Box(w, h, trigger, gravity).Art();
        item.AddComponent<T>();
        return item;
    }

    /// <summary>
    /// The prefabs are built first because the camera scripts, the row scripts and the player are
    /// all handed references to them further down. After them come the camera and its children,
    /// Follow with its rows and panel, the dog, the ScoreBar and the starting platforms.
    /// </summary>
    static void Game()
    {
        // Prefabs
        GameObject spring = Item<Spring>("Spring", 0.4f, 0.2f, false, tag: "Spring");
        // The spring is built as a solid box, not a trigger, so the dog can stand on it.
        Spring springScript = spring.GetComponent<Spring>();
        // The chained assignment gives the prefab's renderer and Spring1 the very same Sprite
        // object, so the prefab starts on its first frame; Spring2 is a separate sprite.
        springScript.Spring1 = spring.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "spring1" };
        springScript.Spring2 = new Sprite { name = "spring2" };
        GameObject ground = Platform<Ground>("Ground", false), groundMove = Platform<GroundMove>("GroundMove", true);
        GameObject groundOnce = Platform<GroundOnce>("GroundOnce", true), groundTeleport = Platform<GroundTeleport>("GroundTeleport", false);
        // Ground and GroundTeleport share one spring prefab.
        ground.GetComponent<Ground>().Spring = groundTeleport.GetComponent<GroundTeleport>().Spring = spring;

        GameObject coin = Item<Coin>("Coin", 0.4f, 0.4f, true, tag: "Coin");
        GameObject coinBig = Item<Coin>("CoinBig", 0.6f, 0.6f, true, tag: "BigCoin");
        GameObject coinMany = Prefab("CoinMany");
        // CoinMany is an empty prefab with five Coin children at x -2, -1, 0, 1 and 2 relative to
        // it. Each child also goes through Engine.MakePrefab, the same step Build.Prefab uses,
        // before its Coin script is added.
        for (int i = -2; i <= 2; i++) Engine.MakePrefab(Obj("Coin", i, 0, coinMany.transform, "Coin").Box(0.4f, 0.4f, true).Art()).AddComponent<Coin>();
        GameObject hanabi = Prefab("Hanabi", "Hanabi").Art();
        // Rocket gets a gravity-free Rigidbody2D, while RocketNew gets no body.
        GameObject rocket = Item<Rocket>("Rocket", 0.5f, 0.9f, true, gravity: 0);
        GameObject rocketNew = Item<RocketNew>("RocketNew", 0.5f, 0.9f, true);
        // Rocket and RocketNew each hold the other prefab.
        rocket.GetComponent<Rocket>().RocketItem = rocketNew;
        rocketNew.GetComponent<RocketNew>().NewRocket = rocket;
        GameObject life = Item<Life>("Life", 0.5f, 0.5f, true);
        GameObject crow = Item<Crow>("Crow", 0.8f, 0.5f, false, gravity: 0);
        crow.AddComponent<AudioSource>();
        GameObject bhole = Item<Bhole>("Bhole", 0.8f, 0.8f, true);
        GameObject ufo = Item<Ufo>("Ufo", 0.8f, 0.5f, true);
        GameObject tamanegi = Item<Tamanegi>("Tamanegi", 0.6f, 0.8f, false);
        GameObject bone = Item<Bone>("Bone", 0.4f, 0.4f, true, gravity: 0);

        // The camera and what rides with it
        GameObject cam = Camera();
        // With gravity scale 0, gravity never pulls the camera down.
        cam.AddComponent<Rigidbody2D>().gravityScale = 0;
        GameMain gameMain = cam.AddComponent<GameMain>();
        gameMain.Pauseimg = Prefab("Pauseimg").Art();
        // MainCamera holds the Rocket, Life, Crow and Bhole prefabs, while the rows below hold the
        // coins, Ufo and Tamanegi.
        MainCamera mainCamera = cam.AddComponent<MainCamera>();
        mainCamera.Rocket = rocket;
        mainCamera.Life = life;
        mainCamera.Particle = Prefab("Particle").Art();
        mainCamera.Crow = crow;
        mainCamera.Bhole = bhole;
        // Three background colours. The rocket test expects the sky to leave normalColor during a
        // ride.
        mainCamera.normalColor = new Color(0.6f, 0.85f, 1, 1);
        mainCamera.color1 = new Color(0.1f, 0.1f, 0.4f, 1);
        mainCamera.color2 = new Color(0.5f, 0.1f, 0.5f, 1);
        cam.AddComponent<CoinManage>();
        cam.AddComponent<Sns>();
        // The camera sits at z -10, so z -9 puts these objects 1 in front of it. Parenting to the
        // camera makes them move with it.
        Obj("Pause", 2.5f, 4.5f, cam.transform, z: -9).Box(0.8f, 0.8f).Art();
        // ScoreText is a child of TextScore, both at (0, 4.5).
        Label("ScoreText", "", 0, 4.5f, Obj("TextScore", 0, 4.5f, cam.transform, z: -9).transform);
        Label("CoinText", "", -2.2f, 4.5f, cam.transform);
        // Counting down from 3 creates Text3 at x -1.5, Text2 at -0.5, Text1 at 0.5 and Text0 at
        // 1.5, each showing its own number.
        for (int n = 3; n >= 0; n--) Label("Text" + n, n.ToString(), 1.5f - n, 3.8f, cam.transform);

        // Follow: the platform rows above the screen and the game-over panel below
        GameObject follow = Obj("Follow", 0, 0);
        // The rows stand at y = 5 + 1.25 * row relative to Follow at 0, which gives 6.25, 7.5,
        // 8.75 and 10.
        for (int row = 1; row <= 4; row++)
        {
            // Every row is tagged Createbox and receives the same four platform prefabs and the
            // same item prefabs.
            CreateGround rowScript = Obj("Createbox", 0, 5 + 1.25f * row, follow.transform, "Createbox").AddComponent<CreateGround>();
            rowScript.Block01 = ground;
            rowScript.Block02 = groundMove;
            rowScript.Block03 = groundOnce;
            rowScript.Block04 = groundTeleport;
            rowScript.Coin = coin;
            rowScript.CoinBig = coinBig;
            rowScript.CoinMany = coinMany;
            rowScript.Hanabi = hanabi;
            rowScript.Ufo = ufo;
            rowScript.Tamanegi = tamanegi;
        }
        // The game-over panel spans y -12.5 to -16.3 under Follow. The game-over test expects the
        // camera to end 15 below Follow, which brings this panel into view.
        Label("ScoreText2", "", 0, -12.5f, follow.transform);
        Label("HiScoreText", "", 0, -13.3f, follow.transform);
        // The buttons and logos get z -1 so they sit in front of scene objects at z 0, and they
        // get solid boxes so they can be tapped.
        Obj("ButtonRetry", -1.2f, -14.8f, follow.transform, z: -1).Box(2, 0.8f).Art();
        Obj("ButtonTitle", 1.2f, -14.8f, follow.transform, z: -1).Box(2, 0.8f).Art();
        Obj("LogoTwitter", -1.5f, -16.3f, follow.transform, z: -1).Box(0.9f, 0.9f).Art();
        Obj("LogoLine", 0, -16.3f, follow.transform, z: -1).Box(0.9f, 0.9f).Art();
        Obj("LogoFB", 1.5f, -16.3f, follow.transform, z: -1).Box(0.9f, 0.9f).Art();

        // The dog; light, so that holding steers it across the screen within a bounce or two
        GameObject dog = Obj("Dog", 0, -2.5f, null, "Player").Box(0.8f, 0.8f, gravity: 1).Art();
        // 0.15 is the dog's mass.
        dog.GetComponent<Rigidbody2D>().mass = 0.15f;
        dog.AddComponent<AudioSource>();
        Player player = dog.AddComponent<Player>();
        player.Fire = Prefab("Fire").Art();
        // The player and MainCamera share one Particle prefab.
        player.Particle = mainCamera.Particle;
        player.ParticleRocket = Prefab("ParticleRocket").Art();
        player.Bone = bone;

        // ScoreBar is a 6 x 0.1 trigger with no sprite at y -2. GameTests expects it to sit score
        // units above -2.
        Obj("ScoreBar", 0, -2, null).Box(6, 0.1f, true);

        // Starting platforms, one under the dog, up to the top of the screen
        for (int i = 0; i < 8; i++)
            Object.Instantiate(ground, new Vector3(i == 0 ? 0 : UnityEngine.Random.Range(-2.1f, 2.1f), -3.75f + 1.25f * i, 0), Quaternion.identity);
    }
}

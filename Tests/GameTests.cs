/*
 * Drives the Game scene through the Play and Game test helpers, usually with a seed so the random
 * platform positions and spawns repeat. The tests cover bouncing, scoring and screen advance,
 * coins kept across games, bones against enemies, the items' effects on the dog, the rocket chain,
 * pause, game over and share links. They also cover difficulty steps by score, one-way platforms,
 * special platforms and row spawns. Game state lives in static fields such as GameMain.score,
 * Player.isLife and Player.RocketPoint, which the tests both read and set directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void ClimbBouncesSteersScoresAndAdvancesTheScreen()
    {
        Game.Start(seed: 2);
        // An ordinary platform bounce is expected to reach an upward speed of 7, and a spring
        // bounce 12.
        Assert.Equal(7f, Game.TopSpeed(1));

        int score = GameMain.score;
        Assert.True(score > 0);
        Assert.Contains($"ScoreText (0.00, 4.50) text=\"{score}M\"", Play.Run("show"));
        // ScoreBar starts at y -2, so after scoring N it is expected at -2 + N.
        Assert.Equal(-2 + score, Play.At("ScoreBar").y, 3);

        // Putting the dog at y 3.2 makes the screen advance. Within 1.1 s, Follow and the camera
        // both reach y 5, and the platforms above 6 sit 1.25 apart from 6.25 to 10.
        Game.Dog.transform.position = new Vector3(0, 3.2f, 0);
        Play.Run("wait 1.1");
        Assert.Equal(5f, Play.At("Follow").y, 3);
        Assert.Equal(5f, Play.At("Main Camera").y, 3);
        float[] rows = GameObject.FindGameObjectsWithTag("Ground").Select(g => g.transform.position.y).Where(y => y > 6).OrderBy(y => y).ToArray();
        Assert.Equal(new[] { 6.25f, 7.5f, 8.75f, 10f }, rows);

        Game.UnderFallingDog(Game.Row.Block01.GetComponent<Ground>().Spring);
        Assert.Equal(12f, Game.TopSpeed(0.5f));

        float x = Game.Dog.transform.position.x;
        Play.Run("hold right 1");
        // Holding right for a second must carry the dog more than half a unit right.
        Assert.True(Game.Dog.transform.position.x > x + 0.5f, x + " to " + Game.Dog.transform.position.x);
    }

    [Fact]
    public void CoinsAddOneOrTwentyAndAreKeptForTheNextGame()
    {
        Game.Start();
        // A coin adds 1 and a big coin adds 20, giving 21. The total survives a reload of the
        // scene because it is stored as haveCoin.
        Game.OnDog(Game.Row.Coin);
        Play.Run("wait 0.1");
        Assert.Contains("text=\"1\"", Play.Run("show").Split('\n').Single(l => l.Contains("CoinText")));
        Game.OnDog(Game.Row.CoinBig);
        Assert.Contains("haveCoin=21", Play.Run("wait 0.1", "show"));
        Assert.Null(GameObject.Find("Coin"));
        Assert.Equal("21", Play.Text("CoinText"));
        Play.Run("scene Game");
        Assert.Equal("21", Play.Text("CoinText"));
    }

    [Fact]
    public void AFlickedBoneRemovesACrowAnOnionManOrAUfo()
    {
        Game.Start();
        // For each enemy, a flick throws the bone, and the enemy is spawned 0.9 above it. The
        // enemy must be gone within 0.5 s. The 3 s wait lets the bone clear before the next throw.
        foreach (GameObject enemy in new[] { Game.Camera.Crow, Game.Row.Tamanegi, Game.Row.Ufo })
        {
            Play.Run("flick");
            Vector3 bone = Play.At("Bone");
            GameObject target = Game.Spawn(enemy, bone.x, bone.y + 0.9f);
            Play.Run("wait 0.5");
            Assert.True(target == null, enemy.name);
            Play.Run("wait 3");
        }
        Assert.False(Player.isCrow);
    }

    [Fact]
    public void CrowAndOnionKnockTheDogDown()
    {
        Game.Start();
        Game.OnDog(Game.Camera.Crow);
        Play.Run("wait 0.1");
        // A crow hit switches the dog to its kotaro3 sprite and turns off its collider. The second
        // Game.Start gives the onion case a fresh game.
        Assert.Contains("Dog", Play.Run("show").Split('\n').Single(l => l.Contains("sprite=kotaro3")));
        Assert.False(Game.Dog.GetComponent<Collider2D>().enabled);

        Game.Start();
        Game.OnDog(Game.Row.Tamanegi);
        Play.Run("wait 0.1");
        // Tamanegi tints the dog green, sends it downward and turns off its collider.
        Assert.Equal(new Color(0, 0.9f, 0, 1), Game.Dog.GetComponent<SpriteRenderer>().color);
        Assert.True(Game.Body.velocity.y < 0);
        Assert.False(Game.Dog.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void BlackHoleAndUfoSwallowTheDogUnlessALifeIsHeldWhichAlsoSavesAFall()
    {
        Game.Start();
        Game.OnDog(Game.Camera.Bhole);
        Play.Run("wait 0.6");
        // The black hole shrinks the dog's x scale to 0 within 0.6 s.
        Assert.Equal(0f, Game.Dog.transform.localScale.x);
        Assert.False(Game.Dog.GetComponent<Collider2D>().enabled);

        Game.Start();
        // While a Life is held, a Ufo throws the dog up at more than 10 instead. Within a second
        // the life is spent, the Life object is gone, and the dog's scale and collider are
        // restored.
        Game.OnDog(Game.Camera.Life);
        Play.Run("wait 0.1");
        Assert.True(Player.isLife);
        Game.OnDog(Game.Row.Ufo);
        Play.Run("wait 0.05");
        Assert.True(Game.Body.velocity.y > 10);
        Play.Run("wait 1");
        Assert.False(Player.isLife);
        Assert.Null(GameObject.Find("Life"));
        Assert.Equal(1f, Game.Dog.transform.localScale.x);
        Assert.True(Game.Dog.GetComponent<Collider2D>().enabled);

        Game.OnDog(Game.Camera.Life);
        Play.Run("wait 0.1");
        // Putting the dog 6.1 below Follow counts as a fall. The held life relaunches it at more
        // than 11, and no game-over HIGHSCORE text appears.
        Game.Dog.transform.position = new Vector3(0, Play.At("Follow").y - 6.1f, 0);
        Play.Run("wait 0.05");
        Assert.True(Game.Body.velocity.y > 11);
        Play.Run("wait 1.1");
        Assert.False(Player.isLife);
        Assert.DoesNotContain("HIGHSCORE", Play.Run("show"));
    }

    [Fact]
    public void RocketsFlyChainAndCountDownThenTheRideEndsWithABounce()
    {
        Game.Start(seed: 3);
        Game.OnDog(Game.Camera.Rocket);
        Play.Run("wait 0.1");
        // During a rocket ride every Ground is hidden and has no collider, and the sky colour
        // keeps changing.
        Assert.True(Player.isRocketGrd && Game.Body.velocity.y > 20);
        GameObject[] grounds = GameObject.FindGameObjectsWithTag("Ground");
        Assert.All(grounds, g => Assert.False(g.GetComponent<Renderer>().enabled || g.GetComponent<Collider2D>().enabled));
        Color sky = Game.Camera.GetComponent<Camera>().backgroundColor;
        Assert.NotEqual(Game.Camera.normalColor, sky);
        Play.Run("wait 0.5");
        Assert.NotEqual(sky, Game.Camera.GetComponent<Camera>().backgroundColor);

        // Rockets 2 to 5 are chained. The loop waits up to 4 s for a RocketNew and moves the dog
        // onto it. RocketPoint must then equal the count, and Text(5 - count) turns red: the
        // second rocket marks Text3 and the fifth marks Text0.
        for (int rocket = 2; rocket <= 5; rocket++)
        {
            for (int i = 0; i < 40 && GameObject.Find("RocketNew") == null; i++) Play.Run("wait 0.1");
            Game.Dog.transform.position = Play.At("RocketNew");
            Play.Run("wait 0.1");
            Assert.Equal(rocket, Player.RocketPoint);
            Assert.Equal(new Color(0.88f, 0.215f, 0.215f, 1), GameObject.Find("Text" + (5 - rocket)).GetComponent<Text>().color);
        }
        // By the fifth rocket, Text3 has become fully transparent.
        Assert.Contains("color=(1, 1, 1, 0)", Play.Run("show").Split('\n').Single(l => l.Contains("Text3 (")));

        // Waits up to 15 s for the ride to end. The ride must end with a bounce above 10, a count
        // reset to 0 and no Coin or Hanabi objects left. A tenth of a second later every Ground is
        // visible again.
        for (int i = 0; i < 300 && Player.isRocketGrd; i++) Play.Run("wait 0.05");
        Assert.False(Player.isRocketGrd);
        Assert.True(Game.Body.velocity.y > 10);
        Assert.Equal(0, Player.RocketPoint);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Coin").Concat(GameObject.FindGameObjectsWithTag("Hanabi")));
        Play.Run("wait 0.1");
        Assert.True(GameObject.FindGameObjectsWithTag("Ground").All(g => g.GetComponent<Renderer>().enabled));
    }

    [Fact]
    public void PauseStopsTimeAndResumes()
    {
        Game.Start();
        // Pause shows Pauseimg at the origin and freezes the dog for a full second; a second tap
        // removes it and the dog moves again.
        string shown = Play.Run("tap Pause", "show");
        Assert.Contains("Pauseimg (0.00, 0.00)", shown);
        Vector3 dog = Game.Dog.transform.position;
        Play.Run("wait 1");
        Assert.Equal(dog, Game.Dog.transform.position);
        Assert.DoesNotContain("Pauseimg", Play.Run("tap Pause", "show"));
        Play.Run("wait 0.2");
        Assert.NotEqual(dog, Game.Dog.transform.position);
    }

    [Fact]
    public void GameOverSavesTheHighScoreDropsTheCameraShowsAdsAndRetriesOrGoesToTheTitle()
    {
        Game.Start();
        Play.Run("wait 1");
        int score = GameMain.score;
        Assert.True(score > 0);
        Game.Fall();
        string shown = Play.Run("wait 1.5", "show");
        // The exact ad and score lines printed at game over are checked, and the camera must end
        // 15 below Follow, where the panel is.
        Assert.Contains("ad show YOUR_BANNER_SPOT_ID BANNER CENTER BOTTOM", shown);
        Assert.Contains("ad show YOUR_FULLSCREEN_SPOT_ID", shown);
        Assert.Contains($"text=\"SCORE: {score}M\"", shown);
        Assert.Contains($"text=\"HIGHSCORE: {score}M\"", shown);
        Assert.Contains($"highScore={score}", shown);
        Assert.Equal(Play.At("Follow").y - 15, Play.At("Main Camera").y, 3);

        // Retry prints a scene load and resets the score text. After the next fall the earlier
        // best is still shown, and the title then shows it in HiScoreText.
        Assert.Contains("scene Game", Play.Run("tap ButtonRetry", "wait 0.5"));
        Assert.Equal("0M", Play.Text("ScoreText"));
        Game.Fall();
        Play.Run("wait 1.2");
        Assert.Equal($"HIGHSCORE: {score}M", Play.Text("HiScoreText"));
        Assert.Contains($"HiScoreText (0.00, 3.50) text=\"{score}M\"", Play.Run("tap ButtonTitle", "wait 0.6", "show"));
    }

    [Fact]
    public void ShareButtonsOpenTheirUrlsWithTheScore()
    {
        Game.Start();
        Play.Run("wait 1");
        int score = GameMain.score;
        Game.Fall();
        Play.Run("wait 1.5");
        // Each share logo prints an open command whose link carries the score. The second link's
        // text is percent-encoded, so only the score digits are checked among the escapes.
        Assert.Contains($"open https://twitter.com/intent/tweet?url=https://play.google.com/store/apps/details?id=com.ExampleGames.Kotarojump2&text=【コタロージャンプ2】\r\nコタローは{score}Mジャンプしたよ!", Play.Run("tap LogoTwitter"));
        Assert.Contains($"open line://msg/text/%e3%80%90", Play.Run("tap LogoLine"));
        Assert.Contains($"{score}M%e3%82%b8", Play.Run("tap LogoLine"));
        Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.ExampleGames.Kotarojump2", Play.Run("tap LogoFB"));
    }

    [Fact]
    public void PlatformsNarrowAndPlatformsAndCrowsSpeedUpWithTheScore()
    {
        Game.Start();
        // The expected values per score step are platform width, moving-platform speed and crow
        // speed. At score 3000 the width narrows to 0.6 while both speeds stay at their score-1000
        // values. Each spawned object sits at y 20 and is destroyed before the next step.
        var steps = new (int score, float width, float move, float crow)[] { (0, 1f, 1f, 1.5f), (500, 0.85f, 1.5f, 2.5f), (1000, 0.7f, 2f, 3.5f), (3000, 0.6f, 2f, 3.5f) };
        foreach (var step in steps)
        {
            GameMain.score = step.score;
            GameObject[] platforms = new[] { Game.Row.Block01, Game.Row.Block02, Game.Row.Block03, Game.Row.Block04 }.Select(p => Game.Spawn(p, 0, 20)).ToArray();
            GameObject crow = Game.Spawn(Game.Camera.Crow, 0, 20);
            Play.Run("wait 0.05");
            Assert.All(platforms, p => Assert.Equal(step.width, p.transform.localScale.x));
            Assert.Equal(step.move, platforms[1].GetComponent<Rigidbody2D>().velocity.magnitude, 3);
            Assert.Equal(step.crow, crow.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
            foreach (GameObject p in platforms.Append(crow)) Object.Destroy(p);
        }
    }

    [Fact]
    public void PlatformsAreSolidOnlyForAFallingDog()
    {
        Game.Start(seed: 2);
        // Only platforms at or below -3 are kept, so the dog bounces alone until its upward speed
        // nears 7.
        foreach (GameObject other in GameObject.FindGameObjectsWithTag("Ground").Where(g => g.transform.position.y > -3)) Object.Destroy(other);
        while (Game.Body.velocity.y < 6.9f) Play.Run("wait 0.01");
        Vector3 dog = Game.Dog.transform.position;
        GameObject above = Game.Spawn(Game.Row.Block01, dog.x, dog.y + 1.2f);
        float highest = dog.y, speed = 7;
        // The loop runs while the upward speed keeps falling or holding, and stops at the next
        // bounce. Afterwards the dog must have risen through the platform and rest on it at 0.55
        // above its centre, half the 0.3 platform plus half the 0.8 dog.
        while (Game.Body.velocity.y <= speed)
        {
            speed = Game.Body.velocity.y;
            Play.Run("wait 0.01");
            highest = System.Math.Max(highest, Game.Dog.transform.position.y);
        }
        Assert.True(highest > above.transform.position.y + 0.6f, "rose through it");
        Assert.Equal(above.transform.position.y + 0.55f, Game.Dog.transform.position.y, 0.15f);
    }

    [Fact]
    public void ASpringThatAStartingPlatformPutsOnTheDogBouncesItAtOnce()
    {
        Play.Fresh("Game", seed: 9);
        // With seed 9, a spring on a starting platform bounces the dog at 12 within 0.1 s.
        Assert.Equal(12f, Game.TopSpeed(0.1f));
    }

    [Fact]
    public void GroundOnceFallsAfterALandingAndGroundTeleportMoves()
    {
        Game.Start(seed: 3);
        // After a landing, GroundOnce switches to gravity scale 0.6 and drops, while an untouched
        // copy at y 20 stays put. GroundTeleport keeps its y and moves to a new x within about 2
        // either side.
        GameObject once = Game.UnderFallingDog(Game.Row.Block03);
        GameObject idle = Game.Spawn(Game.Row.Block03, 2.5f, 20);
        float y = once.transform.position.y;
        Play.Run("wait 0.6");
        Assert.Equal(20f, idle.transform.position.y);
        Assert.Equal(0.6f, once.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(once.transform.position.y < y - 0.1f);

        GameObject teleport = Game.UnderFallingDog(Game.Row.Block04);
        Vector3 at = teleport.transform.position;
        Play.Run("wait 0.5");
        Assert.NotEqual(at.x, teleport.transform.position.x);
        Assert.Equal(at.y, teleport.transform.position.y);
        Assert.InRange(teleport.transform.position.x, -2.05f, 2.05f);
    }

    [Fact]
    public void RowsSpawnCoinsAlwaysEnemiesFromTheirScoresAndRewardsAfterFiveRockets()
    {
        // Starts a seeded game, sets the score and rocket count, creates 200 rows' worth of spawns
        // and returns the distinct object names. The checks expect a Ufo from score 300, Tamanegi
        // by 800 and, after five rockets, big coins, Hanabi and CoinMany in place of plain coins.
        string Spawns(int score, int rockets)
        {
            Game.Start(seed: 4);
            GameMain.score = score;
            Player.RocketPoint = rockets;
            for (int i = 0; i < 200; i++) Game.Row.Create();
            Play.Run("wait 0.05");
            return string.Join(" ", Engine.SceneObjects.Select(g => g.name).Distinct());
        }
        string start = Spawns(0, 0);
        Assert.Contains("Coin(Clone)", start);
        Assert.Contains("CoinMany(Clone)", start);
        Assert.DoesNotContain("Ufo", start);
        Assert.DoesNotContain("Tamanegi", start);
        string ufos = Spawns(300, 0);
        Assert.Contains("Ufo", ufos);
        Assert.DoesNotContain("Tamanegi", ufos);
        Assert.Contains("Tamanegi", Spawns(800, 0));
        string rewards = Spawns(0, 5);
        Assert.DoesNotContain("Coin(Clone)", rewards);
        Assert.Contains("CoinBig(Clone)", rewards);
        Assert.Contains("Hanabi", rewards);
        Assert.Contains("CoinMany(Clone)", rewards);
    }

    [Fact]
    public void TheScreenAdvanceBringsAtMostOneOfEachItemAboveTheCamera()
    {
        // Twelve screen advances are run. Each places the dog 3.5 above Follow, rising with its
        // collider off so it cannot bounce. Every newly appeared Rocket, Life, Crow or Bhole must
        // stand 9.5 above the camera, and no name may appear twice among those present.
        Game.Start(seed: 5);
        string[] items = { "Rocket", "Life", "Crow", "Bhole" };
        int seen = 0;
        for (int i = 0; i < 12; i++)
        {
            float camera = Play.At("Main Camera").y;
            GameObject[] before = Engine.SceneObjects.Where(g => items.Contains(g.name)).ToArray();
            Game.Dog.transform.position = new Vector3(0, Play.At("Follow").y + 3.5f, 0);
            Game.Body.velocity = new Vector2(0, 5);
            Game.Dog.GetComponent<Collider2D>().enabled = false;
            Play.Run("wait 0.02");
            GameObject[] now = Engine.SceneObjects.Where(g => items.Contains(g.name)).ToArray();
            foreach (GameObject item in now.Except(before))
            {
                seen++;
                Assert.Equal(camera + 9.5f, item.transform.position.y, 3);
            }
            Assert.Equal(now.Length, now.Select(g => g.name).Distinct().Count());
            Play.Run("wait 1.05");
        }
        Assert.True(seen > 0);
    }
}

/*
 * Plays the Course scene with seed 1. Three taps on the dog move the spawner, with its camera, and
 * the dog 4 along each time, leaving springs at x 4, 8 and 12 and block pairs at 10 and 14. The
 * test then checks that a spring launches the dog and that a block placed on the dog removes it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CourseTests
{
    [Fact]
    public void TapsMoveTheSpawnerAndDogBuildBlocksAndSpringsThatLaunchOrEndTheDog()
    {
        Play.Fresh("Course", seed: 1);
        string shown = Play.Run("tap Dog", "wait 1", "tap Dog", "wait 1", "tap Dog", "wait 1", "show");
        Assert.Contains("Create (12.00, 0.00)", shown);
        Assert.Contains("Dog (12.00,", shown);
        Assert.Contains("spring(Clone) (4.00, -3.50)", shown);
        Assert.Contains("spring(Clone) (8.00, -3.50)", shown);
        Assert.Contains("spring(Clone) (12.00, -3.50)", shown);
        GameObject[] blocks = GameObject.FindGameObjectsWithTag("block");
        // Each pair's lower block is expected between -4.5 and -1.5, with the top block 7.5 to 10
        // above it.
        Assert.Equal(new[] { 10f, 10f, 14f, 14f }, blocks.Select(b => b.transform.position.x).OrderBy(x => x));
        foreach (var pair in blocks.GroupBy(b => b.transform.position.x))
        {
            float lower = pair.Min(b => b.transform.position.y), top = pair.Max(b => b.transform.position.y);
            Assert.InRange(lower, -4.5f, -1.5f);
            Assert.InRange(top - lower, 7.5f, 10f);
        }

        Rigidbody2D body = GameObject.Find("Dog").GetComponent<Rigidbody2D>();
        float launch = 0;
        // Samples the upward speed every 0.02 s for 1.2 s and keeps the highest.
        for (int i = 0; i < 60; i++) { Play.Run("wait 0.02"); launch = System.Math.Max(launch, body.velocity.y); }
        Assert.True(launch > 15f, "launched by the spring");
        Vector3 dog = GameObject.Find("Dog").transform.position;
        Object.Instantiate(GameObject.Find("Create").GetComponent<Create>().block, dog, Quaternion.identity);
        Play.Run("wait 0.05");
        Assert.Null(GameObject.Find("Dog"));
    }
}

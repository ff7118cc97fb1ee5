using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HowtoTests
{
    static readonly string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "HowTo.txt"));
    static string Page(int n) => lines[n].Replace("[n]", "\r\n") + "\r\n▼";
    static Vector3 Dog => GameObject.FindGameObjectWithTag("Player").transform.position;
    static bool Shown(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;

    static void Tap(int times)
    {
        for (int i = 0; i < times; i++) Play.Run("tap HowToText");
    }

    [Fact]
    public void TheTutorialIsReadThroughItsPracticesToTheTitle()
    {
        Play.Fresh("Title");
        Play.Run("tap ButtonHowTo", "wait 0.7");
        Assert.Equal(Page(0), Play.Text("HowToText"));
        Assert.False(Shown("blockB") || Shown("blockY") || Shown("Crow"));
        Tap(4);
        Assert.Equal(Page(3), Play.Text("HowToText"));
        Assert.True(Shown("blockB") && Shown("blockY"));

        Play.Run("hold right 0.4");
        for (int i = 0; i < 60 && !(Dog.x > 0.5f && Dog.y > -1.1f && Dog.y < -0.9f); i++) Play.Run("wait 0.05");
        Play.Run("hold left 0.8", "wait 1");
        Assert.Equal(Page(4), Play.Text("HowToText"));
        Assert.Null(GameObject.Find("blockB"));

        Play.Run("wait 2");
        Tap(3);
        Assert.Equal(Page(7), Play.Text("HowToText"));
        Assert.True(Shown("Crow") && GameObject.Find("Crow").GetComponent<Collider2D>().enabled);
        for (int i = 0; i < 200 && GameObject.Find("Crow") != null; i++)
            Play.Run(Math.Abs(GameObject.Find("Crow").transform.position.x - Dog.x) < 0.3f ? "flick" : "wait 0.05");
        Play.Run("wait 0.5");
        Assert.Equal(Page(8), Play.Text("HowToText"));

        Tap(2);
        Assert.True(Shown("Rocket") && Shown("Life") && !Shown("Bhole"));
        Tap(1);
        Assert.Null(GameObject.Find("Rocket"));
        Assert.True(Shown("Bhole") && Shown("Tamanegi") && Shown("Ufo"));
        Tap(1);
        Assert.Null(GameObject.Find("Ufo"));
        Assert.False(Shown("Coin"));
        Tap(1);
        Assert.True(Shown("Coin"));
        Tap(2);
        Assert.Null(GameObject.Find("Coin"));
        Assert.Equal(Page(15), Play.Text("HowToText"));
        Assert.Contains("scene Title", Play.Run("tap HowToText", "wait 0.6"));
    }

    [Fact]
    public void ButtonTitleLeavesFromAnyPage()
    {
        Play.Fresh("Title");
        Play.Run("tap ButtonHowTo", "wait 0.7", "tap HowToText");
        Assert.Contains("scene Title", Play.Run("tap ButtonTitle", "wait 0.6"));
    }
}

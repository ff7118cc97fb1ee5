using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void FreshStartShowsZeroChoosesKotaroAndTheDogKeepsBouncing()
    {
        Play.Fresh("Title");
        string shown = Play.Run("show");
        Assert.Contains("HiScoreText (0.00, 3.50) text=\"0M\"", shown);
        Assert.Contains("sprite=kotaro1", shown);
        Assert.Contains("prefs: Chara=kotaro highScore=0 kotaro=1", shown);

        var heights = new List<float>();
        for (int i = 0; i < 50; i++) { Play.Run("wait 0.1"); heights.Add(Play.At("Dog").y); }
        int bounces = Enumerable.Range(1, heights.Count - 2).Count(i => heights[i] < heights[i - 1] && heights[i] <= heights[i + 1]);
        Assert.True(bounces >= 3, "bounces: " + bounces);
        Assert.True(heights.Min() > -3.5f && heights.Max() > -1f);

        PlayerPrefs.SetInt("highScore", 120);
        Assert.Contains("text=\"120M\"", Play.Run("scene Title", "show"));
    }

    [Fact]
    public void ClearDataDeletesTheSavedData()
    {
        Play.Fresh("Title");
        Assert.EndsWith("prefs:\n", Play.Run("tap ClearData", "show").Replace("\r", ""));
    }

    [Fact]
    public void ButtonMoreOpensTheStoreSearch()
    {
        Play.Fresh("Title");
        Assert.Contains("open market://search?q=", Play.Run("tap ButtonMore"));
    }
}

/*
 * Drives the Character shop scene through typed commands and checks the text of "show". The tests
 * cover paging with ButtonL and ButtonR, the Waku frame, buying with coins held in PlayerPrefs and
 * refusing when coins are short. They also check which dog sprite the chosen character gives
 * later, and how rows of the character table map to slot positions. Each test starts from
 * Play.Fresh, and the assertions pick out lines by object name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    /// <summary>
    /// Returns the first line whose indented text begins with the name and a space. Line(shown,
    /// "Button") therefore matches a "Button (...)" line but never "ButtonL (...)". First throws
    /// when no line matches.
    /// </summary>
    static string Line(string shown, string name) => shown.Split('\n').First(l => l.TrimStart().StartsWith(name + " "));

    [Fact]
    public void TheShopPagesChoosesBuysOrRefusesAndDressesTheDog()
    {
        Play.Fresh("Title");
        // Starting with 15 coins lets the 10-coin buy below leave 5.
        PlayerPrefs.SetInt("haveCoin", 15);
        string shown = Play.Run("tap ButtonChara", "wait 0.7", "show");
        Assert.Contains("kotaro (-1.50, 1.40) sprite=kotaro1", shown);
        Assert.Contains("sakura (1.50, -0.40)", shown);
        Assert.Contains("kuro (4.50, 1.40)", shown);
        Assert.Contains("goemon (10.50, 1.40)", shown);
        Assert.Contains("Waku (-1.50, 2.15)", shown);
        Assert.Contains("text=\"コタロー\"", Line(shown, "Name"));
        Assert.Contains("text=\"柴犬\"", Line(shown, "Sort"));
        Assert.Contains("color=(1, 1, 1, 0.5)", Line(shown, "ButtonL"));

        // One ButtonR moves CharaBox to x -6, one page of 6, and neither arrow is dimmed. A second
        // ButtonR reaches the last page and dims ButtonR to half alpha.
        shown = Play.Run("tap ButtonR", "wait 0.3", "show");
        Assert.Contains("CharaBox (-6.00", shown);
        Assert.DoesNotContain("color", Line(shown, "ButtonL") + Line(shown, "ButtonR"));
        shown = Play.Run("tap ButtonR", "wait 0.3", "show");
        Assert.Contains("color=(1, 1, 1, 0.5)", Line(shown, "ButtonR"));
        // Two ButtonL taps go back to the first page, where hana is.
        Play.Run("tap ButtonL", "wait 0.3", "tap ButtonL", "wait 0.3");

        Assert.Contains("text=\"10コイン\"", Line(Play.Run("tap hana", "show"), "Button"));
        Assert.Contains("ShopBox (0.00, 0.00)", Play.Run("tap ButtonOK", "wait 0.4", "show"));
        shown = Play.Run("tap YesBtn", "show");
        Assert.Contains("text=\"5\"", Line(shown, "CoinText"));
        // The buy records the choice, a key for the owned character and the remaining 5 coins.
        Assert.Contains("prefs: Chara=hana hana=1 haveCoin=5", shown);
        Assert.Contains("hana (0.00, 1.40) sprite=hana1\n", shown.Replace("\r", ""));
        // NoBtn slides ShopBox back up to y 8.
        Assert.Contains("ShopBox (0.00, 8.00)", Play.Run("tap NoBtn", "wait 0.4", "show"));

        Play.Run("tap pochi", "tap ButtonOK", "wait 0.4");
        shown = Play.Run("tap YesBtn", "show");
        Assert.Contains("text=\"コインがたりません。\"", Line(shown, "ShopText"));
        // The refused buy leaves haveCoin at 5 and adds no pochi key.
        Assert.Contains("prefs: Chara=hana hana=1 haveCoin=5 highScore=0 kotaro=1\n", shown.Replace("\r", ""));
        Play.Run("tap NoBtn", "wait 0.4");

        Assert.Contains("Chara=kotaro", Play.Run("tap kotaro", "show"));
        Assert.Contains("Chara=hana", Play.Run("tap hana", "show"));
        Assert.Contains("sprite=hana1", Line(Play.Run("tap ButtonOK", "wait 0.6", "show"), "Dog"));
        // Either hana frame is accepted once the game is running.
        Assert.Matches("sprite=hana[12]", Line(Play.Run("tap ButtonStart", "wait 0.7", "show"), "Dog"));
    }

    [Fact]
    public void AfterTheDataIsClearedTheShopFramesOnlyTheDefaultDog()
    {
        Play.Fresh("Title");
        string shown = Play.Run("tap ClearData", "tap ButtonChara", "wait 0.7", "show");
        // After ClearData there is exactly one Waku, and it frames the first slot.
        Assert.Single(Engine.SceneObjects.Where(g => g.name == "Waku"));
        Assert.Contains("Waku (-1.50, 2.15)", shown);
        Assert.Contains("text=\"コタロー\"", Line(shown, "Name"));
    }

    [Fact]
    public void SlotsGoSixAPageAndSkippedRowsStillTakeTheirPlace()
    {
        Play.Fresh("Title");
        // Loading without running a frame lets the table be swapped before the scene's first
        // frame.
        Engine.LoadScene("Character");
        string[] rows = { "id\tname\tsort\tprice", "# note", "kotaro\tA\tB\t0", "", "\tgap", "hana\tC\tD\t10" };
        string table = string.Join("\n", rows.Concat(Enumerable.Range(1, 8).Select(i => $"c{i}\tE\tF\t{i}")));
        GameObject.Find("Main Camera").GetComponent<CharaSelect>()._charadata = new TextAsset(table);
        string shown = Play.Run("wait 0.2", "show");
        Assert.Contains("kotaro (0.00, 1.40)", shown);
        Assert.Contains("hana (0.00, -0.40)", shown);
        Assert.Contains("c1 (1.50, -0.40)", shown);
        Assert.Contains("c2 (4.50, 1.40)", shown);
        Assert.Contains("c7 (7.50, -0.40)", shown);
        Assert.Contains("c8 (10.50, 1.40)", shown);
        Assert.Equal(11, GameObject.Find("CharaBox").transform.Cast<Transform>().Count());
    }
}

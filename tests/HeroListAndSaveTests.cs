/*
 * Checks the hero list and the save file against the running game. Each test begins from a fresh
 * save, drives the list and main scenes with commands, and reads back scene objects, labels and
 * saved prefs. The last test restarts on the same file, so progress from one run is read back in
 * the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroListAndSaveTests : GameTest
{
    /// <summary>
    /// Names of the active objects ending in "Slect", which mark the selected row; comparing with a
    /// one-element array also proves that no other row stays marked.
    /// </summary>
    static string[] Highlighted() =>
        Player.SceneObjects().Where(go => go.name.EndsWith("Slect") && go.activeInHierarchy).Select(go => go.name).ToArray();

    [Fact]
    public void ListUncoversHeroesReachedAndSelectsTheHeroInUse()
    {
        BeginInMain(("HeroIndexString", 3), ("List003IndexString", 1));
        Do("MainSceneSC.loadListScene");

        Assert.False(Shown("List003Cover"));
        Assert.True(Shown("List001Cover") && Shown("List029Cover"));
        Assert.Equal(new[] { "List003Slect" }, Highlighted());
        Assert.Equal(-384f, Object("scrollList").transform.localPosition.x);
    }

    [Fact]
    public void PickingAnotherHeroPutsItInPlaceAndSavesIt()
    {
        BeginInMain();
        // The first wait lets the list settle before the pick; the change effect and the new
        // hero's clone appear only after the second wait below.
        Do("MainSceneSC.loadListScene", "wait 0.2", "HeroListSC.SelectList029");
        Assert.Equal(new[] { "List029Slect" }, Highlighted());
        Assert.True(Shown("star4"));
        Assert.False(Shown("star1") || Shown("star2") || Shown("star3"));

        Do("wait 0.2");
        Assert.NotNull(Object("Effect_Change(Clone)"));
        Assert.NotNull(Object("Hero029(Clone)"));
        Assert.Null(Object("Hero000(Clone)"));
        Assert.Equal(29, PlayerPrefs.GetInt("HeroIndexString"));

        Do("HeroListSC.loadMainScene", "wait 0.1");
        Assert.NotNull(Object("Hero029(Clone)"));
    }

    [Fact]
    public void CenterOnClickCentresItsRow()
    {
        BeginInMain();
        Do("MainSceneSC.loadListScene", "CenterOnClick.makeCenter");
        Assert.Equal(-640f, Object("scrollList").transform.localPosition.x);
        Assert.Equal(0f, Object("scrollList").transform.localPosition.y);
    }

    [Fact]
    public void ASecondStartContinuesTheSavedGame()
    {
        BeginInMain(("MyStatPointString", 1));
        // Entering the field and backing out earns the experience checked below; the stat point
        // and test coins are spent or added before that.
        Do("MainSceneSC.addTestCoin", "MainSceneSC.AddSTRButton", "MainSceneSC.loadplayscene", "wait 2", "back");

        Restart();
        Do("TitleSC.loadMainScene");

        Assert.Equal(new[] { "10000", "2", "4" }, new[] { "myCoinTxt", "mainStrTxt", "mainPowerTxt" }.Select(Label));
        Assert.True(PlayerPrefs.GetFloat("CurrentEXPString") > 0);
    }
}

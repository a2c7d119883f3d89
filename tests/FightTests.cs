/*
 * Plays the tower, boss and rebirth scenes through scripted steps and checks monster hp, pay, time
 * limits, pausing and the level changes seen back in the main scene. Each test starts from the
 * main scene with listed key/value pairs, enters a scene by a named call, moves time forward with
 * waits or polled conditions and reads scene singletons, status fields and labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    [Fact]
    public void KillingTheTowerMonsterPaysAndLeavingRaisesTheTowerLevel()
    {
        // One key is seeded for the tower, and strong stats kill its 1100-hp monster within five
        // seconds.
        BeginInMain(Strong, ("MyKeyString", 1));
        Do("MainSceneSC.loadTowerScene");
        Assert.Equal(1100f, TowerPlaySC.GetInstance().monsterMaxhp);

        WaitFor(() => Shown("paymentPopup"), 5);
        Assert.Equal((3300, 11), (MyStatusSC.myCoin, MyStatusSC.myDia));
        Assert.True(Shown("DiaIcon"));

        // The tower level goes up on leaving after the kill and reads 2 back in the main scene.
        Do("back", "wait 0.1");
        Assert.Equal("MainScene", Player.sceneName);
        Assert.Equal("2", Label("towerLevelTxt"));
    }

    [Fact]
    public void TowerMonsterHpGrowsWithTheTowerLevelSquared()
    {
        BeginInMain(("MyKeyString", 1), ("TowerLevelString", 3));
        Do("MainSceneSC.loadTowerScene");
        // 1100 at level 1 and 1900 at level 3 both fit 1000 + 100 × level².
        Assert.Equal(1900f, TowerPlaySC.GetInstance().monsterMaxhp);
    }

    [Fact]
    public void TowerFailsWhenItsMinuteRunsOut()
    {
        BeginInMain(("MyKeyString", 1));
        // 60.1 seconds is just past the one-minute limit.
        Do("MainSceneSC.loadTowerScene", "wait 60.1");
        Assert.True(Shown("failPopup"));
        Assert.False(Shown("quitButton"));
        Do("wait 2");
        Assert.True(Shown("quitButton"));

        // Leaving after a fail keeps the tower level at 1.
        Do("back", "wait 0.1");
        Assert.Equal("1", Label("towerLevelTxt"));
    }

    [Fact]
    public void BackInTheTowerPausesWithTheQuitPopup()
    {
        BeginInMain(("MyKeyString", 1));
        // Back pauses the tower: the time scale is 0 and the timer label stays the same through
        // five seconds of waiting.
        Do("MainSceneSC.loadTowerScene", "wait 1", "back");
        Assert.True(Shown("quitPopup"));
        Assert.Equal(0f, Time.timeScale);
        string left = Label("bossTimeTxt");
        Do("wait 5");
        Assert.Equal(left, Label("bossTimeTxt"));

        Do("back");
        Assert.False(Shown("quitPopup"));
        Assert.Equal(1f, Time.timeScale);

        // With the ad popup open, back brings up no quit popup; the next back closes the ad popup
        // and the tower scene stays.
        Do("TowerPlaySC.testQuit", "TowerPlaySC.showAdPopup", "back");
        Assert.False(Shown("quitPopup"));
        Assert.True(Shown("adPopup"));
        Do("back");
        Assert.False(Shown("adPopup"));
        Assert.Equal("TowerScene", Player.sceneName);
    }

    [Fact]
    public void KillingTheBossAndLeavingRaisesTheBossLevel()
    {
        // Strength 200000 kills the level-1 boss of 130000 hp within five seconds, after which no
        // scene object carries BossMonSC.
        BeginInMain(("MySTRString", 200000), ("MyDiaString", 100));
        Do("MainSceneSC.loadBossScene");
        Assert.Equal(130000f, BossPlaySC.GetInstance().monsterMaxhp);

        WaitFor(() => Shown("paymentPopup"), 5);
        Assert.Null(Player.SceneObjects().FirstOrDefault(go => go.GetComponent<BossMonSC>() != null));

        Do("back", "wait 0.1");
        Assert.Equal("MainScene", Player.sceneName);
        Assert.Equal("2", Label("bossLevelTxt"));
    }

    [Fact]
    public void BossFailsWhenItsTenMinutesRunOut()
    {
        BeginInMain(("MyDiaString", 100), ("BossLevelString", 2));
        Do("MainSceneSC.loadBossScene");
        Assert.Equal(490000f, BossPlaySC.GetInstance().monsterMaxhp);

        // No fail at 599 seconds, a fail by 600.1: the limit is ten minutes. Quitting after the
        // fail keeps boss level 2.
        Do("wait 599");
        Assert.False(Shown("failPopup"));
        Do("wait 1.1");
        Assert.True(Shown("failPopup"));
        Do("BossPlaySC.testQuit", "wait 0.1");
        Assert.Equal("2", Label("bossLevelTxt"));
    }

    [Fact]
    public void RebirthUsesAnEggAndBringsANewHeroWithOneMoreRebirthPoint()
    {
        // With one egg and strength 5, the egg is used at once and the power before rebirth reads
        // 7.
        BeginInMain(("MyEggString", 1), ("MySTRString", 5));
        Do("MainSceneSC.loadRebirthScene", "RebirthSC.startRebirth");
        Assert.Equal(0, MyStatusSC.myEgg);
        Assert.Equal("7", Label("myBeforePowerTxt"));

        // The new hero's object is named by its index padded to three digits, so index 7 gives
        // Hero007(Clone).
        Do("wait 5");
        Assert.Equal((2, 2), (MyStatusSC.myRebirthLevel, MyStatusSC.myRebirthPoint));
        Assert.NotEqual(0, HeroSpawner.heroIndex);
        Assert.NotNull(Object("Hero" + HeroSpawner.heroIndex.ToString("000") + "(Clone)"));
        Assert.False(Shown("resultPopup"));

        // The result popup shows only after about seven seconds in total, with the power now 12.
        Do("wait 2");
        Assert.True(Shown("resultPopup"));
        Assert.Equal("12", Label("myAfterPowerTxt"));

        Do("back", "wait 0.1");
        Assert.Equal("MainScene", Player.sceneName);
        Assert.Equal("2", Label("mainRebirthLevelTxt"));
    }
}

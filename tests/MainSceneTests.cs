/*
 * Exercises the main scene from end to end. Each test begins a fresh game with chosen saved
 * values, presses the scene's buttons through commands, and asserts on visible objects, label
 * text, the static status fields, sound, the game service and the store. Some tests begin twice in
 * one method, which resets the save and the process state before the second run. Ads and purchases
 * are steered through the switches that the base class resets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class MainSceneTests : GameTest
{
    [Fact]
    public void SignsInShowsStartAndOpensMainSceneWithItsMusic()
    {
        Begin();
        Assert.True(Service.authenticated);
        Assert.True(Shown("startbutton"));
        // Hiding the start button and then checking the login shows it again, since the player is
        // signed in.
        Do("TitleSC.hideStartbutton", "LeaderBoardSC.checkLogin");
        Assert.True(Shown("startbutton"));

        Do("TitleSC.loadMainScene");

        Assert.Equal("MainScene", Player.sceneName);
        Assert.Same(Sound.bgmMain, Sound.bgms.clip);
        Assert.True(Sound.bgms.isPlaying);
    }

    [Fact]
    public void StatusBoardShowsANewGame()
    {
        BeginInMain();

        Assert.Equal(new[] { "1", "1", "1", "3", "1", "1", "1" },
            new[] { "mainLevelTxt", "mainStrTxt", "mainIntTxt", "mainPowerTxt", "fieldLevelTxt", "towerLevelTxt", "bossLevelTxt" }.Select(Label));
        // Cool times read as minutes:seconds:milliseconds. Here 2.997 s and 1798.2 s are 3 s and
        // 1800 s each less a thousandth, the formula the intelligence test below checks with 0.002
        // at intelligence 2.
        Assert.Equal("0:02:997", Label("coolTime1Txt"));
        Assert.Equal("29:58:200", Label("coolTime4Txt"));
        Assert.Equal("18", Label("safetyTowerPowerTxt"));
        Assert.Equal("216", Label("safetyBossPowerTxt"));
        Assert.True(Shown("towerCover") && Shown("lastBossCover") && Shown("rebirthCover") && Shown("shopButton"));
        Assert.False(Shown("towerEnterButton") || Shown("lastBossEnterButton") || Shown("rebirthEnterButton") || Shown("alarmIcon"));
    }

    [Fact]
    public void EntriesUncoverAtOneKeyHundredGemsAndOneEgg()
    {
        BeginInMain();
        // The key uncovers the tower entry and the egg the rebirth entry, while the last-boss
        // cover stays through nine gem presses. The tenth press takes the gem total over the
        // threshold that uncovers it.
        Do("MainSceneSC.addTestKey", "MainSceneSC.addTestEgg");
        for (int i = 0; i < 9; i++) Do("MainSceneSC.addTestDia");

        Assert.True(Shown("towerEnterButton") && Shown("rebirthEnterButton") && Shown("lastBossCover"));
        Assert.False(Shown("towerCover") || Shown("rebirthCover") || Shown("shopButton"));

        Do("MainSceneSC.addTestDia");
        Assert.True(Shown("lastBossEnterButton"));
        Assert.False(Shown("lastBossCover"));
    }

    [Fact]
    public void AlarmShowsForStatPointsOrForCoinsWithACompanion()
    {
        BeginInMain(("MyStatPointString", 1));
        Assert.True(Shown("alarmIcon"));
        Do("MainSceneSC.AddSTRButton", "MainSceneSC.addTestCoin");
        Assert.False(Shown("alarmIcon"));

        // Beginning again resets the save. 300 coins pays for one companion level-up, and the
        // archer notice is marked seen so it stays closed.
        BeginInMain(("MyCoinString", 300), ("ArcherIndexString", 1), ("GetArcherPopupIndexString", 1));
        Assert.True(Shown("alarmIcon"));
    }

    [Fact]
    public void StatPointsRaiseStrengthOrIntelligence()
    {
        BeginInMain(("MyStatPointString", 2));

        Do("MainSceneSC.AddSTRButton");
        // The power label rises by one for each point: 3 at the start, 4 after strength, 5 after
        // intelligence.
        Assert.Equal(new[] { "2", "4", "1" }, new[] { "mainStrTxt", "mainPowerTxt", "mainStatPointTxt" }.Select(Label));
        Assert.NotNull(Object("Effect_StrUp(Clone)"));

        Do("MainSceneSC.AddINTButton");
        Assert.Equal(new[] { "2", "5", "0" }, new[] { "mainIntTxt", "mainPowerTxt", "mainStatPointTxt" }.Select(Label));
        // At intelligence 2 the first cool time falls from 3 s to 2.994 s and the fourth from 1800
        // s to 1796.4 s.
        Assert.Equal(3f - 3f * 0.002f, MyStatusSC.coolTime1);
        Assert.Equal(1800f - 1800f * 0.002f, MyStatusSC.coolTime4);
    }

    [Fact]
    public void WithoutStatPointsNothingChanges()
    {
        BeginInMain();

        Do("MainSceneSC.AddSTRButton", "MainSceneSC.AddINTButton");

        Assert.Equal(new[] { "1", "1", "3" }, new[] { "mainStrTxt", "mainIntTxt", "mainPowerTxt" }.Select(Label));
        Assert.NotNull(Object("Effect_NoStatPoint(Clone)"));
        // With no points, the buttons change nothing and play the no-point sound as the audio
        // source's last one-shot.
        Assert.Same(Sound.NoPointSound, Sound.GetComponent<AudioSource>().lastOneShot);
    }

    [Fact]
    public void SkillPointsRaiseSkillLevelsAndPower()
    {
        BeginInMain(("MySkillPointString", 3));

        Do("MainSceneSC.skill1LevelUpButton", "MainSceneSC.skill2LevelUpButton", "MainSceneSC.skill3LevelUpButton");

        Assert.Equal(new[] { "2", "2", "2", "0" }, new[] { "skill1LevelTxt", "skill2LevelTxt", "skill3LevelTxt", "mainSkillPointTxt" }.Select(Label));
        Assert.Equal(new[] { "23", "103", "303" }, new[] { "skill1PowerTxt", "skill2PowerTxt", "skill3PowerTxt" }.Select(Label));

        // A fourth press with no skill points left keeps skill 1 at level 2 and shows the no-point
        // effect.
        Do("MainSceneSC.skill1LevelUpButton");
        Assert.Equal("2", Label("skill1LevelTxt"));
        Assert.NotNull(Object("Effect_NoSP(Clone)"));
    }

    [Fact]
    public void CompanionsLevelUpForThreeHundredCoins()
    {
        BeginInMain();
        Assert.False(Shown("archerUpButton"));
        // The companion level-up buttons stay hidden with no coins and show once the test coins
        // are added.
        Do("MainSceneSC.addTestCoin");
        Assert.True(Shown("archerUpButton") && Shown("barbarianUpButton"));

        Do("MainSceneSC.archerLevelUp", "MainSceneSC.tumnusLevelUp", "MainSceneSC.sorceressLevelUp", "MainSceneSC.barbarianLevelUp");

        // Four level-ups at 300 coins each take the 10000 test coins down to 8800.
        Assert.Equal(new[] { "2", "2", "2", "2", "8800" },
            new[] { "archerLevelTxt", "tumnusLevelTxt", "sorceressLevelTxt", "barbarianLevelTxt", "myCoinTxt" }.Select(Label));
        Assert.Equal(new[] { 4, 6, 8, 12 }, new[] { MyStatusSC.archerPower, MyStatusSC.tumnusPower, MyStatusSC.sorceressPower, MyStatusSC.barbarianPower });
    }

    [Fact]
    public void CompanionUnlockNoticeOpensOnceAndCancelsAutoStart()
    {
        Begin(("MyLevelString", 10));
        // Auto start is set after Begin so that the main scene opens with it on. Level 10 unlocks
        // the archer and its notice, which turns auto start off and hides its button.
        AutoStartSC.autoStart = true;
        Do("TitleSC.loadMainScene");

        Assert.True(Shown("archer") && Shown("archerStatus") && Shown("getArcherPopup"));
        Assert.False(Shown("archerIcon") || Shown("sorceress") || Shown("autoStartButton"));
        Assert.False(AutoStartSC.autoStart);

        // Leaving for the list and coming back rebuilds the main scene; the archer stays, but its
        // notice does not open a second time.
        Do("MainSceneSC.loadListScene", "back", "wait 0.1");
        Assert.True(Shown("archer"));
        Assert.False(Shown("getArcherPopup"));
    }

    [Fact]
    public void CompanionsUnlockAtLevelsTenTwentyThirtyForty()
    {
        // At level 39 the first three companions show but the fourth does not. At level 40 it
        // shows, and its unseen notice opens.
        BeginInMain(("MyLevelString", 39));
        Assert.True(Shown("archer") && Shown("sorceress") && Shown("barbarian"));
        Assert.False(Shown("tumnus"));

        BeginInMain(("MyLevelString", 40));
        Assert.True(Shown("tumnus") && Shown("getTumnusPopup"));
    }

    [Fact]
    public void PopupsOpenAndClose()
    {
        BeginInMain();
        string[] popups = { "Status", "Tower", "lastBoss", "Rebirth", "EggShop", "Quit", "Setting", "Coin", "Key", "Dia", "NoAd" };
        string[] objects = { "statusPopup", "towerPopup", "lastBossPopup", "rebirthPopup", "eggShopPopup", "quitPopup", "settingPopup", "buyCoinPopup", "buyKeyPopup", "buyDiaPopup", "noAdPopup" };
        for (int i = 0; i < popups.Length; i++)
        {
            // Show and hide names follow the popup names, except that the last-boss popup hides
            // through "LastBoss" with a capital L.
            Do("MainSceneSC.show" + popups[i] + "Popup");
            Assert.True(Shown(objects[i]), objects[i]);
            Do("MainSceneSC.hide" + (popups[i] == "lastBoss" ? "LastBoss" : popups[i]) + "Popup");
            Assert.False(Shown(objects[i]), objects[i]);
        }
        // With one egg, the rebirth popup shows "+ 1" as its power-up percent.
        Do("MainSceneSC.addTestEgg", "MainSceneSC.showRebirthPopup");
        Assert.Equal("+ 1", Label("powerupPercentTxt"));
    }

    [Fact]
    public void BackKeyClosesTheTopPopupInTheCodesOrder()
    {
        BeginInMain();
        // The popups open as setting, egg shop, rebirth, status, but back does not close them in
        // reverse. After status it closes the egg shop, while the rebirth popup, opened later,
        // stays open.
        Do("MainSceneSC.showSettingPopup", "MainSceneSC.showEggShopPopup", "MainSceneSC.showRebirthPopup", "MainSceneSC.showStatusPopup");

        Do("back");
        Assert.False(Shown("statusPopup"));
        Assert.True(Shown("rebirthPopup") && Shown("eggShopPopup"));
        Do("back");
        Assert.True(Shown("rebirthPopup"));
        Assert.False(Shown("eggShopPopup"));
        Do("MainSceneSC.testQuit", "back");
        Assert.False(Shown("rebirthPopup") || Shown("settingPopup"));

        // With no popup left open, back opens the quit popup with its rate button, and a second
        // back closes it.
        Do("back");
        Assert.True(Shown("quitPopup") && Shown("rateButton"));
        Do("back");
        Assert.False(Shown("quitPopup"));
    }

    [Fact]
    public void EachEntrySavesAndOpensItsSceneWithItsMusic()
    {
        (string button, string scene, string music, int keys, int gems)[] trips =
        {
            ("loadplayscene", "PlayScene", "bgmField", 1, 100), ("loadTowerScene", "TowerScene", "bgmTower", 0, 100),
            ("loadBossScene", "BossScene", "bgmBoss", 1, 0), ("loadRebirthScene", "RebirthScene", "bgmRebirth", 1, 100),
            ("loadListScene", "HeroListScene", "bgmList", 1, 100),
        };
        foreach (var trip in trips)
        {
            // Each trip starts fresh with one key and 100 gems. The expected values show that the
            // tower takes the key, the boss takes the 100 gems and the other entries take nothing.
            // Leaving the main scene also saves the first skill's remaining time.
            BeginInMain(("MyKeyString", 1), ("MyDiaString", 100));
            Do("MainSceneSC." + trip.button);
            Assert.Equal(trip.scene, Player.sceneName);
            Assert.Equal(trip.music, Sound.bgms.clip.name);
            Assert.True(PlayerPrefs.HasKey("Skill01RemainTimeString"));
            Assert.Equal((trip.keys, trip.gems), (MyStatusSC.myKey, MyStatusSC.myDia));
        }
    }

    [Fact]
    public void AutoStartFillsItsBarAndOpensTheFieldAfterFiveSeconds()
    {
        // A hero strong enough to clear the field returns to the main scene within five game
        // seconds, where auto start shows.
        BeginInMain(Strong);
        ClearField();
        WaitFor(() => Player.sceneName == "MainScene", 5);
        Wait(0.1f);
        Assert.True(Shown("autoStartButton"));

        // After 2.5 of its five seconds the bar is near 0.5. The next 2.6 s take the total past
        // five seconds, and the field opens.
        Wait(2.5f);
        Assert.InRange(Object("autoStartBar").GetComponent<UIProgressBar>().value, 0.4f, 0.6f);
        Wait(2.6f);
        Assert.Equal("PlayScene", Player.sceneName);
    }

    [Fact]
    public void BackCancelsAutoStart()
    {
        BeginInMain(Strong);
        ClearField();
        WaitFor(() => Player.sceneName == "MainScene", 5);
        // Back during the count cancels auto start without opening the quit popup, so six seconds
        // later the game is still in the main scene.
        Do("wait 0.1", "back", "wait 6");
        Assert.Equal("MainScene", Player.sceneName);
        Assert.False(Shown("autoStartButton") || Shown("quitPopup"));
    }

    [Fact]
    public void WatchedAdsGiveCoinsKeysAndGems()
    {
        BeginInMain();
        // Each accepted ad closes its popup and pays out; after the three ads, the labels read
        // 3000 coins, 2 keys and 9 gems.
        Do("MainSceneSC.showCoinPopup", "MainSceneSC.okCoinAd", "MainSceneSC.showKeyPopup", "MainSceneSC.okKeyAd", "MainSceneSC.showDiaPopup", "MainSceneSC.okDiaAd");

        Assert.Equal(new[] { "3000", "2", "9" }, new[] { "myCoinTxt", "myKeyTxt", "myDiaTxt" }.Select(Label));
        Assert.False(Shown("buyCoinPopup") || Shown("buyKeyPopup") || Shown("buyDiaPopup"));
    }

    [Fact]
    public void WithoutAnAdTheNoAdPopupOpens()
    {
        BeginInMain();
        // This is set after BeginInMain because Begin makes ads ready again. With no ad ready,
        // accepting the coin ad opens the no-ad popup and pays nothing.
        Advertisement.readyForTests = false;

        Do("MainSceneSC.showCoinPopup", "MainSceneSC.okCoinAd");

        Assert.True(Shown("noAdPopup"));
        Assert.Equal("0", Label("myCoinTxt"));
        // The first back closes the no-ad popup and the second closes the coin popup beneath it.
        Do("back", "back");
        Assert.False(Shown("noAdPopup") || Shown("buyCoinPopup"));
    }

    [Fact]
    public void UnpaidEggPackGivesNothing()
    {
        BeginInMain();
        Do("MainSceneSC.showEggShopPopup");

        // The purchase result is read from the captured console output. Without payment the
        // purchase fails, no egg is given and the shop stays open.
        string log = Logged(() => Do("InAppPurchaser.BuyConsumable"));

        Assert.Contains("OnPurchaseFailed", log);
        Assert.Equal(0, MyStatusSC.myEgg);
        Assert.True(Shown("eggShopPopup"));
        Assert.Contains("Not supported on this platform", Logged(() => Do("InAppPurchaser.RestorePurchases")));
    }

    [Fact]
    public void PaidEggPackGivesTwoEggs()
    {
        BeginInMain();
        // With the store set to pay, the same purchase succeeds, gives two eggs and closes the
        // shop.
        StandInStore.paysForTests = true;
        Do("MainSceneSC.showEggShopPopup", "InAppPurchaser.BuyConsumable");

        Assert.Equal("2", Label("myEggTxt"));
        Assert.False(Shown("eggShopPopup"));
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        BeginInMain();
        // Sound off mutes the music and swaps in the sound-on button; sound on brings the volume
        // back to 0.5.
        Do("MainSceneSC.soundOff");
        Assert.False(SoundManager.isSoundOn);
        Assert.Equal(0f, Sound.bgms.volume);
        Assert.True(Shown("soundOnButton"));
        Assert.False(Shown("soundOffButton"));

        Do("MainSceneSC.soundOn");
        Assert.True(SoundManager.isSoundOn);
        Assert.Equal(0.5f, Sound.bgms.volume);
        Assert.True(Shown("soundOffButton"));
    }

    [Fact]
    public void ResetDataClearsTheSave()
    {
        BeginInMain();
        // Resetting removes the saved coins, so the next start on the same file shows 0 even
        // though 10000 coins were added.
        Do("MainSceneSC.addTestCoin", "MainSceneSC.resetData");
        Assert.False(PlayerPrefs.HasKey("MyCoinString"));
        Restart();
        Do("TitleSC.loadMainScene");
        Assert.Equal("0", Label("myCoinTxt"));
    }

    [Fact]
    public void FirstRateGivesOneEggOnce()
    {
        BeginInMain();
        // The first rating opens a URL, seen in the log, and gives one egg. After the main scene
        // is rebuilt, the quit popup no longer offers the rate button, though goRate still opens
        // the URL.
        string log = Logged(() => Do("MainSceneSC.goFirstRate"));

        Assert.Contains("OpenURL", log);
        Assert.Equal("1", Label("myEggTxt"));
        Do("MainSceneSC.loadListScene", "back", "wait 0.1", "MainSceneSC.showQuitPopup");
        Assert.False(Shown("rateButton"));
        Assert.Contains("OpenURL", Logged(() => Do("MainSceneSC.goRate")));
    }

    [Fact]
    public void LeaderboardAndAchievementsReportToTheGameService()
    {
        // Level 20 and field level 11 are reported. The archer and sorceress notices are marked
        // seen so that they stay closed.
        BeginInMain(("MyLevelString", 20), ("FieldLevelString", 11), ("GetArcherPopupIndexString", 1), ("GetSorceressPopupIndexString", 1));

        Do("MainSceneSC.goLeaderBoard", "MainSceneSC.goAchievement");

        Assert.Equal(20, Service.scores[GPGSIds.leaderboard_highest_level]);
        Assert.Equal(GPGSIds.leaderboard_highest_level, Service.leaderboardShown);
        // Both sides are sorted, so the order of reporting does not matter; exactly level 10,
        // level 20 and field level 11 are expected.
        Assert.Equal(new[] { GPGSIds.achievement_level_10, GPGSIds.achievement_level_20, GPGSIds.achievement_field_level_11 }.OrderBy(a => a),
            Service.achievements.Keys.OrderBy(a => a));
        Assert.True(Service.achievementsShown);
    }

    [Fact]
    public void QuitAndLogOutEndTheGame()
    {
        BeginInMain();
        // Quitting ends the run. Logging out ends it too and also signs out of the game service.
        Do("MainSceneSC.quitGame");
        Assert.True(Player.quit);

        BeginInMain();
        Do("LeaderBoardSC.LogOut");
        Assert.False(Service.authenticated);
        Assert.True(Player.quit);
    }

    [Fact]
    public void TestButtonsAddCoinsKeysGemsAndEggs()
    {
        BeginInMain();
        Do("MainSceneSC.addTestCoin", "MainSceneSC.addTestKey", "MainSceneSC.addTestDia", "MainSceneSC.addTestEgg");
        // One press of each test button on a new game leaves 10000 coins, 1 key, 11 gems and 2
        // eggs.
        Assert.Equal(new[] { "10000", "1", "11", "2" }, new[] { "myCoinTxt", "myKeyTxt", "myDiaTxt", "myEggTxt" }.Select(Label));
    }
}

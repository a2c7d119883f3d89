/*
 * Plays the field scene through scripted steps and checks its rules: timed hero and companion
 * attacks, monster hp and pay per floor, key drops, experience, field clear and failure, skill
 * damage, cooldowns and fever points, bonus monsters and the back button. Each test starts from
 * the main scene with the listed key/value pairs and enters a scene by a named call. It then moves
 * time forward with waits, single frame steps or polled conditions before reading static status
 * fields, scene singletons and on-screen labels. Some tests call BeginInMain twice so that one
 * method checks two starting states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests : GameTest
{
    /// <summary>
    /// Evaluated on every access, so after a scene reload it returns whatever GetInstance gives at
    /// that moment rather than a kept reference.
    /// </summary>
    static GamePlaySC Play => GamePlaySC.GetInstance();

    // Every skill's cooldown already waited out, and skills 2 to 4 unlocked with their notices seen.
    static readonly (string, object)[] SkillsReady =
    {
        ("Skill2IndexString", 1), ("Skill3IndexString", 1), ("Skill4IndexString", 1), ("GetS2PopupIndexString", 1),
        ("GetS3PopupIndexString", 1), ("GetS4PopupIndexString", 1), ("Skill01RemainTimeString", 5000f),
        ("Skill02RemainTimeString", 5000f), ("Skill03RemainTimeString", 5000f), ("Skill04RemainTimeString", 5000f),
    };

    [Fact]
    public void HeroAttacksEverySecondWithoutRepeatingAndAKillPaysAndBringsTheNextMonster()
    {
        // Starting at 500 experience, the hits in the loop carry the hero to level 2 with 2 stat
        // points, as checked below.
        BeginInMain(("CurrentEXPString", 500f));
        Do("MainSceneSC.loadplayscene");
        var attacks = new List<string>();
        float fever = Play.feverPoint;
        // Each step where fever points rise counts as one attack, and the animation playing at
        // that step is recorded; the 9 to 10 range allows for where the first swing falls in the
        // 300 steps.
        for (int frame = 0; frame < 30 * 10; frame++)
        {
            Player.Step(Program.Frame);
            if (Play.feverPoint > fever) attacks.Add(Hero001SC.GetInstance().anim.playing);
            fever = Play.feverPoint;
        }

        Assert.InRange(attacks.Count, 9, 10);
        // Pairs each attack with the next one, so two equal animations in a row fail the test.
        Assert.All(attacks.Zip(attacks.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));
        Assert.Equal(2, MyStatusSC.myLevel);
        Assert.Equal(2, MyStatusSC.myStatPoint);
        // The monster is hurt but still alive, so the coin check after the wait counts the first
        // kill only.
        Assert.True(Play.monsterhp < Play.monsterMaxhp);

        // Reaching floor 2 takes one kill, which pays 20 coins, the same rate that floors 1 to 3
        // pay in MonsterHpAndCoinsFollowTheFloor.
        WaitFor(() => GamePlaySC.currentFloor == 2, 10);
        Assert.Equal(20, MyStatusSC.myCoin);
        // The short wait lets the floor label catch up before it is read; it shows the current
        // floor out of ten.
        Wait(0.1f);
        Assert.Equal("2/ 10", Label("floorTxt"));
    }

    [Fact]
    public void UnlockedCompanionsAttackOnTheirOwnTimers()
    {
        // Level 40 and field 40 with all four companion notices seen, so every companion fights
        // from the start.
        BeginInMain(("MyLevelString", 40), ("FieldLevelString", 40), ("GetArcherPopupIndexString", 1), ("GetSorceressPopupIndexString", 1),
            ("GetBarbarianPopupIndexString", 1), ("GetTumnusPopupIndexString", 1));
        Do("MainSceneSC.loadplayscene", "wait 0.5");
        // Hp after the first half second is the baseline, so the sum below counts only hits in the
        // following 5.5 seconds.
        float full = Play.monsterhp;

        Do("wait 5.5");

        // Five hero hits of 42, three archer hits of 2, two tumnus of 3, one sorceress of 4 and one barbarian of 6.
        Assert.Equal(5 * 42 + 3 * 2 + 2 * 3 + 4 + 6, full - Play.monsterhp);
        // Both companions end the window in their attack animations, so they swing as well as deal
        // damage.
        Assert.Equal("Archer_01_Motion_Shoot", Archer01SC.GetInstance().anim.playing);
        Assert.Equal("Barbarian_01_Motion_Hammer", Barbarian01SC.GetInstance().anim.playing);
    }

    [Fact]
    public void MonsterHpAndCoinsFollowTheFloor()
    {
        // A strong hero on field level 3 clears all ten floors within the poll's 90 seconds.
        BeginInMain(Strong, ("FieldLevelString", 3));
        Do("MainSceneSC.loadplayscene");
        var maxHp = new Dictionary<int, float>();
        var kind = new Dictionary<int, string>();
        // On each check the poll records the max hp and the first three letters of the monster's
        // name for the current floor, keeping the last value seen per floor, until the field is
        // cleared.
        WaitFor(() =>
        {
            maxHp[GamePlaySC.currentFloor] = Play.monsterMaxhp;
            kind[GamePlaySC.currentFloor] = MonsterSpawner.GetInstance().monsters.name.Substring(0, 3);
            return GamePlaySC.isFieldClear;
        }, 90);

        // Floors come in three groups of three plus a boss: 95, 104 and 113 hp, then 140 on floor
        // 10.
        Assert.Equal(new float[] { 95, 95, 95, 104, 104, 104, 113, 113, 113, 140 }, Enumerable.Range(1, 10).Select(f => maxHp[f]));
        Assert.Equal("Sma Sma Sma Mid Mid Mid Big Big Big Bos", string.Join(" ", Enumerable.Range(1, 10).Select(f => kind[f])));
        Assert.True(Shown("bossTimer"));
        // Kills pay 20, 30 and 50 coins for the three groups and 100 for the boss: 60 + 90 + 150 +
        // 100 = 400, and none of these ten kills gives a key.
        Assert.Equal(3 * 20 + 3 * 30 + 3 * 50 + 100, MyStatusSC.myCoin);
        Assert.Equal(0, MyStatusSC.myKey);
    }

    [Fact]
    public void EveryTwentyThirdKillDropsAKey()
    {
        // A saved key count of 1 makes the very first kill drop a key.
        BeginInMain(Strong, ("DropKeyCountString", 1));
        Do("MainSceneSC.loadplayscene");
        WaitFor(() => MyStatusSC.myKey == 1, 20);
        // The refilled count is saved with the key, so leaving now drops no early key next time.
        Assert.Equal(23, PlayerPrefs.GetInt("DropKeyCountString"));
        // The floor-2 kill then lowers the refilled count from 23 to 22 without giving a second
        // key.
        WaitFor(() => GamePlaySC.currentFloor == 3, 20);

        Assert.Equal(1, MyStatusSC.myKey);
        Assert.Equal(22, GamePlaySC.dropKeyCount);
    }

    [Fact]
    public void ExperienceNeededGrowsWithTheLevelCubedAndDropsAsTheHeroOutgrowsTheMonster()
    {
        BeginInMain(("MyLevelString", 5));
        Do("MainSceneSC.loadplayscene", "wait 1.2");
        // Floor 1 of field 1 has 55 hp against power 7: 21 - 21 / (55 / 7).
        Assert.Equal("18 / 625", Label("expTxt"));

        // Second start with strong stats: the hero now far outweighs the floor-1 monster, so 1.2
        // seconds of hits earn no experience.
        BeginInMain(Strong);
        Do("MainSceneSC.loadplayscene", "wait 1.2");
        Assert.Equal(0f, Play.currentExp);
    }

    [Fact]
    public void ClearingTheBossRaisesTheFieldLevelAndGivesASkillPoint()
    {
        // Field 10 cleared with strong stats brings up the clear popup and quit button within 0.2
        // seconds.
        BeginInMain(Strong, ("FieldLevelString", 10));
        ClearField();
        Wait(0.2f);
        Assert.True(Shown("clearPopup") && Shown("quitButton"));
        // The clear runs once: a popup put away afterwards stays away.
        Object("clearPopup").SetActive(false);
        Wait(0.1f);
        Assert.False(Shown("clearPopup"));

        // The field returns to the main scene by itself, about three seconds after the clear.
        WaitFor(() => Player.sceneName == "MainScene", 3.1f);
        Wait(0.1f);
        Assert.Equal("11", Label("fieldLevelTxt"));
        Assert.Equal("1", Label("mainSkillPointTxt"));
        // Field level 11 unlocks skill 2, whose notice cancels the auto-start.
        Assert.True(Shown("getS2Popup"));
        Assert.False(Shown("skill2Cover") || Shown("autoStartButton"));
    }

    [Fact]
    public void SkillsUnlockAtFieldLevelsElevenTwentyOneThirtyOne()
    {
        // Clearing field 30 reaches 31 and unlocks skills 2, 3 and 4.
        BeginInMain(Strong, ("FieldLevelString", 30));
        ClearField();
        WaitFor(() => Player.sceneName == "MainScene", 4);
        Wait(0.1f);
        Assert.Equal((1, 1, 1), (MyStatusSC.skill2Index, MyStatusSC.skill3Index, MyStatusSC.skill4Index));

        // Clearing field 29 reaches only 30, so skill 4 stays locked.
        BeginInMain(Strong, ("FieldLevelString", 29));
        ClearField();
        WaitFor(() => Player.sceneName == "MainScene", 4);
        Assert.Equal((1, 1, 0), (MyStatusSC.skill2Index, MyStatusSC.skill3Index, MyStatusSC.skill4Index));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheField()
    {
        // Strength 440 on field 40 reaches the boss floor but runs out of time within 400 seconds.
        BeginInMain(NoticesSeen.Append(("MySTRString", 440)).Append(("FieldLevelString", 40)).ToArray());
        Do("MainSceneSC.loadplayscene");
        WaitFor(() => Shown("failPopup"), 400);
        Assert.Equal(10, GamePlaySC.currentFloor);
        Assert.False(Shown("quitButton"));

        // The quit button comes about two seconds after the fail popup.
        Wait(2.1f);
        Assert.True(Shown("quitButton"));
        WaitFor(() => Player.sceneName == "MainScene", 3.1f);
        Wait(0.1f);
        // Failing leaves the field level at 40, and with no notice pending the auto-start button
        // stays, unlike after a clear that unlocks a skill.
        Assert.Equal("40", Label("fieldLevelTxt"));
        Assert.True(Shown("autoStartButton"));
    }

    [Fact]
    public void SkillsDamageTheMonsterThenWaitOutTheirCooldowns()
    {
        // Cooldowns are already waited out, so skill 1 fires at once.
        BeginInMain(SkillsReady.Append(("FieldLevelString", 5)).ToArray());
        Do("MainSceneSC.loadplayscene", "wait 0.5");
        float hp = Play.monsterhp;
        float exp = Play.currentExp;

        Do("GamePlaySC.useSkill1", "wait 0.4");
        // The loss can be more than skill01Power because hero attacks may also land during the 0.4
        // seconds.
        Assert.True(Play.skill01Power > 0 && hp - Play.monsterhp >= Play.skill01Power);
        // The first hit gives its own share of experience.
        Assert.Equal(exp + Play.dropExp * (Play.skill01Power / Play.heroPower), Play.currentExp, 2);
        Do("wait 0.2");
        float fever = Play.feverPoint;
        // A second use 0.6 seconds later falls inside the cooldown: it adds no fever and the cover
        // stays up.
        Do("GamePlaySC.useSkill1");
        Assert.Equal(fever, Play.feverPoint);
        Assert.True(Shown("s1Cover"));

        float counted = TimeManager.skill01RemainTime;
        Do("GamePlaySC.addSkill01Time");
        // The remain time counts up toward the cooldown, which is why 5000 means ready;
        // addSkill01Time adds 0.1, and the upper bound allows one more frame of counting, with
        // 1.01 as float slack.
        Assert.InRange(TimeManager.skill01RemainTime - counted, 0.1f, 0.1f + Program.Frame * 1.01f);
        Do("wait 3");
        // Three seconds later the cooldown is over and the cover is gone.
        Assert.False(Shown("s1Cover"));
    }

    [Fact]
    public void SkillFourPowersUpForThirtySecondsAndAnAdMakesItReadyAgain()
    {
        BeginInMain(SkillsReady.Append(("FieldLevelString", 40)).Append(("MyLevelString", 10)).Append(("GetArcherPopupIndexString", 1)).ToArray());
        Do("MainSceneSC.loadplayscene", "wait 0.5", "GamePlaySC.useSkill4", "wait 2.5");

        // At level 10 the base power is 10 + 1 + 1 = 12, and skill 4 multiplies it by five to 60;
        // the archer's 2 becomes 10.
        Assert.Equal((MyStatusSC.myLevel + 1 + 1) * 5, MyStatusSC.myPower);
        Assert.Equal(2 * 5, MyStatusSC.archerPower);
        Assert.True(Shown("tapButton"));

        Do("wait 30");
        // After 30 seconds both powers are back to 12 and 2, and the tap button is gone.
        Assert.Equal(MyStatusSC.myLevel + 1 + 1, MyStatusSC.myPower);
        Assert.Equal(2, MyStatusSC.archerPower);
        Assert.False(Shown("tapButton"));
        // isSkill04 stays true after the boost ends, so the skill stays spent until the ad resets
        // it.
        Assert.True(Play.isSkill04);

        Do("GamePlaySC.showAdPopup", "GamePlaySC.okFieldAd", "wait 0.1");
        Assert.False(Play.isSkill04);
        // okFieldAd also sets the time scale back to 1 after showAdPopup paused it.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SkillsGiveTenTwentyAndThirtyFeverPointsOnTheFieldAndInTheTower()
    {
        // The same checks run on the field and in the tower, each run seeded with one key as every
        // tower test is.
        foreach (string scene in new[] { "loadplayscene", "loadTowerScene" })
        {
            BeginInMain(SkillsReady.Append(("FieldLevelString", 40)).Append(("MyKeyString", 1)).ToArray());
            Do("MainSceneSC." + scene, "wait 0.1");
            MonoBehaviour fight = scene == "loadplayscene" ? Play : TowerPlaySC.GetInstance();
            var fever = new List<float>();
            foreach (string skill in new[] { "useSkill1", "useSkill2", "useSkill3" })
            {
                // Reflection reads feverPoint by name because both scene classes are held here
                // only as MonoBehaviour.
                float before = (float)fight.GetType().GetField("feverPoint").GetValue(fight);
                Do(fight.GetType().Name + "." + skill);
                // The reading is taken straight after the call and before the wait, so only the
                // skill's own grant is measured.
                fever.Add((float)fight.GetType().GetField("feverPoint").GetValue(fight) - before);
                Do("wait 2.2");
            }
            Assert.Equal(new[] { 10f, 20f, 30f }, fever);
        }
    }

    [Fact]
    public void HundredFeverPointsStartATenSecondFever()
    {
        // At 99 points one hero attack in the first 1.1 seconds tips fever to 100, which starts
        // fever and empties the points.
        BeginInMain(("FeverPointString", 99f));
        Do("MainSceneSC.loadplayscene", "wait 1.1");

        Assert.True(Play.isFever && Shown("tapButton") && Shown("FeverThumb"));
        Assert.Equal(0f, Play.feverPoint);
        // Ten seconds later fever has ended and the tap button is hidden.
        Do("wait 10");
        Assert.False(Play.isFever || Shown("tapButton"));
    }

    [Fact]
    public void BonusMonstersPayWhenTappedAndLeaveAfterTwentySeconds()
    {
        // Both bonus timers start at 0.5, so both monsters are showing within the first second.
        BeginInMain(("MoneyMonTimeString", 0.5f), ("KeyMonTimeString", 0.5f), ("FieldLevelString", 40));
        Do("MainSceneSC.loadplayscene", "wait 1");
        Assert.True(Shown("MoneyMonster") && Shown("KeyMonster"));

        Do("tap MoneyMonSC");
        Assert.Equal(50, MyStatusSC.myCoin);
        Assert.False(Shown("MoneyMonster"));

        // The untapped key monster leaves after 20 seconds, and the money monster comes back
        // within 40 more.
        Do("wait 20");
        Assert.False(Shown("KeyMonster"));
        Do("wait 40");
        Assert.True(Shown("MoneyMonster"));
        Do("tap MoneyMonSC");

        // Fresh start with only the key timer low: tapping the key monster gives one key and 100
        // coins.
        BeginInMain(("KeyMonTimeString", 0.5f), ("FieldLevelString", 40));
        Do("MainSceneSC.loadplayscene", "wait 1", "tap KeyMonSC");
        Assert.Equal((1, 100), (MyStatusSC.myKey, MyStatusSC.myCoin));
    }

    [Fact]
    public void BackSavesAndLeavesTheFieldAfterClosingAnAdPopup()
    {
        BeginInMain(("FieldLevelString", 40));
        // Opening the ad popup pauses the game by setting the time scale to 0.
        Do("MainSceneSC.loadplayscene", "wait 1.2", "GamePlaySC.showAdPopup");
        Assert.Equal(0f, Time.timeScale);

        // The first back only closes the popup and stays on the field.
        Do("back");
        Assert.False(Shown("adPopup"));
        Assert.Equal("PlayScene", Player.sceneName);

        // The second back leaves the field, with experience already saved.
        Do("back", "wait 0.1");
        Assert.Equal("MainScene", Player.sceneName);
        Assert.True(PlayerPrefs.GetFloat("CurrentEXPString") > 0);
    }
}

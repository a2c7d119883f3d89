using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh through the start (example/), from TitleScene, with a save file
// holding only what the test gives it, and plays it with the start's own commands.
public abstract class GameTest : IDisposable
{
    readonly string save = Path.GetTempFileName();

    // What a new process starts with: the game keeps these across scenes, not in its save.
    static void FreshProcess()
    {
        AutoStartSC.autoStart = false;
        MainSceneSC.isShowArcher = MainSceneSC.isShowSorcer = MainSceneSC.isShowBarbar = MainSceneSC.isShowTumnus = false;
        TimeManager.coolTimeFinish01 = TimeManager.coolTimeFinish02 = TimeManager.coolTimeFinish03 = TimeManager.coolTimeFinish04 = false;
        MyStatusSC.isPowerUp = false;
        StandInStore.paysForTests = false;
        Advertisement.readyForTests = true;
    }

    public void Dispose()
    {
        Player.Reset(null);
        File.Delete(save);
    }

    // Starts the game from the title with these saved ints (or floats); then into MainScene.
    protected void Begin(params (string key, object value)[] saved)
    {
        FreshProcess();
        File.Delete(save);
        Player.Reset(save);
        foreach (var (key, value) in saved)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetFloat(key, (float)value);
        }
        Program.Start(save);
    }

    protected void BeginInMain(params (string key, object value)[] saved)
    {
        Begin(saved);
        Do("TitleSC.loadMainScene");
    }

    // Starts again with the same save file, as a second run of the program would.
    protected void Restart() => Program.Start(save);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static void Wait(float seconds) => Do("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    // Plays frames until the condition holds, failing after the given game time.
    protected static void WaitFor(Func<bool> condition, float seconds)
    {
        for (int frames = (int)(seconds * 30); !condition(); frames--)
        {
            Assert.True(frames > 0, "timed out");
            Player.Step(Program.Frame);
        }
    }

    protected static GameObject Object(string name) => Player.SceneObjects().FirstOrDefault(go => go.name == name);
    protected static bool Shown(string name) => Player.SceneObjects().Any(go => go.name == name && go.activeInHierarchy);
    protected static string Label(string name) => Object(name).GetComponent<UILabel>().text;
    protected static PlayGamesPlatform Service => (PlayGamesPlatform)Social.Active;
    protected static SoundManager Sound => SoundManager.GetInstance();

    protected static string Logged(Action action)
    {
        TextWriter before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return log.ToString();
    }

    // A hero strong enough to kill each field monster with one hit clears the field.
    protected static readonly (string, object) Strong = ("MySTRString", 3000);

    // The unlock notices of all four companions already seen.
    protected static readonly (string, object)[] NoticesSeen =
    {
        ("GetArcherPopupIndexString", 1), ("GetSorceressPopupIndexString", 1), ("GetBarbarianPopupIndexString", 1), ("GetTumnusPopupIndexString", 1),
    };

    protected static void ClearField()
    {
        Do("MainSceneSC.loadplayscene");
        WaitFor(() => GamePlaySC.isFieldClear, 90);
    }
}

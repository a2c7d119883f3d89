// The start: does the engine's part for the game's scripts. It builds the scenes, loads TitleScene
// and runs the commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// One frame of simulated time, a thirtieth of a second; every command moves the game on by
    /// whole frames of this length.
    /// </summary>
    public const float Frame = 1f / 30f;

    public static int Main(string[] args)
    {
        // Only the first argument counts, as the save file; with none, null is passed and the
        // prefs stay in memory.
        Start(args.Length > 0 ? args[0] : null);
        string line;
        // Ends at the end of input or once the game calls Application.Quit, which sets
        // Player.quit; a failing command prints its error and the next line is read.
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Press calls the game's method by reflection, which wraps whatever it throws; the
                // inner exception carries the game's own error.
                Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("error: " + cause.GetType().Name + ": " + cause.Message);
            }
        }
        return 0;
    }

    // The save file keeps PlayerPrefs, so a second start with it continues the game.
    public static void Start(string saveFile)
    {
        Player.Reset(saveFile);
        Scenes.Register();
        // Set before the first frame, because the scene is built and its scripts run only inside
        // the Step below.
        Application.platform = RuntimePlatform.Android;
        SceneManager.LoadScene("TitleScene");
        Player.Step(Frame);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are comments and take no frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "back":
                Player.Back(Frame);
                break;
            case "wait":
                // Seconds become whole frames by rounding: wait 1.5 gives 45 frames, while wait
                // 0.01 gives round(0.3) = 0 frames; the loop stops early if the game quits.
                for (int n = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 30); n > 0 && !Player.quit; n--) Player.Step(Frame);
                break;
            case "show":
                Show();
                break;
            case "tap":
                // OnMouseUp goes to every component of the object that holds the first active
                // instance of the class.
                Player.Tap(Holder(words[1]).gameObject, Frame);
                break;
            default:
                Press(words[0]);
                break;
        }
    }

    // A button: calls the public method on the object holding that component, then one frame.
    static void Press(string command)
    {
        int dot = command.IndexOf('.');
        // A command must read Class.method; the text after the first dot must name a public
        // instance method with no parameters.
        if (dot < 0) throw new ArgumentException("unknown command " + command);
        Component holder = Holder(command.Substring(0, dot));
        MethodInfo method = holder.GetType().GetMethod(command.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
        if (method == null) throw new ArgumentException("unknown method " + command);
        method.Invoke(holder, null);
        Player.Step(Frame);
    }

    static Component Holder(string className)
    {
        // The name must be the full name of a Component type in the assembly that holds the game's
        // scripts.
        Type type = typeof(MainSceneSC).Assembly.GetType(className);
        if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("unknown class " + className);
        Component holder = (Component)UnityEngine.Object.FindObjectOfType(type);
        if (holder == null) throw new ArgumentException("no active " + className + " in the scene");
        return holder;
    }

    public static void Show()
    {
        // Only objects active in the hierarchy; SceneObjects leaves out the objects kept across
        // scene loads.
        var shown = Player.SceneObjects().Where(go => go.activeInHierarchy).ToList();
        Console.WriteLine("scene: " + Player.sceneName);
        foreach (GameObject go in shown.Where(go => go.GetComponent<UILabel>() != null))
        {
            Console.WriteLine("  " + go.name + ": " + go.GetComponent<UILabel>().text);
        }
        Console.WriteLine("  objects: " + string.Join(", ", shown.Where(go => go.GetComponent<UILabel>() == null).Select(go => go.name)));
    }
}

using UnityEngine;

/// <summary>
/// Carries the auto-start request from a finished field back to MainScene, which then counts down
/// and opens the field again.
/// </summary>
public class AutoStartSC : Singleton<AutoStartSC>
{
    public static bool autoStart;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void autoStartOn()
    {
        autoStart = true;
    }

    public void autoStartOff()
    {
        autoStart = false;
    }
}

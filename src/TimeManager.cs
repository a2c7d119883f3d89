/*
 * Tracks four skill timers that count up by frame time once started, flags each skill whose count
 * reaches its cooldown from MyStatusSC, and keeps the counts in PlayerPrefs across sessions. A
 * caller starts a timer with its checkS method, polls the static coolTimeFinish flag, and calls
 * the matching resetRemain to stop the timer, clear the flag and save the count.
 */
using UnityEngine;

public class TimeManager : Singleton<TimeManager>
{
    public static float skill01RemainTime, skill02RemainTime, skill03RemainTime, skill04RemainTime;
    public bool checkS01, checkS02, checkS03, checkS04;

    public static bool coolTimeFinish01 = false, coolTimeFinish02 = false, coolTimeFinish03 = false, coolTimeFinish04 = false;

    /// <summary>
    /// Public instance copies of the static counters, refreshed at the end of each Update; Unity
    /// serializes these and shows them in the Inspector, where statics do not appear.
    /// </summary>
    public float s01RT, s02RT, s03RT, s04RT;

    void Start ()
    {
        DontDestroyOnLoad(gameObject);

        // A missing key starts the counter at 0; an existing one is read back, so a timer resumes
        // from the count saved by the last reset or saveAllRemainTime call.
        if (PlayerPrefs.HasKey("Skill01RemainTimeString"))
        {
            skill01RemainTime = PlayerPrefs.GetFloat("Skill01RemainTimeString", skill01RemainTime);
        }
        else
        {
            skill01RemainTime = 0;
        }

        if (PlayerPrefs.HasKey("Skill02RemainTimeString"))
        {
            skill02RemainTime = PlayerPrefs.GetFloat("Skill02RemainTimeString", skill02RemainTime);
        }
        else
        {
            skill02RemainTime = 0;
        }

        if (PlayerPrefs.HasKey("Skill03RemainTimeString"))
        {
            skill03RemainTime = PlayerPrefs.GetFloat("Skill03RemainTimeString", skill03RemainTime);
        }
        else
        {
            skill03RemainTime = 0;
        }

        if (PlayerPrefs.HasKey("Skill04RemainTimeString"))
        {
            skill04RemainTime = PlayerPrefs.GetFloat("Skill04RemainTimeString", skill04RemainTime);
        }
        else
        {
            skill04RemainTime = 0;
        }
        
    }

    // Update is called once per frame

    void Update()
    {
        if (checkS01)
        {
            // The counter grows and is never zeroed in this class. For example, with coolTime1 at
            // 5 and the count at 4.99, a frame of 0.02 seconds gives 5.01 and sets the flag, and
            // counting continues past 5 until resetRemain01.
            skill01RemainTime += Time.deltaTime;
            if (skill01RemainTime >= MyStatusSC.coolTime1)
            {
                // Once set, the flag stays true even if coolTime1 later rises above the count,
                // until resetRemain01 clears it.
                coolTimeFinish01 = true;
            }
        }
        if (checkS02)
        {
            skill02RemainTime += Time.deltaTime;
            if (skill02RemainTime >= MyStatusSC.coolTime2)
            {
                coolTimeFinish02 = true;
            }
        }
        if (checkS03)
        {
            skill03RemainTime += Time.deltaTime;
            if (skill03RemainTime >= MyStatusSC.coolTime3)
            {
                coolTimeFinish03 = true;
            }
        }
        if (checkS04)
        {
            skill04RemainTime += Time.deltaTime;
            if (skill04RemainTime >= MyStatusSC.coolTime4)
            {
                coolTimeFinish04 = true;
            }
        }

        s01RT = skill01RemainTime;
        s02RT = skill02RemainTime;
        s03RT = skill03RemainTime;
        s04RT = skill04RemainTime;

    }

    public void checkS01RemainTime()
    {
        checkS01 = true;
    }

    public void checkS02RemainTime()
    {
        checkS02 = true;
    }

    public void checkS03RemainTime()
    {
        checkS03 = true;
    }

    public void checkS04RemainTime()
    {
        checkS04 = true;
    }

    public void resetRemain01()
    {
        checkS01 = false;
        coolTimeFinish01 = false;
        // Saves the count as it stands, not zero, so the next Start reloads this value.
        saveS01RemainTime();

    }

    public void resetRemain02()
    {
        checkS02 = false;
        coolTimeFinish02 = false;
        saveS02RemainTime();
    }

    public void resetRemain03()
    {
        checkS03 = false;
        coolTimeFinish03 = false;
        saveS03RemainTime();
    }

    public void resetRemain04()
    {
        checkS04 = false;
        coolTimeFinish04 = false;
        saveS04RemainTime();
    }

    public void saveS01RemainTime()
    {
        PlayerPrefs.SetFloat("Skill01RemainTimeString", skill01RemainTime);
    }

    public void saveS02RemainTime()
    {
        PlayerPrefs.SetFloat("Skill02RemainTimeString", skill02RemainTime);
    }

    public void saveS03RemainTime()
    {
        PlayerPrefs.SetFloat("Skill03RemainTimeString", skill03RemainTime);
    }

    public void saveS04RemainTime()
    {
        PlayerPrefs.SetFloat("Skill04RemainTimeString", skill04RemainTime);
    }

    public void saveAllRemainTime()
    {
        saveS01RemainTime();
        saveS02RemainTime();
        saveS03RemainTime();
        saveS04RemainTime();
    }

    public void deleteData()
    {
        // Clears every PlayerPrefs key, not only the four timer keys, and leaves the in-memory
        // counters unchanged.
        PlayerPrefs.DeleteAll();
    }
}

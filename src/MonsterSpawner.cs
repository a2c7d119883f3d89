/*
 * Spawns the single monster the player fights and replaces it after each kill. Start places a
 * small monster, and each spawn stores the instance in monsters and clears startspawn. deleteMon
 * destroys that instance, sets startspawn and saves the remaining time. Update then waits 0.5 s,
 * picks a tier from the current floor, spawns it and calls addFloor and gameSetting. Small, middle
 * and big picks avoid the two indexes last used in their tier. Once the floor reaches 10, the next
 * deletion ends the field with missionSucceed instead.
 */
using UnityEngine;
using DG.Tweening;

public class MonsterSpawner : Singleton<MonsterSpawner>
{
    public GameObject[] smallMons;
    public GameObject[] middleMons;
    public GameObject[] bigMons;
    public GameObject[] bossMons;
    /// <summary>
    /// Only the latest spawned instance is kept; deleteMon destroys whatever this points to.
    /// </summary>
    public GameObject monsters;
    public GameObject spawnerPosition;

    public int floorNumber;
    private int newSmallRandomMon;
    /// <summary>
    /// History of the last two small picks. Both start at 0, so the very first pick can never be
    /// index 0.
    /// </summary>
    private int lastSmallRandomMon;
    private int lastlastSmallRandomMon;

    private int newMiddleRandomMon;
    private int lastMiddleRandomMon;
    private int lastlastMiddleRandomMon;

    private int newBigRandomMon;
    private int lastBigRandomMon;
    private int lastlastBigRandomMon;

    private int newBossRandomMon;
    /// <summary>
    /// Set only by deleteMon and cleared by each instantiate method, so Update spawns at most one
    /// monster per deletion.
    /// </summary>
    private bool startspawn = false;
    /// <summary>
    /// Countdown in seconds that Update runs only while startspawn is set; it is reset to 0.5 each
    /// time it fires.
    /// </summary>
    private float respawntime = 0.5f;

    public MonsterSpawner()
    {
    }

    public void selectSmallMons()
    {
        // Random.Range with int bounds excludes the upper bound, so this is a valid index into
        // smallMons. A pick matching either remembered index is redrawn by calling this method
        // again. With five prefabs and history 2 and 4, only 0, 1 or 3 go on to spawn.
        newSmallRandomMon = UnityEngine.Random.Range(0, smallMons.Length);

        if (newSmallRandomMon == lastSmallRandomMon || newSmallRandomMon == lastlastSmallRandomMon)
        {
            selectSmallMons();
        }
        else
        {
            instantiateSmallMons();
        }
    }

    public void selectMiddleMons()
    {
        // Same redraw rule as selectSmallMons, using the middle tier's own history.
        newMiddleRandomMon = UnityEngine.Random.Range(0, middleMons.Length);

        if (newMiddleRandomMon == lastMiddleRandomMon || newMiddleRandomMon == lastlastMiddleRandomMon)
        {
            selectMiddleMons();
        }
        else
        {
            instantiateMiddleMons();
        }
    }

    public void selectBigMons()
    {
        // Same redraw rule, using the big tier's own history.
        newBigRandomMon = UnityEngine.Random.Range(0, bigMons.Length);

        if (newBigRandomMon == lastBigRandomMon || newBigRandomMon == lastlastBigRandomMon)
        {
            selectBigMons();
        }
        else
        {
            instantiateBigMons();
        }
    }

    public void selectBossMons ()
    {
        // Boss picks keep no history, so the same boss can appear twice in a row.
        newBossRandomMon = UnityEngine.Random.Range(0, bossMons.Length);

        instantiateBossMons();

    }

    public void instantiateSmallMons()
    {
        monsters = Instantiate(smallMons[newSmallRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);
        // History shifts after spawning, so the next selectSmallMons excludes this index and the
        // one before it.
        lastlastSmallRandomMon = lastSmallRandomMon;
        lastSmallRandomMon = newSmallRandomMon;
        startspawn = false;

        var monSpawnEffect = Instantiate(Resources.Load("Effect_MonSpawn"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(monSpawnEffect, 1.5f);
        SoundManager.GetInstance().MakeMonSpawnSound();
    }

    public void instantiateMiddleMons()
    {
        monsters = Instantiate(middleMons[newMiddleRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);
        lastlastMiddleRandomMon = lastMiddleRandomMon;
        lastMiddleRandomMon = newMiddleRandomMon;
        startspawn = false;

        var monSpawnEffect = Instantiate(Resources.Load("Effect_MonSpawn"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(monSpawnEffect, 1.5f);
        SoundManager.GetInstance().MakeMonSpawnSound();
    }

    public void instantiateBigMons()
    {
        monsters = Instantiate(bigMons[newBigRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);
        lastlastBigRandomMon = lastBigRandomMon;
        lastBigRandomMon = newBigRandomMon;
        startspawn = false;

        var monSpawnEffect = Instantiate(Resources.Load("Effect_MonSpawn"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(monSpawnEffect, 1.5f);
        SoundManager.GetInstance().MakeMonSpawnSound();
    }

    public void instantiateBossMons()
    {
        monsters = Instantiate(bossMons[newBossRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);
        startspawn = false;

        var monSpawnEffect = Instantiate(Resources.Load("Effect_MonSpawn"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(monSpawnEffect, 1.5f);
        SoundManager.GetInstance().MakeMonSpawnSound();
    }

    public void deleteMon ()
    {
        // Setting startspawn hands control to Update, which spawns the replacement after its 0.5 s
        // countdown. The remaining time is saved on every kill.
        Destroy(monsters);
        startspawn = true;
        TimeManager.GetInstance().saveAllRemainTime();
    }

    public void loadMainScene()
    {
        // Remaining time is saved before the scene changes.
        TimeManager.GetInstance().saveAllRemainTime();
        GamePlaySC.GetInstance().loadMainScene();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The first monster always comes from the small tier, whatever the floor.
        selectSmallMons();
    }

    // Update is called once per frame
    void Update()
    {
        // Read from GamePlaySC every frame so the tier follows the floor even when it changes
        // elsewhere.
        floorNumber = GamePlaySC.currentFloor;

        if (startspawn)
        {
            // Floors below 10 respawn. At 10 or above, the deletion after the last fight clears
            // the field instead.
            if (floorNumber < 10)
            {
                respawntime -= Time.deltaTime;
                if (respawntime <= 0)
                {
                    respawntime = 0.5f;

                    // Tier follows the floor read before addFloor: 1–2 small, 3–5 middle, 6–8 big,
                    // 9 boss. After a kill on floor 5, a middle monster spawns and then addFloor
                    // and gameSetting run. A floor below 1 matches no branch, so nothing spawns
                    // and startspawn stays set.
                    if (floorNumber == 1 || floorNumber == 2)
                    {
                        selectSmallMons();
                        GamePlaySC.GetInstance().addFloor();
                        GamePlaySC.GetInstance().gameSetting();
                    }
                    if (floorNumber == 3 || floorNumber == 4 || floorNumber == 5)
                    {
                        selectMiddleMons();
                        GamePlaySC.GetInstance().addFloor();
                        GamePlaySC.GetInstance().gameSetting();
                    }                        
                    if (floorNumber == 6 || floorNumber == 7 || floorNumber == 8)
                    {
                        selectBigMons();
                        GamePlaySC.GetInstance().addFloor();
                        GamePlaySC.GetInstance().gameSetting();
                    }
                    if (floorNumber == 9)
                    {
                        selectBossMons();
                        GamePlaySC.GetInstance().addFloor();
                        GamePlaySC.GetInstance().gameSetting();
                    }
                }
            }

            else
            {
                // startspawn is cleared so missionSucceed runs once.
                startspawn = false;
                GamePlaySC.isFieldClear = true;
                GamePlaySC.GetInstance().missionSucceed();
            }
        }
        
    }
}

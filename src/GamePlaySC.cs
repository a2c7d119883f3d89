/*
 * Runs one field of the battle scene, where a single monster is worn down by a timed hero attack,
 * companion attacks, four cooldown skills and fever or power-up tapping while experience, coins
 * and keys build up. Start reads saved progress from PlayerPrefs and MyStatusSC, unlocks bought
 * skills and companions, and sizes the monster through gameSetting. Update then drives everything
 * from Time.deltaTime countdowns: it refreshes labels and bars, fires attacks whose damage lands
 * in DOTween completion callbacks, and handles death, level-up, the floor-10 boss timer, fever,
 * bonus monsters and skill cooldowns polled from TimeManager. Flags such as monLive, isTotalSkill,
 * isFever and isPowerUp are shared by these paths and decide which actions may start.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Derives from Singleton&lt;GamePlaySC&gt;, the same base whose GetInstance() this class uses to
/// reach MyStatusSC, TimeManager, SoundManager and the other scripts it drives.
/// </summary>
public class GamePlaySC : Singleton<GamePlaySC>
{
    /// <summary>
    /// Starts as an empty delegate so it is never null; RandomAttack assigns one entry of
    /// attackActions to it and invokes it at once.
    /// </summary>
    private System.Action chosenAttack = delegate { };
    /// <summary>
    /// Filled in Start with attack01, attack02 and attack03, so Start must run before RandomAttack
    /// can index into it.
    /// </summary>
    private Action[] attackActions;
    private int rand;
    /// <summary>
    /// Index of the previous normal attack. It starts at 0, so the first attack RandomAttack fires
    /// is never attack01.
    /// </summary>
    private int lastrand;

    public GameObject[] allBackGrounds;
    public GameObject newBackGround;
    public int backgroundIndex;

    /// <summary>
    /// Current monster hit points; the attack timers, the death check and the boss timer in Update
    /// all compare it with 0, and monshpSetting refills it to monsterMaxhp.
    /// </summary>
    public float monsterhp;
    public float monsterMaxhp;
    public float heroPower;

    public float archerPower;
    public float soceressPower;
    public float barbarianPower;
    public float tumnusPower;

    public float skill01Power;
    public float skill02Power;
    public float skill03Power;
    public float skill04Power;

    public float s01Time;
    public float s02Time;
    public float s03Time;
    public float s04Time;
    public int heroLevel;

    public int heroStr;
    public int heroInt;

    /// <summary>
    /// Rises by one per normal attack and by 10, 20 or 30 per use of skill 1, 2 or 3, but only
    /// outside fever and power-up; at 100 Update starts fever and sets it back to 0. Saved under
    /// FeverPointString.
    /// </summary>
    public float feverPoint;

    /// <summary>
    /// Static, so it can be read without an instance; Start sets it to 1 and addFloor never takes
    /// it past 10.
    /// </summary>
    public static int currentFloor;
    public static int dropKeyCount;

    /// <summary>
    /// Each attack timer below counts down in Update and is reset there to the value it starts with
    /// here, giving fixed periods: hero 1 s, archer 1.8 s, sorceress 3.6 s, barbarian 5.4 s and
    /// Tumnus 2.7 s.
    /// </summary>
    public float attackTime = 1f;
    /// <summary>
    /// Ticks only while isAttack is set during fever or power-up; every 0.1 s it clears isAttack
    /// through normalAttackOff.
    /// </summary>
    public float tapAttackTime = 0.1f;
    public float archerAttackTime = 1.8f;
    public float soceressAttackTime = 3.6f;
    public float barbarianAttackTime = 5.4f;
    public float tumnusAttackTime = 2.7f;

    /// <summary>
    /// How long each skill keeps its cover shown before its play time counts as over; Update puts
    /// each back to these same values once that happens.
    /// </summary>
    public float s01PlayTime = 0.3f; //0.3s
    public float s02PlayTime = 0.35f; //0.35s
    public float s03PlayTime = 2.1f; //2.1s 0.1 * 9 + 1.2
    public float s04PlayTime = 30f; //30s

    /// <summary>
    /// Seconds left before the money monster appears; it counts down only while none is alive and
    /// is saved on scene exit, so the wait carries over between visits.
    /// </summary>
    private float moneyMonTime;
    /// <summary>
    /// Counts up while the money monster is alive; at 20 s the monster is removed unclaimed.
    /// </summary>
    private float deleteMoneyMonTime;
    private bool moneyMonLive;
    /// <summary>
    /// Same pair as the money monster timers, with a 330 s wait before the key monster appears.
    /// </summary>
    private float keyMonTime;
    private float deleteKeyMonTime;
    private bool keyMonLive;

    /// <summary>
    /// Counts down only after bossTimerOn sets isTimer on floor 10; the boss bar divides it by 30,
    /// matching this starting value, so 15 s left shows a half bar.
    /// </summary>
    public float bossTimeLimit = 30f;
    /// <summary>
    /// Fever lasts this many seconds; Update divides it by 10 for the bar and puts it back to 10
    /// when fever ends.
    /// </summary>
    public float feverTimeLimit = 10f;

    /// <summary>
    /// Experience from one hero hit, set by checkDropExp; companion hits earn a tenth of it and
    /// skills a share scaled by skill power over hero power.
    /// </summary>
    public float dropExp;
    public float currentExp;
    /// <summary>
    /// Experience needed for the next level, set by checkNeedExp from the hero level.
    /// </summary>
    public float needExp;

    public float archerExp;
    public float soceressExp;
    public float barbarianExp;
    public float tumnusExp;

    public float skill01Exp;
    public float skill02Exp;
    public float skill03Exp;
    public float skill04Exp;

    /// <summary>
    /// Copied from MyStatusSC in Start; it sets both monster hit points and dropExp.
    /// </summary>
    public int fieldLevel;

    //Monster
    public GameObject fakeobj; //illusion Object

    //skill Cover
    public GameObject s1Cover;
    public GameObject s2Cover;
    public GameObject s3Cover;
    public GameObject s4Cover;
    public GameObject s4AdCover;

    //skill lock
    public GameObject s2Lock;
    public GameObject s3Lock;
    public GameObject s4Lock;

    //skill Button Collider
    public GameObject s2Button;
    public GameObject s3Button;
    public GameObject s4Button;

    //addSkillTime Effect
    public GameObject addSkillTimeEffect01;
    public GameObject addSkillTimeEffect02;
    public GameObject addSkillTimeEffect03;
    public GameObject addSkillTimeEffect04;

    //money Monster
    public GameObject MoneyMonster;
    public GameObject MoneyMonSpawnPosition;
    public GameObject KeyMonster;
    public GameObject KeyMonSpawnPosition;

    public GameObject archer;
    public GameObject sorceress;
    public GameObject barbarian;
    public GameObject tumnus;

    //NormalAttack Point
    public GameObject ArrowPoint;
    public GameObject magicPoint;
    public GameObject HammerPoint;
    public GameObject NotePoint;

    public GameObject bossTimer;
    public GameObject tapButton;
    public GameObject tapInfo;
    public GameObject FeverThumb;

    //NormalAttack Damage
    public GameObject NAdamage01;
    public GameObject NAdamage02;
    public GameObject NAdamage03;

    //FeverBar GameObject
    public GameObject feverBarObj;

    public GameObject clearPopup;
    public GameObject failPopup;
    public GameObject quitButton;
    public GameObject adPopup;
    public GameObject NoAdPopup;

    //LabelText
    public UILabel fieldLevelTxt;
    public UILabel floorTxt;
    public UILabel monhpTxt;
    public UILabel heroPowerTxt;
    public UILabel heroLevelTxt;
    public UILabel expTxt;


    public UILabel bossTimeTxt;

    public UILabel s01PowerTxt;
    public UILabel s02PowerTxt;
    public UILabel s03PowerTxt;
    public UILabel s04PowerTxt;

    public UILabel feverPointTxt;
    public UILabel myCoinTxt;
    public UILabel myKeyTxt;

    public UILabel naDamage01Txt;
    public UILabel naDamage02Txt;
    public UILabel naDamage03Txt;


    //ProgressBar
    public UIProgressBar monhpBar;
    public UIProgressBar myExpBar;
    public UIProgressBar bossTimerBar;
    public UIProgressBar feverBar;
    public UIProgressBar autoQuitBar;
    public UIProgressBar skill1TimeBar;
    public UIProgressBar skill2TimeBar;
    public UIProgressBar skill3TimeBar;
    public UIProgressBar skill4TimeBar;
    public UIProgressBar skill4PlayTimeBar;
    public GameObject s1TimeBar;
    public GameObject s2TimeBar;
    public GameObject s3TimeBar;
    public GameObject s4TimeBar;
    public GameObject s4PlayTimeBar;

    /// <summary>
    /// True from gameSetting until the monster's death is handled or the mission fails. Every
    /// attack and skill checks it before starting, and the per-tick busy flags are only cleared
    /// while it is true.
    /// </summary>
    private bool monLive = false;

    /// <summary>
    /// Busy flags: each attack method refuses to start while its own flag is set.
    /// </summary>
    public bool isAttack = false;
    public bool isArcherAttack = false;
    public bool isSoceressAttack = false;
    public bool isBarbarianAttack = false;
    public bool isTumnusAttack = false;

    /// <summary>
    /// Set by skills 1 to 3 while they play; it blocks every other skill and every hero and
    /// companion attack until Update sees that skill's play time end.
    /// </summary>
    public bool isTotalSkill = false;
    public bool isSkill01 = false;
    public bool isSkill01PlayTimeFinish = false;
    public bool isSkill02 = false;
    public bool isSkill02PlayTimeFinish = false;
    public bool isSkill03 = false;
    public bool isSkill03PlayTimeFinish = false;
    public bool isSkill04 = false;
    public bool isSkill04PlayTimeFinish = false;

    /// <summary>
    /// True while skill 4 runs, mirrored in MyStatusSC.isPowerUp; it stops fever points and
    /// switches normal hits to the stronger camera shake.
    /// </summary>
    public bool isPowerUp = false;
    public bool isFever = false;
    public bool isTimer = false;
    /// <summary>
    /// Static. When true, Update ends fever and every skill's play time at once, and loadMainScene
    /// grants a field level and a skill point.
    /// </summary>
    public static bool isFieldClear = false;

    /// <summary>
    /// Track which popup is open so the Android back key closes the right one.
    /// </summary>
    private bool isAdPopup = false;
    private bool isNoAdPopup = false;

    /// <summary>
    /// Chooses which cover skill 4 shows while active: the ad cover while false, the regular cover
    /// once watchAD has set it.
    /// </summary>
    public static bool spendS4 = false;

    /// <summary>
    /// Set by showQuitButton; Update then fills autoQuitBar over 3 s and loads the main scene, so
    /// 1.5 s in the bar shows half.
    /// </summary>
    private bool quitstart = false;
    private float autoQuitTime = 0;

    void Start()
    {
        // The hero and a background chosen at random are created each time the scene starts,
        // before any stats are read.
        Singleton<HeroSpawner>.GetInstance().instantiateStartHero();
        selectNewBackground();

        attackActions = new Action[]
        {
            attack01,
            attack02,
            attack03
        };

        fieldLevel = MyStatusSC.fieldLevel;

        // Each saved value is read only when its key exists, so the second argument of the Get
        // call never takes effect; without a key a fixed default is used instead.
        if (PlayerPrefs.HasKey("CurrentEXPString"))
        {
            currentExp = PlayerPrefs.GetFloat("CurrentEXPString", currentExp);
        } else
        {
            currentExp = 0;
        }

        if (PlayerPrefs.HasKey("DropKeyCountString"))
        {
            dropKeyCount = PlayerPrefs.GetInt("DropKeyCountString", dropKeyCount);
        }
        else
        {
            dropKeyCount = 23;
        }


        if (PlayerPrefs.HasKey("MoneyMonTimeString"))
        {
            moneyMonTime = PlayerPrefs.GetFloat("MoneyMonTimeString", moneyMonTime);
        } else
        {
            // Without saved timers the first money monster comes after 60 s and the first key
            // monster after 330 s, the same periods Update restarts them with.
            moneyMonTime = 60f;
        }

        if (PlayerPrefs.HasKey("KeyMonTimeString"))
        {
            keyMonTime = PlayerPrefs.GetFloat("KeyMonTimeString", keyMonTime);
        }
        else
        {
            keyMonTime = 330f;
        }
        

        if (PlayerPrefs.HasKey("FeverPointString"))
        {
            feverPoint = PlayerPrefs.GetFloat("FeverPointString", feverPoint);
        } else
        {
            feverPoint = 0;
        }

        // An index of 1 in MyStatusSC unlocks that skill button or shows that companion; any other
        // value leaves the button locked or the companion hidden.
        if (MyStatusSC.skill2Index == 1)
        {
            s2Button.SetActive(true);
            s2Lock.SetActive(false);
        }
        if (MyStatusSC.skill3Index == 1)
        {
            s3Button.SetActive(true);
            s3Lock.SetActive(false);
        }
        if (MyStatusSC.skill4Index == 1)
        {
            s4Button.SetActive(true);
            s4Lock.SetActive(false);
        }

        if (MyStatusSC.archerIndex == 1)
        {
            archer.SetActive(true);
        }
        if (MyStatusSC.sorceressIndex == 1)
        {
            sorceress.SetActive(true);
        }
        if (MyStatusSC.barbarianIndex == 1)
        {
            barbarian.SetActive(true);
        }
        if (MyStatusSC.tumnusIndex == 1)
        {
            tumnus.SetActive(true);
        }

        // Every visit starts on floor 1, so gameSetting uses the floor 1 to 3 hit point
        // multiplier.
        currentFloor = 1;

        // heroPower has to be set before gameSetting, because checkDropExp divides monsterMaxhp by
        // it.
        heroLevel = MyStatusSC.myLevel;
        heroPower = MyStatusSC.myPower;

        gameSetting();

        checkDropExp();

        // For a hero at level 5 this gives 125 + 500 = 625 experience to the next level.
        checkNeedExp();

        // Every skill starts flagged as used and finished, so Update copies its remaining time
        // from TimeManager each frame; a skill becomes usable only once TimeManager reports its
        // cooldown over and the matching cooldown-finish method clears both flags.
        isSkill01 = true;
        isSkill01PlayTimeFinish = true;
        isSkill02 = true;
        isSkill02PlayTimeFinish = true;
        isSkill03 = true;
        isSkill03PlayTimeFinish = true;
        isSkill04 = true;
        isSkill04PlayTimeFinish = true;

        isFieldClear = false;

        spendS4 = false;

        // The fever bar starts shown; useSkill4 hides it during power-up.
        feverBarObj.SetActive(true);
    }

    void Update()
    {

        // Labels are rewritten every frame from this class and from MyStatusSC statics, so a
        // change to those values needs no separate refresh.
        fieldLevelTxt.text = string.Empty + fieldLevel;

        floorTxt.text = string.Empty + currentFloor + "/ 10" ;
        monhpTxt.text = string.Empty + Mathf.Round(monsterhp);
        heroLevelTxt.text = string.Empty + heroLevel;
        heroPowerTxt.text = string.Empty + heroPower;
        expTxt.text = string.Empty + Mathf.Round(currentExp) + " / " + needExp;

        bossTimeTxt.text = string.Empty + Mathf.FloorToInt(bossTimeLimit);

        s01PowerTxt.text = string.Empty + MyStatusSC.skill1Power;
        s02PowerTxt.text = string.Empty + MyStatusSC.skill2Power;
        s03PowerTxt.text = string.Empty + MyStatusSC.skill3Power;
        s04PowerTxt.text = string.Empty + MyStatusSC.skill4Power;

        feverPointTxt.text = "FeverPoint " + feverPoint;
        myCoinTxt.text = string.Empty + MyStatusSC.myCoin;
        myKeyTxt.text = string.Empty + MyStatusSC.myKey;
        naDamage01Txt.text = string.Empty + MyStatusSC.myPower;
        naDamage02Txt.text = string.Empty + MyStatusSC.myPower;
        naDamage03Txt.text = string.Empty + MyStatusSC.myPower;

        // Attack timers run only while the monster has hit points left; companion timers also wait
        // until MainSceneSC reports that companion as shown.
        if (monsterhp > 0)
        {
            attackTime -= Time.deltaTime;

            if (MainSceneSC.isShowArcher)
            {
                archerAttackTime -= Time.deltaTime;
            }

            if (MainSceneSC.isShowSorcer)
            {
                soceressAttackTime -= Time.deltaTime;
            }

            if (MainSceneSC.isShowBarbar)
            {
                barbarianAttackTime -= Time.deltaTime;
            }

            if (MainSceneSC.isShowTumnus)
            {
                tumnusAttackTime -= Time.deltaTime;
            }
            
            // RandomAttack marks the hero busy, and the flag is cleared again in the same frame
            // while the monster lives, so the 1 s timer alone paces the attacks; once the monster
            // is dead the flag stays set and blocks further attacks.
            if (attackTime <= 0)
            {
                attackTime = 1f;
                RandomAttack();
                if (monLive)
                {
                    isAttack = false;
                }
            }

            // Companion attacks follow the same pattern: fire on the timer, then clear the busy
            // flag right away while the monster is alive.
            if(archerAttackTime <= 0)
            {
                archerAttackTime = 1.8f;
                ArcherAttack();
                if (monLive)
                {
                    isArcherAttack = false;
                }
            }
            
            if(soceressAttackTime <= 0)
            {
                soceressAttackTime = 3.6f;
                SoceressAttack();
                if (monLive)
                {
                    isSoceressAttack = false;
                }
            }
            
            if(barbarianAttackTime <= 0)
            {
                barbarianAttackTime = 5.4f;
                BarbarianAttack();
                if (monLive)
                {
                    isBarbarianAttack = false;
                }
            }
            
            if(tumnusAttackTime <= 0)
            {
                tumnusAttackTime = 2.7f;
                TumnusAttack();
                if (monLive)
                {
                    isTumnusAttack = false;
                }
            }

            // In fever or power-up a set isAttack is cleared on the next 0.1 s tick, so attacks
            // are never held back longer than that.
            if (isAttack)
            {
                if (isFever || isPowerUp)
                {
                    tapAttackTime -= Time.deltaTime;
                    if (tapAttackTime <= 0)
                    {
                        tapAttackTime = 0.1f;
                        if (monLive)
                        {
                            normalAttackOff();
                        }
                    }
                }
            }
        }

        // monshpSetting adds 50 to every maximum, so for floors 1 to 10 the divisor is at least
        // 50.
        monhpBar.value = monsterhp / monsterMaxhp;

        // The monLive check makes deathOn run once per monster, even though hit points stay at or
        // below zero on later frames.
        if (monsterhp <= 0 && monLive)
        {
            Singleton<Mon001SC>.GetInstance().deathOn();
            monLive = false;
        }

        myExpBar.value = (currentExp / needExp);

        // Only one level is taken per frame and any surplus carries over: with needExp 508 at
        // level 2, 620 experience leaves 112.
        if (currentExp >= needExp)
        {
            currentExp = currentExp - needExp;
            levelUp();
        }

        // The death check above runs first in the same frame, so a kill before time runs out has
        // already cleared monLive and skips missionFail; the mission fails only when the timer
        // reaches 0 with the monster still alive.
        if (isTimer)
        {
            bossTimeLimit -= Time.deltaTime;
            bossTimerBar.value = (bossTimeLimit / 30f);
            if (bossTimeLimit <= 0 || monsterhp <= 0)
            {
                bossTimerOff();
                if (monLive)
                {
                    missionFail();
                }
            }
        }

        feverBar.value = (feverPoint / 100f);
        // Reaching 100 points starts fever once and sets the points back to 0; attacks do not add
        // points during fever, so they stay at 0 until it ends.
        if (feverPoint >= 100f)
        {
            isFever = true;
            feverPoint = 0;
            fevermodeOn();
            tapButton.SetActive(true);
        }

        if (isFever)
        {
            // During fever the same bar shows fever time left instead of points, full at 10 s.
            feverBar.value = (feverTimeLimit / 10f);
            feverTimeLimit -= Time.deltaTime;
            if ((feverTimeLimit <= 0) || isFieldClear)
            {
                isFever = false;
                feverTimeLimit = 10f;
                FeverThumb.SetActive(false);
                // The tap button and the heartbeat are shared with skill 4, so they only stop when
                // neither mode is active.
                if (!isPowerUp)
                {
                    Singleton<SoundManager>.GetInstance().stopHeartBeatSound();
                    tapButton.SetActive(false);
                } 
            }
        }

        // The spawn countdown pauses while a money monster is on screen and restarts from 60 s at
        // each spawn.
        if(!moneyMonLive)
        {
            moneyMonTime -= Time.deltaTime;
            if (moneyMonTime <= 0)
            {
                moneyMonTime = 60f;
                spawnMoneyMon();
            }
        }

        // An unclaimed money monster disappears after 20 s; catchMoneyMon resets this counter when
        // it is caught instead.
        if(moneyMonLive)
        {
            deleteMoneyMonTime += Time.deltaTime;
            if (deleteMoneyMonTime >= 20f)
            {
                deleteMoneyMonTime = 0f;
                deleteMoneyMon();
            }
        }

        // Key monster timers work like the money monster ones, with a 330 s wait and a 20 s
        // lifetime.
        if (!keyMonLive)
        {
            keyMonTime -= Time.deltaTime;
            if (keyMonTime <= 0)
            {
                keyMonTime = 330f;
                spawnKeyMon();
            }
        }

        if (keyMonLive)
        {
            deleteKeyMonTime += Time.deltaTime;
            if (deleteKeyMonTime >= 20f)
            {
                deleteKeyMonTime = 0f;
                deleteKeyMon();
            }
        }

        if (quitstart)
        {
            autoQuitBar.value = (autoQuitTime / 3f);
            autoQuitTime += Time.deltaTime;
            if (autoQuitTime >= 3f)
            {
                autoQuitTime = 0f;
                loadMainScene();
            }
        }

        // Skill 1 cycle: while isSkill01 is set the cover stays up and play time counts down; when
        // it reaches 0 the cooldown bar appears and the all-skill lock is released.
        skill1TimeBar.value = (s01Time / MyStatusSC.coolTime1);
        if (isSkill01)
        {
            s1Cover.SetActive(true);
            s01PlayTime -= Time.deltaTime;
            if(s01PlayTime <= 0)
            {
                isSkill01PlayTimeFinish = true;
                s1TimeBar.SetActive(true);
                isTotalSkill = false; 
            }
        } 
        // This branch runs every frame after play time ends, so s01PlayTime is put back to 0.3
        // before it can reach 0 again, and s01Time keeps following TimeManager's remaining time
        // until the cooldown ends.
        if(isSkill01PlayTimeFinish || isFieldClear)
        {
            s01PlayTime = 0.3f; //0.3s
            Singleton<TimeManager>.GetInstance().checkS01RemainTime();
            s01Time = TimeManager.skill01RemainTime;
        }
        // TimeManager's flag ends the cycle; s01CoolTimeFinish clears both skill flags so
        // useSkill1 works again.
        if(TimeManager.coolTimeFinish01)
        {
            s01CoolTimeFinish();
        }

        // Skills 2 and 3 follow the same cycle as skill 1, with play times of 0.35 s and 2.1 s.
        skill2TimeBar.value = (s02Time / MyStatusSC.coolTime2);
        if (isSkill02)
        {
            s2Cover.SetActive(true);
            s02PlayTime -= Time.deltaTime;
            if (s02PlayTime <= 0)
            {
                isSkill02PlayTimeFinish = true;
                s2TimeBar.SetActive(true);
                isTotalSkill = false; 
            }
        } 
        if(isSkill02PlayTimeFinish || isFieldClear)
        {
            s02PlayTime = 0.35f; //0.35s
            Singleton<TimeManager>.GetInstance().checkS02RemainTime();
            s02Time = TimeManager.skill02RemainTime;
        }
        if(TimeManager.coolTimeFinish02)
        {
            s02CoolTimeFinish();
        }

        skill3TimeBar.value = (s03Time / MyStatusSC.coolTime3);
        if (isSkill03)
        {
            s3Cover.SetActive(true);
            s03PlayTime -= Time.deltaTime;
            if (s03PlayTime <= 0)
            {
                isSkill03PlayTimeFinish = true;
                s3TimeBar.SetActive(true);
                isTotalSkill = false; 
            }
        } 
        if(isSkill03PlayTimeFinish || isFieldClear)
        {
            s03PlayTime = 2.1f; //2.1s 0.1 * 9 + 1.2
            Singleton<TimeManager>.GetInstance().checkS03RemainTime();
            s03Time = TimeManager.skill03RemainTime;
        }
        if(TimeManager.coolTimeFinish03)
        {
            s03CoolTimeFinish();
        }

        // Skill 4 ends on its 30 s play time or at field clear, not on the isTotalSkill lock, and
        // its own bar shows play time left.
        skill4TimeBar.value = (s04Time / MyStatusSC.coolTime4);
        skill4PlayTimeBar.value = (s04PlayTime / 30f);
        if(isSkill04)
        {
            s4PlayTimeBar.SetActive(true);
            // Which cover shows depends on spendS4, set by watchAD.
            if(!spendS4)
            {
                s4AdCover.SetActive(true);
            } else
            {
                s4Cover.SetActive(true);
            }
            
            s04PlayTime -= Time.deltaTime;
            if (s04PlayTime <= 0 || isFieldClear)
            {
                isSkill04PlayTimeFinish = true;
                s4TimeBar.SetActive(true);
                feverBarObj.SetActive(true);
                // The heartbeat is shared with fever, so it keeps playing if fever is still on.
                if (!isFever)
                {
                    Singleton<SoundManager>.GetInstance().stopHeartBeatSound();
                }
            }
            
        } 
        // Run every frame after play time ends, this keeps power-up off in both this class and
        // MyStatusSC; the tap button stays while fever still needs it.
        if(isSkill04PlayTimeFinish || isFieldClear)
        {
            isPowerUp = false;
            MyStatusSC.isPowerUp = false;
            s04PlayTime = 30f; //30s
            s4PlayTimeBar.SetActive(false);
            Singleton<TimeManager>.GetInstance().checkS04RemainTime();
            s04Time = TimeManager.skill04RemainTime;
           
            if (!isFever)
            {
                tapButton.SetActive(false);
            }
        }
        if(TimeManager.coolTimeFinish04)
        {
            s04CoolTimeFinish();
        }

        // On Android the back key first closes the no-ad popup, then the ad popup, and leaves for
        // the main scene only when neither is open.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (!isAdPopup && !isNoAdPopup)
                {
                    loadMainScene();
                }
                else if (isNoAdPopup)
                {
                    hideNoAdPopup();
                }
                else if (isAdPopup)
                {
                    hideAdPopup();
                }
            }
        }
    }

    //몬스터 공격 랜덤하게
    public void RandomAttack()
    {
        // Starts only when no skill holds the lock, the hero is not busy and the monster lives. A
        // roll equal to lastrand calls the method again to reroll, so the same normal attack never
        // fires twice in a row: with lastrand 1, a roll of 1 repeats until 0 or 2 comes up.
        if (!isTotalSkill && !isAttack && monLive)
        {
            rand = UnityEngine.Random.Range(0, attackActions.Length);

            if(rand == lastrand)
            {
                RandomAttack();
            }
            else
            {
                normalAttackOn();
                chosenAttack = attackActions[rand];
                chosenAttack();
                lastrand = rand;
            }
        }
    }

    //Background
    public void selectNewBackground()
    {
        // Random.Range with int bounds leaves out the upper bound, so every index it returns is
        // valid for a non-empty array.
        backgroundIndex = UnityEngine.Random.Range(0, allBackGrounds.Length);
        instantiateBackground();
    }

    //Background
    public void instantiateBackground()
    {
        // The background is placed at the world origin and kept in newBackGround.
        newBackGround = Instantiate(allBackGrounds[backgroundIndex], new Vector3(0, 0, 0), Quaternion.identity);
    }

    //아처 공격
    public void ArcherAttack()
    {
        // Same guard as RandomAttack with the archer's own busy flag. Only the timing of the
        // fakeobj tween is used here: its completion calls checkArcherPower 0.3 s after the shot
        // starts, and that is when the damage lands.
        if (!isTotalSkill && !isArcherAttack && monLive)
        {
            isArcherAttack = true;
            Singleton<Archer01SC>.GetInstance().playShoot();
            GameObject effectArcher01 = Instantiate(Resources.Load("Effect_Archer01"), ArrowPoint.transform.position, ArrowPoint.transform.rotation) as GameObject;
            Destroy(effectArcher01, 0.7f);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.3f, RotateMode.Fast).OnComplete(checkArcherPower);

        }
    }

    //아처 데미지 계산
    public void checkArcherPower()
    {
        // Power is read from MyStatusSC on every hit, so an upgrade counts from the next hit;
        // experience is added before hit points drop.
        Singleton<MyStatusSC>.GetInstance().checkArcherPower();
        archerPower = MyStatusSC.archerPower;
        GameObject effectArcherDamage = Instantiate(Resources.Load("Effect_ArcherDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectArcherDamage, 0.6f);
        checkArcherExp();
        archerDecreasehp();
    }

    //아처 경험치 계산
    public void checkArcherExp()
    {
        // A companion hit earns a tenth of a hero hit: with dropExp 23.2 that is 2.32 experience.
        archerExp = dropExp * 0.1f;
        addArcherExp();
    }

    //아처 경험치 저장
    public void addArcherExp()
    {
        // Experience is written to PlayerPrefs on every gain, not only at scene exit.
        currentExp += archerExp;
        saveCurrentExp();
    }

    //아처 몬스터 체력 감소
    public void archerDecreasehp()
    {
        // The monster is released from its hit reaction through damageFree 0.1 s after the damage.
        monsterhp -= archerPower;
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }

    //소서러 공격 16p : 0.375 sec delay
    public void SoceressAttack()
    {
        // Same flow as ArcherAttack, with a sound instead of a companion animation.
        if (!isTotalSkill && !isSoceressAttack && monLive)
        {
            isSoceressAttack = true;
            GameObject effectSoceress01 = Instantiate(Resources.Load("Effect_Soceress01"), magicPoint.transform.position, magicPoint.transform.rotation) as GameObject;
            Destroy(effectSoceress01, 0.7f);
            Singleton<SoundManager>.GetInstance().MakeSoceress01Sound();
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.3f, RotateMode.Fast).OnComplete(checkSoceressPower);
        }
    }

    //소서러 데미지 계산
    public void checkSoceressPower()
    {
        // Same steps as checkArcherPower with the sorceress values.
        Singleton<MyStatusSC>.GetInstance().checkSorceressPower();
        soceressPower = MyStatusSC.sorceressPower;
        GameObject effectSoceressDamage = Instantiate(Resources.Load("Effect_SoceressDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectSoceressDamage, 0.6f);
        checkSoceressExp();
        soceressDecreasehp();
    }

    //소서러 경험치 계산
    public void checkSoceressExp()
    {
        // Also a tenth of dropExp.
        soceressExp = dropExp * 0.1f;
        addSoceressExp();
    }

    //소서러 경험치 저장
    public void addSoceressExp()
    {
        currentExp += soceressExp;
        saveCurrentExp();
    }

    //소서러 몬스터 체력 감소
    public void soceressDecreasehp()
    {
        monsterhp -= soceressPower;
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }

    //바바리안 공격 26p : 0.625 sec delay
    public void BarbarianAttack()
    {
        // Same flow as ArcherAttack, with the barbarian's hammer animation.
        if (!isTotalSkill && !isBarbarianAttack && monLive)
        {
            isBarbarianAttack = true;
            Singleton<Barbarian01SC>.GetInstance().playHammer();
            GameObject effectBarbarian01 = Instantiate(Resources.Load("Effect_Barbarian01"), HammerPoint.transform.position, HammerPoint.transform.rotation) as GameObject;
            Destroy(effectBarbarian01, 0.7f);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.3f, RotateMode.Fast).OnComplete(checkBarbarianPower);
        }
    }

    //바바리안 데미지 계산
    public void checkBarbarianPower()
    {
        // Same steps as checkArcherPower with the barbarian values.
        Singleton<MyStatusSC>.GetInstance().checkBarbarianPower();
        barbarianPower = MyStatusSC.barbarianPower;
        GameObject effectBarbarianDamage = Instantiate(Resources.Load("Effect_BarbarianDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectBarbarianDamage, 0.6f);
        checkBarbarianExp();
        barbarianDecreasehp();
    }

    //바바리안 경험치 계산
    public void checkBarbarianExp()
    {
        barbarianExp = dropExp * 0.1f;
        addBarbarianExp();
    }

    //바바리안 경험치 저장
    public void addBarbarianExp()
    {
        currentExp += barbarianExp;
        saveCurrentExp();
    }

    //바바리안 몬스터 체력 감소
    public void barbarianDecreasehp()
    {
        monsterhp -= barbarianPower;
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }

    //Tumnus 공격 16p : 8/30 sec 시간차
    public void TumnusAttack()
    {
        // Same flow as SoceressAttack, with Tumnus's effect and sound.
        if (!isTotalSkill && !isTumnusAttack && monLive)
        {
            isTumnusAttack = true;
            GameObject effectTumnus01 = Instantiate(Resources.Load("Effect_Tumnus01"), NotePoint.transform.position, NotePoint.transform.rotation) as GameObject;
            Destroy(effectTumnus01, 0.7f);
            Singleton<SoundManager>.GetInstance().MakeTumnus01Sound();
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.3f, RotateMode.Fast).OnComplete(checkTumnusPower);
        }
    }

    //Tumnus 데미지 계산
    public void checkTumnusPower()
    {
        // Same steps as checkArcherPower with Tumnus's values.
        Singleton<MyStatusSC>.GetInstance().checkTumnusPower();
        tumnusPower = MyStatusSC.tumnusPower;
        GameObject effectTumnusDamage = Instantiate(Resources.Load("Effect_TumnusDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectTumnusDamage, 0.6f);
        checkTumnusExp();
        tumnusDecreasehp();
    }

    //Tumnus 경험치 계산
    public void checkTumnusExp()
    {
        tumnusExp = dropExp * 0.1f;
        addTumnusExp();
    }

    //Tumnus 경험치 저장
    public void addTumnusExp()
    {
        currentExp += tumnusExp;
        saveCurrentExp();
    }

    //Tumnus 몬스터 체력 감소
    public void tumnusDecreasehp()
    {
        monsterhp -= tumnusPower;
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }

    //스킬1 사용 : 10P
    public void useSkill1()
    {
        // The isSkill01 check stops reuse until s01CoolTimeFinish clears it, and isTotalSkill
        // locks the other skills and every attack until Update sees the 0.3 s play time end.
        if (!isTotalSkill && !isSkill01 && monLive) //모든 스킬 중복 발동 방지
        {
            TimeManager.skill01RemainTime = 0; //스킬1 쿨타임 초기화
            isTotalSkill = true;
            isSkill01 = true;
            // Damage comes 0.3 s later in the tween callback, which also shakes the camera and
            // freezes the monster.
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.3f, RotateMode.Fast).OnComplete(shakeSkill01);
            Singleton<SoundManager>.GetInstance().MakeSkill01Sound();
            GameObject effectSkill01 = Instantiate(Resources.Load("Effect_Skill1_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effectSkill01, 1.5f);

            // Ten uses of skill 1 fill the fever bar from 0; none count during fever or power-up.
            if (!isFever && !isPowerUp)
            {
                feverPoint += 10f;
            }
        }
    }

    //스킬1 shake
    public void shakeSkill01()
    {
        Singleton<CameraShake>.GetInstance().shakeSkill01();
        Singleton<Mon001SC>.GetInstance().freezeAnim();
        checkSkill01Power();
    }

    //스킬1 데미지 계산
    public void checkSkill01Power()
    {
        // Experience must be worked out before skill01Decreasehp, which adds skill01Exp through
        // addExpSkill01.
        Singleton<MyStatusSC>.GetInstance().checkSkill1Power();
        skill01Power = MyStatusSC.skill1Power;
        checkSkill01Exp();
        skill01Decreasehp();
    }

    //스킬1 경험치 계산
    public void checkSkill01Exp()
    {
        // Skill experience grows with how much stronger the skill is than a hero hit: dropExp 20,
        // skill power 30 and hero power 10 give 60.
        skill01Exp = dropExp * (skill01Power / heroPower);
    }

    //스킬1 몬스터 체력 감소
    public void skill01Decreasehp()
    {
        monsterhp -= skill01Power;
        addExpSkill01();
    }

    //스킬1 경험치 저장
    public void addExpSkill01()
    {
        currentExp += skill01Exp;
        saveCurrentExp();
        // Releases the monster 0.5 s after the damage.
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.5f, RotateMode.Fast).OnComplete(damageFree);
    }

    /// <summary>
    /// Marks skill 1's play time as over, after which Update starts copying its cooldown from
    /// TimeManager.
    /// </summary>
    public void skill01PlayTimeFinishOn()
    {
        isSkill01PlayTimeFinish = true; //실행시간이 끝나면 불가
    }

    /// <summary>
    /// Called from Update once TimeManager reports the cooldown over; clearing both flags makes the
    /// skill usable again and stops the per-frame cooldown copying.
    /// </summary>
    public void s01CoolTimeFinish()
    {
        isSkill01 = false;
        isSkill01PlayTimeFinish = false;
        s1TimeBar.SetActive(false);
        s1Cover.SetActive(false);
        Singleton<TimeManager>.GetInstance().resetRemain01();
    }

    //스킬2 사용 : 20P
    public void useSkill2()
    {
        if (!isTotalSkill && !isSkill02 && monLive) //모든 스킬 중복 발동 방지
        {
            // Works like useSkill1 with a 0.35 s delay before the damage and 20 fever points per
            // use.
            TimeManager.skill02RemainTime = 0; //스킬2 쿨타임 초기화
            isTotalSkill = true;
            isSkill02 = true;
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.35f, RotateMode.Fast).OnComplete(shakeSkill02);
            Singleton<SoundManager>.GetInstance().MakeSkill02Sound();
            GameObject effectSkill02 = Instantiate(Resources.Load("Effect_Skill2_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effectSkill02, 1.5f);

            if (!isFever && !isPowerUp)
            {
                feverPoint += 20f;
            }
        }
    }

    //스킬2 shake
    public void shakeSkill02()
    {
        Singleton<CameraShake>.GetInstance().shakeSkill02();
        Singleton<Mon001SC>.GetInstance().freezeAnim();
        checkSkill02Power();
    }

    //스킬2 데미지 계산
    public void checkSkill02Power()
    {
        Singleton<MyStatusSC>.GetInstance().checkSkill2Power();
        skill02Power = MyStatusSC.skill2Power;
        checkSkill02Exp();
        skill02Decreasehp();
    }

    //스킬2 경험치 계산
    public void checkSkill02Exp()
    {
        // Same scaling as skill 1, using skill 2's power.
        skill02Exp = dropExp * (skill02Power / heroPower);
    }


    //스킬2 몬스터 체력 감소
    public void skill02Decreasehp()
    {
        monsterhp -= skill02Power;
        addExpSkill02();
    }

    //스킬2 경험치 저장
    public void addExpSkill02()
    {
        currentExp += skill02Exp;
        saveCurrentExp();
        // Releases the monster 0.5 s after the damage.
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.5f, RotateMode.Fast).OnComplete(damageFree);
    }

    public void skill02PlayTimeFinishOn()
    {
        isSkill02PlayTimeFinish = true; //실행시간이 끝나면 불가
    }

    /// <summary>
    /// Same as s01CoolTimeFinish for skill 2.
    /// </summary>
    public void s02CoolTimeFinish()
    {
        isSkill02 = false;
        isSkill02PlayTimeFinish = false;
        s2TimeBar.SetActive(false);
        s2Cover.SetActive(false);
        Singleton<TimeManager>.GetInstance().resetRemain02();
    }

    //스킬3 사용 : 30P
    public void useSkill3()
    {
        if (!isTotalSkill && !isSkill03 && monLive) //모든 스킬 중복 발동 방지
        {
            TimeManager.skill03RemainTime = 0; //스킬3 쿨타임 초기화
            isTotalSkill = true;
            isSkill03 = true;
            // Seven tweens start together and only their completion times matter: damage with a
            // shake at 0.4 s, shakes only at 0.6, 0.8, 1, 1.2 and 1.4 s, and release at 2 s.
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.4f, RotateMode.Fast).OnComplete(shakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.6f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.8f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 1f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 1.2f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 1.4f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 2f, RotateMode.Fast).OnComplete(damageFree);

            Singleton<SoundManager>.GetInstance().MakeSkill03Sound();
            GameObject effectSkill03 = Instantiate(Resources.Load("Effect_Skill3_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            // The effect lasts 2.1 s, the same as s03PlayTime.
            Destroy(effectSkill03, 2.1f);

            if (!isFever && !isPowerUp)
            {
                // Thirty points per use, so four uses fill the fever bar from 0.
                feverPoint += 30f;
            }
        }
    }

    //스킬3 shake
    public void shakeSkill03()
    {
        // Only this first shake at 0.4 s deals damage; the later ones from justShakeSkill03 are
        // only visual.
        Singleton<CameraShake>.GetInstance().shakeSkill03();
        Singleton<Mon001SC>.GetInstance().freezeAnim();
        checkSkill03Power();
    }

    //스킬3 shake
    public void justShakeSkill03()
    {
        Singleton<CameraShake>.GetInstance().shakeSkill03();
        Singleton<Mon001SC>.GetInstance().freezeAnim();
    }

    //스킬3 데미지 계산
    public void checkSkill03Power()
    {
        Singleton<MyStatusSC>.GetInstance().checkSkill3Power();
        skill03Power = MyStatusSC.skill3Power;
        checkSkill03Exp();
        skill03Decreasehp();
    }

    //스킬3 경험치 계산
    public void checkSkill03Exp()
    {
        // Same scaling as skills 1 and 2, with skill 3's power.
        skill03Exp = dropExp * (skill03Power/heroPower);
    }

    //스킬3 몬스터 체력 감소
    public void skill03Decreasehp()
    {
        monsterhp -= skill03Power;
        addExpSkill03();
    }

    //스킬3 경험치 저장
    public void addExpSkill03()
    {
        currentExp += skill03Exp;
        // Unlike skills 1 and 2 no release follows here; the 2 s tween set up in useSkill3
        // releases the monster.
        saveCurrentExp();
    }

    public void skill03PlayTimeFinishOn()
    {
        isSkill03PlayTimeFinish = true; //실행시간이 끝나면 불가
    }

    /// <summary>
    /// Clears the lock on skills and attacks and releases the monster in one call.
    /// </summary>
    public void skill03TotalSkillOff()
    {
        isTotalSkill = false;
        damageFree();
    }

    /// <summary>
    /// Same as s01CoolTimeFinish for skill 3.
    /// </summary>
    public void s03CoolTimeFinish()
    {
        isSkill03 = false;
        isSkill03PlayTimeFinish = false;
        s3TimeBar.SetActive(false);
        s3Cover.SetActive(false);
        Singleton<TimeManager>.GetInstance().resetRemain03();
    }

    //스킬4 사용 : 80P
    public void useSkill4()
    {
        // Skill 4 never sets isTotalSkill, so attacks and the other skills keep running through
        // its 30 s power-up; the tap button appears at once and stays until Update sees play time
        // end with no fever running.
        if (!isTotalSkill && !isSkill04 && monLive) //모든 스킬 중복 발동 방지
        {
            TimeManager.skill04RemainTime = 0; //스킬4 쿨타임 초기화
            isSkill04 = true;
            isPowerUp = true;
            MyStatusSC.isPowerUp = true;
            tapButton.SetActive(true);
            GameObject effectSkill04 = Instantiate(Resources.Load("Effect_PowerUp"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            // The effect lasts 30 s, the same as s04PlayTime.
            Destroy(effectSkill04, 30f); //30s
            Singleton<SoundManager>.GetInstance().MakeSkill04Sound();
            Singleton<SoundManager>.GetInstance().playHeartBeatSound();

            // Hidden while power-up runs; Update shows it again when play time ends.
            feverBarObj.SetActive(false);
        }
    }

    /// <summary>
    /// Marks skill 4's play time as over, which sends Update into its power-up-off branch.
    /// </summary>
    public void skill04PlayTimeOn()
    {
        isSkill04PlayTimeFinish = true;
    }

    /// <summary>
    /// Also hides the ad cover, since either cover may be showing.
    /// </summary>
    public void s04CoolTimeFinish()
    {
        isSkill04 = false;
        isSkill04PlayTimeFinish = false;
        s4TimeBar.SetActive(false);
        s4Cover.SetActive(false);
        s4AdCover.SetActive(false);
        Singleton<TimeManager>.GetInstance().resetRemain04();
    }

    public void addSkill01Time()
    {
        // Adds 0.1 s to TimeManager's remaining time for skill 1, which Update copies into s01Time
        // and its bar while the skill cools down.
        TimeManager.skill01RemainTime += 0.1f;
        Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect01.GetComponent<UIPlayTween>().Play(true);
        GameObject effectAddSkillTimeText01 = Instantiate(Resources.Load("Effect_SkillTimeText01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectAddSkillTimeText01, 0.5f);
    }

    public void addSkill02Time()
    {
        // Same as addSkill01Time for skill 2.
        TimeManager.skill02RemainTime += 0.1f;
        Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect02.GetComponent<UIPlayTween>().Play(true);
        GameObject effectAddSkillTimeText02 = Instantiate(Resources.Load("Effect_SkillTimeText02"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectAddSkillTimeText02, 0.5f);
    }

    public void addSkill03Time()
    {
        // Same as addSkill01Time for skill 3.
        TimeManager.skill03RemainTime += 0.1f;
        Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect03.GetComponent<UIPlayTween>().Play(true);
        GameObject effectAddSkillTimeText03 = Instantiate(Resources.Load("Effect_SkillTimeText03"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectAddSkillTimeText03, 0.5f);
    }

    public void addSkill04Time()
    {
        // Same as addSkill01Time for skill 4.
        TimeManager.skill04RemainTime += 0.1f;
        Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect04.GetComponent<UIPlayTween>().Play(true);
        GameObject effectAddSkillTimeText04 = Instantiate(Resources.Load("Effect_SkillTimeText04"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectAddSkillTimeText04, 0.5f);
    }

    //AttackActions
    public void normalAttackOn()
    {
        isAttack = true;
    }

    /// <summary>
    /// Clears the hero busy flag; Update calls it on each 0.1 s tap tick during fever or power-up.
    /// </summary>
    public void normalAttackOff()
    {
        isAttack = false;
    }

    //20P
    public void attack01()
    {
        Singleton<Hero001SC>.GetInstance().playAttack01();
        GameObject effectAttack01 = Instantiate(Resources.Load("Effect_Attack01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject; //중앙에서 나감
        Destroy(effectAttack01, 0.5f);
        // Both 0.1 s tweens finish together: one deals the damage through shakeNormal and the
        // other plays the damage popup.
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(attack01DamageEffect);

        // One point per normal attack outside fever and power-up, so 100 attacks from 0 start
        // fever.
        if(!isFever && !isPowerUp)
        {
            feverPoint++;
        }
        
    }

    public void attack01DamageEffect()
    {
        // Plays the popup whose label Update fills with MyStatusSC.myPower.
        NAdamage01.GetComponent<UIPlayTween>().Play(true);
    }

    //30P
    public void attack02()
    {
        // Same as attack01 with the second animation, effect and popup.
        Singleton<Hero001SC>.GetInstance().playAttack02();
        GameObject effectAttack02 = Instantiate(Resources.Load("Effect_Attack02"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject; //중앙에서 나감
        Destroy(effectAttack02, 0.5f);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(attack02DamageEffect);

        if (!isFever && !isPowerUp)
        {
            feverPoint++;
        }
    }

    public void attack02DamageEffect()
    {
        NAdamage02.GetComponent<UIPlayTween>().Play(true);
    }

    //20P
    public void attack03()
    {
        // Same as attack01 with the third animation, effect and popup.
        Singleton<Hero001SC>.GetInstance().playAttack03();
        GameObject effectAttack03 = Instantiate(Resources.Load("Effect_Attack03"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject; //중앙에서 나감
        Destroy(effectAttack03, 0.5f);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 0.1f, RotateMode.Fast).OnComplete(attack03DamageEffect);

        if (!isFever && !isPowerUp)
        {
            feverPoint++;
        }
    }

    public void attack03DamageEffect()
    {
        NAdamage03.GetComponent<UIPlayTween>().Play(true);
    }

    //일반공격
    public void shakeNormal()
    {
        // During power-up normal hits use the skill 4 camera shake.
        if(isPowerUp)
        {
            Singleton<CameraShake>.GetInstance().shakeSkill04();
        } else
        {
            Singleton<CameraShake>.GetInstance().shakeCam();
        }
        
        Singleton<Mon001SC>.GetInstance().freezeAnim();
        // Damage lands here, and the monster is released 0.3 s later.
        decreaseHP();
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), .3f, RotateMode.Fast).OnComplete(damageFree);
    }

    /// <summary>
    /// Every damage path ends here, directly or through a tween, to release the monster from its
    /// hit reaction.
    /// </summary>
    public void damageFree()
    {
        Singleton<Mon001SC>.GetInstance().damagefree();
    }

    /// <summary>
    /// Hero power is read again before subtracting, so a change counts from the next hit; each hit
    /// also earns the full dropExp.
    /// </summary>
    public void decreaseHP()
    {
        checkPower();
        monsterhp -= heroPower;
        addExp();
    }

    /// <summary>
    /// Saved right away, as every other experience gain is.
    /// </summary>
    public void addExp()
    {
        currentExp += dropExp;
        saveCurrentExp();
    }

    /// <summary>
    /// Effects only; the level itself is kept in MyStatusSC, and Update has already taken needExp
    /// off currentExp before calling this.
    /// </summary>
    public void levelUp()
    {
        Singleton<MyStatusSC>.GetInstance().addMyLevel();
        Singleton<SoundManager>.GetInstance().MakeLevelUpSound();
        GameObject effectLevelUp = Instantiate(Resources.Load("Effect_LevelUp"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectLevelUp, 1.5f);
    }

    //영웅 데미지 계산
    public void checkPower()
    {
        Singleton<MyStatusSC>.GetInstance().checkMyPower();
        heroPower = MyStatusSC.myPower;
    }

    //드랍 경험치 계산
    public void checkDropExp()
    {
        // The reward shrinks as the hero grows stronger: at field level 3 the base is 29, floor 1
        // hit points are 95, and hero power 19 gives 95 / 19 = 5, so 29 - 29 / 5 = 23.2. Power at
        // or above the monster's maximum gives 0.
        if(heroPower < monsterMaxhp)
        {
            dropExp = (fieldLevel * fieldLevel + 20) - ((fieldLevel * fieldLevel + 20) / (monsterMaxhp / heroPower));
        } else
        {
            dropExp = 0;
        }
        
    }

    //돌파에 필요한 경험치 계산
    public void checkNeedExp()
    {
        // Reads the level from MyStatusSC first; at level 10 this is 1000 + 500 = 1500.
        heroLevel = MyStatusSC.myLevel;
        needExp = (heroLevel * heroLevel * heroLevel) + 500;
    }

    /// <summary>
    /// The fever effect lasts 12 s, longer than the 10 s fever timer.
    /// </summary>
    public void fevermodeOn()
    {
        GameObject effectFever = Instantiate(Resources.Load("Effect_Fever"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectFever, 12f);
        Singleton<SoundManager>.GetInstance().MakeFeverStartSound();
        Singleton<SoundManager>.GetInstance().playHeartBeatSound();
        tapInfo.SetActive(true);
        FeverThumb.SetActive(true);
    }

    /// <summary>
    /// Hides the tap hint shown when fever starts.
    /// </summary>
    public void hideTapInfo()
    {
        tapInfo.SetActive(false);
    }

    /// <summary>
    /// Everything is saved before the scene load; a cleared field also raises the field level and
    /// grants a skill point. Experience needs no save here because every gain is already stored.
    /// </summary>
    public void loadMainScene()
    {
        Singleton<MyStatusSC>.GetInstance().saveMyState();
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        
        if(isFieldClear)
        {
            Singleton<MyStatusSC>.GetInstance().addFieldLevel();
            Singleton<MyStatusSC>.GetInstance().addMySkillPoint();
        }

        saveMoneyMonTime();
        saveKeyMonTime();
        saveFeverPoint();
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
    }

    //게임 설정
    public void gameSetting()
    {
        // Hit points must be set before checkDropExp, which divides by monsterMaxhp; only after
        // that is the monster marked alive so attacks can start.
        monshpSetting();
        checkDropExp();
        monLive = true;
    }

    /// <summary>
    /// Hit points grow with the square of the field level and with the floor tier; at field level 2
    /// they are 70 on floors 1 to 3, 74 on 4 to 6, 78 on 7 to 9 and 90 for the floor-10 boss. Other
    /// floors leave hit points unchanged.
    /// </summary>
    public void monshpSetting()
    {
        //층에 따라 바뀌게
        if ((currentFloor == 1) || (currentFloor == 2) || (currentFloor == 3))
        {
            monsterMaxhp = (fieldLevel * fieldLevel * 5) + 50;
            monsterhp = monsterMaxhp;
        }
        if ((currentFloor == 4) || (currentFloor == 5) || (currentFloor == 6))
        {
            monsterMaxhp = (fieldLevel * fieldLevel * 6) + 50;
            monsterhp = monsterMaxhp;
        }
        if ((currentFloor == 7) || (currentFloor == 8) || (currentFloor == 9))
        {
            monsterMaxhp = (fieldLevel * fieldLevel * 7) + 50;
            monsterhp = monsterMaxhp;
        }
        // Only floor 10 gets the x10 multiplier and starts the 30 s boss timer.
        if (currentFloor == 10)
        {
            monsterMaxhp = (fieldLevel * fieldLevel * 10) + 50;
            monsterhp = monsterMaxhp;
            showTimer();
            bossTimerOn();
        }
    }

    /// <summary>
    /// Stops at 10, the boss floor; it changes only the floor number, and hit points change only
    /// when monshpSetting runs.
    /// </summary>
    public void addFloor()
    {
        if (currentFloor < 10)
        {
            currentFloor++;
        } 
    }

    /// <summary>
    /// The keys written by these save methods are the ones Start reads back.
    /// </summary>
    public void saveCurrentExp()
    {
        PlayerPrefs.SetFloat ("CurrentEXPString", currentExp);
    }

    public void saveDropKeyCount()
    {
        PlayerPrefs.SetInt("DropKeyCountString", dropKeyCount);
    }

    public void saveMoneyMonTime()
    {
        PlayerPrefs.SetFloat ("MoneyMonTimeString", moneyMonTime);
    }

    public void saveKeyMonTime()
    {
        PlayerPrefs.SetFloat("KeyMonTimeString", keyMonTime);
    }

    public void saveFeverPoint()
    {
        PlayerPrefs.SetFloat ("FeverPointString", feverPoint);
    }

    /// <summary>
    /// Spawning also starts the 20 s lifetime counter in Update, because moneyMonLive is now true.
    /// </summary>
    public void spawnMoneyMon()
    {
        GameObject effectMoneyMonSpawn = Instantiate(Resources.Load("Effect_MoneyMonSpawn"), MoneyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectMoneyMonSpawn, 1.1f);
        Singleton<SoundManager>.GetInstance().MakeMoneyMonSpawnSound();
        MoneyMonster.SetActive(true);
        moneyMonLive = true;
    }

    /// <summary>
    /// Uses the spawn effect and sound for the disappearance as well.
    /// </summary>
    public void deleteMoneyMon()
    {
        GameObject effectMoneyMonSpawn = Instantiate(Resources.Load("Effect_MoneyMonSpawn"), MoneyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectMoneyMonSpawn, 1.1f);
        Singleton<SoundManager>.GetInstance().MakeMoneyMonSpawnSound();
        MoneyMonster.SetActive(false);
        moneyMonLive = false;
    }

    /// <summary>
    /// Catching pays 50 coins and saves them; the lifetime counter is reset, and the spawn
    /// countdown resumes from the 60 s it was set to at spawn.
    /// </summary>
    public void catchMoneyMon()
    {
        GameObject effectMoneyMonCoin = Instantiate(Resources.Load("Effect_MoneyMonCoin"), MoneyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectMoneyMonCoin, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeDropCoinSound();
        GameObject effectTextCoin50 = Instantiate(Resources.Load("Effect_TextCoin50"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectTextCoin50, 1.1f);
        MyStatusSC.myCoin += 50;
        Singleton<MyStatusSC>.GetInstance().saveMyCoin();
        MoneyMonster.SetActive(false);
        moneyMonLive = false;
        deleteMoneyMonTime = 0;
    }

    /// <summary>
    /// Spawns the key monster at its own position with the money monster's effect and sound.
    /// </summary>
    public void spawnKeyMon()
    {
        GameObject effectMoneyMonSpawn = Instantiate(Resources.Load("Effect_MoneyMonSpawn"), KeyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectMoneyMonSpawn, 1.1f);
        Singleton<SoundManager>.GetInstance().MakeMoneyMonSpawnSound();
        KeyMonster.SetActive(true);
        keyMonLive = true;
    }

    /// <summary>
    /// Removes the key monster the same way deleteMoneyMon removes the money monster.
    /// </summary>
    public void deleteKeyMon()
    {
        GameObject effectMoneyMonSpawn = Instantiate(Resources.Load("Effect_MoneyMonSpawn"), KeyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectMoneyMonSpawn, 1.1f);
        Singleton<SoundManager>.GetInstance().MakeMoneyMonSpawnSound();
        KeyMonster.SetActive(false);
        keyMonLive = false;
    }

    /// <summary>
    /// Catching gives one key through addMyKey plus 100 coins, and resets the lifetime counter.
    /// </summary>
    public void catchKeyMon()
    {
        GameObject effectKeyMonKey = Instantiate(Resources.Load("Effect_KeyMonKey"), KeyMonSpawnPosition.transform.position, Quaternion.identity) as GameObject;
        Destroy(effectKeyMonKey, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeDropCoinSound();
        GameObject effectTextCoin100 = Instantiate(Resources.Load("Effect_TextCoin100"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effectTextCoin100, 1.1f);
        Singleton<MyStatusSC>.GetInstance().addMyKey();
        MyStatusSC.myCoin += 100;
        Singleton<MyStatusSC>.GetInstance().saveMyCoin();
        KeyMonster.SetActive(false);
        keyMonLive = false;
        deleteKeyMonTime = 0;
    }

    /// <summary>
    /// Shows the boss timer object; bossTimerOn starts the countdown.
    /// </summary>
    public void showTimer()
    {
        bossTimer.SetActive(true);
    }

    public void bossTimerOn()
    {
        isTimer = true;
    }

    /// <summary>
    /// Only stops the countdown; the timer object stays visible.
    /// </summary>
    public void bossTimerOff()
    {
        isTimer = false;
    }

    /// <summary>
    /// Clearing monLive stops every attack and skill; the quit button and its 3 s auto-quit follow
    /// after a 2 s tween.
    /// </summary>
    public void missionFail()
    {
        monLive = false;
        failPopup.SetActive(true);
        fakeobj.transform.DORotate(new Vector3(0, -90f, 0), 2f, RotateMode.Fast).OnComplete(showQuitButton);
        Singleton<AutoStartSC>.GetInstance().autoStartOn();
    }

    public void showQuitButton()
    {
        // Starts the auto-quit countdown in Update as well.
        quitButton.SetActive(true);
        quitstart = true;
    }

    /// <summary>
    /// Shows the quit button straight away, with no 2 s wait as in missionFail.
    /// </summary>
    public void missionSucceed()
    {
        clearPopup.SetActive(true);
        showQuitButton();
        Singleton<AutoStartSC>.GetInstance().autoStartOn();
    }

    /// <summary>
    /// With timeScale at 0, Time.deltaTime is 0, so every countdown in Update stops until
    /// hideAdPopup restores it.
    /// </summary>
    public void showAdPopup()
    {
        adPopup.SetActive(true);
        isAdPopup = true;
        Time.timeScale = 0f;
    }

    public void hideAdPopup()
    {
        adPopup.SetActive(false);
        isAdPopup = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Does not change timeScale; closing it through hideNoAdPopup also closes the ad popup and
    /// restores time.
    /// </summary>
    public void showNoAdPopup()
    {
        NoAdPopup.SetActive(true);
        isNoAdPopup = true;
    }

    public void hideNoAdPopup()
    {
        NoAdPopup.SetActive(false);
        isNoAdPopup = false;
        hideAdPopup();
    }

    public void okFieldAd()
    {
        // Asks ADManagerSC to show the field rewarded ad.
        Singleton<ADManagerSC>.GetInstance().ShowRewardedAd_Field();
    }

    public void watchAD()
    {
        // Sets skill 4's remaining time to the full coolTime4, which fills its bar, and sets
        // spendS4 so the regular cover shows instead of the ad cover.
        TimeManager.skill04RemainTime = MyStatusSC.coolTime4;
        hideAdPopup();
        spendS4 = true;
    }

    public void deleteData()
    {
        // Wipes every PlayerPrefs key, including those Start reads, so the next start falls back
        // to its defaults.
        PlayerPrefs.DeleteAll();
    }


}

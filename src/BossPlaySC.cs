/*
 * Runs one boss fight: Update counts down timers that fire the hero's random attack and up to four
 * companion attacks, runs the boss and fever clocks, and moves each of four skills through play
 * time and cooldown. Every attack and skill waits by tweening fakeobj; the tween's OnComplete
 * callback fetches power from MyStatusSC, subtracts it from monsterhp and releases the boss
 * through BossMonSC. monLive, isTotalSkill and the per-attack flags decide what may start. Start
 * must run first, because it fills attackActions and sets the boss hit points. Popups pause the
 * game through Time.timeScale, and loadMainScene saves progress before the scene changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossPlaySC : Singleton<BossPlaySC> {
    /// <summary>
    /// Current and full boss hit points. Start sets both through monshpSetting. Update reads their
    /// ratio for the health bar, and a value at or below zero counts as death.
    /// </summary>
    public float monsterhp = 0, monsterMaxhp = 0;
    /// <summary>
    /// Seconds until the next automatic hero attack (reset to 1), and the fever/power-up window
    /// (reset to 0.1) after which the attack flag is cleared.
    /// </summary>
    public float attackTime = 1f, tapAttackTime = 0.1f;
    public float heroPower = 0, archerPower = 0, soceressPower = 0, barbarianPower = 0, tumnusPower = 0, skill01Power = 0, skill02Power = 0, skill03Power = 0, skill04Power = 0;
    /// <summary>
    /// Remaining play time and shown cooldown progress for each skill. The PlayTime values here
    /// must match the reset values in Update (0.3, 0.35, 2.1, 30), since Update restores them only
    /// after the first use.
    /// </summary>
    public float s01PlayTime = 0.3f, s01Time = 0, s02PlayTime = 0.35f, s02Time = 0, s03PlayTime = 2.1f, s03Time = 0, s04PlayTime = 30f, s04Time = 0;
    /// <summary>
    /// Companion attack countdowns in seconds. Update resets each one to the same literal after it
    /// fires, so changing a value here alters only the first interval.
    /// </summary>
    public float archerAttackTime = 1.9f, soceressAttackTime = 2.7f, barbarianAttackTime = 4.3f, tumnusAttackTime = 3.3f;
    public int heroLevel = 0;
    public int heroStr = 0, heroInt = 0;
    /// <summary>
    /// Boss clock and fever duration in seconds. Update divides by the literals 600 and 10 for the
    /// bars, so both literals must change with these values.
    /// </summary>
    public float bossTimeLimit = 600f, feverTimeLimit = 10f;
    /// <summary>
    /// Gains 1 per hero attack and 10, 20 or 30 per skill, only outside fever and power-up. At 100
    /// Update starts fever and sets it back to 0.
    /// </summary>
    public float feverPoint = 0;
    /// <summary>
    /// Static, so the value outlives this object. Start sets it to 10, and addFloor never raises it
    /// past 10.
    /// </summary>
    public static int currentFloor;
    public int bossLevel = 0;
    public GameObject fakeobj;
    public GameObject bossTimer, tapButton, tapInfo, ArrowPoint, magicPoint, HammerPoint, NotePoint, FeverThumb;
    public GameObject feverBarObj;
    public GameObject NAdamage01, NAdamage02, NAdamage03;
    public GameObject paymentPopup, failPopup, quitButton, quitPopup, adPopup, NoAdPopup;
    public UIProgressBar monhpBar, bossTimerBar, feverBar;
    public UIProgressBar skill1TimeBar, skill2TimeBar, skill3TimeBar, skill4TimeBar, skill4PlayTimeBar;
    public GameObject s1TimeBar, s2TimeBar, s3TimeBar, s4TimeBar, s4PlayTimeBar, s1Cover, s2Cover, s3Cover, s4Cover, s4AdCover;
    public GameObject s2Lock, s3Lock, s4Lock, s2Button, s3Button, s4Button;
    public GameObject addSkillTimeEffect01, addSkillTimeEffect02, addSkillTimeEffect03, addSkillTimeEffect04;
    public GameObject archer, sorceress, barbarian, tumnus;
    public UILabel bossLevelTxt, floorTxt, monhpTxt, heroPowerTxt, heroLevelTxt, bossTimeTxt;
    public UILabel s01PowerTxt, s02PowerTxt, s03PowerTxt, s04PowerTxt, feverPointTxt;
    public UILabel naDamage01Txt, naDamage02Txt, naDamage03Txt;

    /// <summary>
    /// True only between gameSetting and death or failure. Every attack and skill entry point
    /// checks it.
    /// </summary>
    bool monLive = false;
    /// <summary>
    /// isAttack and the companion flags block a second start of the same attack. isTotalSkill
    /// blocks every attack and every other skill while skill 1, 2 or 3 is playing.
    /// </summary>
    public bool isAttack = false, isArcherAttack = false, isSoceressAttack = false, isBarbarianAttack = false, isTumnusAttack = false, isTotalSkill = false;
    public bool isSkill01 = false, isSkill01PlayTimeFinish = false, isSkill02 = false, isSkill02PlayTimeFinish = false, isSkill03 = false, isSkill03PlayTimeFinish = false, isSkill04 = false, isSkill04PlayTimeFinish = false, isPowerUp = false, isFever = false, isTimer = false;
    /// <summary>
    /// Start clears it. While it is set, Update ends fever and skill 4 and keeps polling cooldowns,
    /// and loadMainScene raises the boss level.
    /// </summary>
    public static bool isFieldClear = false;
    bool isQuitPopup = false, isPaymentPopup = false, isFailPopup = false, isAdPopup = false, isNoAdPopup = false;
    /// <summary>
    /// Chooses which cover Update shows over skill 4 while it is in use. Start clears it and
    /// watchAD sets it.
    /// </summary>
    public static bool spendS4 = false;
    /// <summary>
    /// Starts as an empty delegate, so it is never null before the first attack picks one.
    /// </summary>
    System.Action chosenAttack = () => {}; // 초기화.

    /// <summary>
    /// Start fills it with attack01, attack02 and attack03. RandomAttack indexes into it.
    /// </summary>
    System.Action[] attackActions;
    /// <summary>
    /// lastrand starts at 0, so the first random attack can never be attack01.
    /// </summary>
    int rand, lastrand;

    /// <summary>
    /// Picks one of the three hero attacks but never the same one twice in a row. On a repeat it
    /// calls itself to roll again. With three choices each roll repeats with chance 1/3, so the
    /// recursion ends quickly.
    /// </summary>
    public void RandomAttack() {
        // If skill uses, attack not works.
        if (!isTotalSkill && !isAttack && monLive) {
            // Random.Range with int bounds excludes the upper bound, so rand is 0, 1 or 2.
            rand = Random.Range(0, attackActions.Length);
            if (rand == lastrand) 
                RandomAttack(); // 주사위를 다시 굴림(재귀함수 이용)
            else {
                // Sets isAttack before the chosen attack runs. Update clears it again right after
                // the call while the boss lives.
                normalAttackOn();
                chosenAttack = attackActions[rand];
                chosenAttack();
                lastrand = rand; // 이 후에 마지막 주사위를 갱신시켜 도는 상황
            }
        }
    }

    #region ● Archer Attack ●
    /// <summary>
    /// Starts the archer's shot. The damage lands 0.3 s later, when the fakeobj tween completes and
    /// calls checkArcherPower.
    /// </summary>
    public void ArcherAttack() {
        if (!isTotalSkill && !isArcherAttack && monLive) {
            isArcherAttack = true;
            Archer01SC.GetInstance().playShoot();
            GameObject effect = Instantiate(Resources.Load("Effect_Archer01"), ArrowPoint.transform.position, ArrowPoint.transform.rotation) as GameObject;
            Destroy(effect, 0.7f);
            // The rotation is used as a timer: its OnComplete callback runs once the 0.3 s
            // duration ends.
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(checkArcherPower);
        }
    }

    /// <summary>
    /// Reads the archer's power only when the hit lands, so any change in MyStatusSC during the 0.3
    /// s delay is counted.
    /// </summary>
    public void checkArcherPower() {
        MyStatusSC.GetInstance().checkArcherPower();
        archerPower = MyStatusSC.archerPower;
        GameObject effect = Instantiate(Resources.Load("Effect_ArcherDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.6f);
        archerDecreasehp();
    }

    /// <summary>
    /// Subtracts without clamping, so monsterhp may go below zero. Update treats any value at or
    /// below zero as death. The boss is released 0.1 s later.
    /// </summary>
    public void archerDecreasehp() {
        monsterhp -= archerPower;
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }
    #endregion
    #region ● Soceress Attack ●
    /// <summary>
    /// Same sequence as the archer, with a sound instead of a character animation: damage lands
    /// after 0.3 s and the release comes 0.1 s after that.
    /// </summary>
    public void SoceressAttack() {
        if (!isTotalSkill && !isSoceressAttack && monLive) {
            isSoceressAttack = true;
            GameObject effect = Instantiate(Resources.Load("Effect_Soceress01"), magicPoint.transform.position, magicPoint.transform.rotation) as GameObject;
            Destroy(effect, 0.7f);
            SoundManager.GetInstance().MakeSoceress01Sound();
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(checkSoceressPower);
        }
    }

    /// <summary>
    /// Asks MyStatusSC to recompute sorceress power, then copies the static result before applying
    /// the damage.
    /// </summary>
    public void checkSoceressPower() {
        MyStatusSC.GetInstance().checkSorceressPower();
        soceressPower = MyStatusSC.sorceressPower;
        GameObject effect = Instantiate(Resources.Load("Effect_SoceressDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.6f);
        soceressDecreasehp();
    }

    public void soceressDecreasehp() {
        monsterhp -= soceressPower;
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }
    #endregion
    #region ● Barbarian Attack ●
    /// <summary>
    /// Same timing as the other companions, driven by the barbarian's hammer animation.
    /// </summary>
    public void BarbarianAttack() {
        if (!isTotalSkill && !isBarbarianAttack && monLive) {
            isBarbarianAttack = true;
            Barbarian01SC.GetInstance().playHammer();
            GameObject effect = Instantiate(Resources.Load("Effect_Barbarian01"), HammerPoint.transform.position, HammerPoint.transform.rotation) as GameObject;
            Destroy(effect, 0.7f);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(checkBarbarianPower);
        }
    }

    /// <summary>
    /// Recomputes barbarian power at impact time, spawns the hit effect and applies the damage.
    /// </summary>
    public void checkBarbarianPower() {
        MyStatusSC.GetInstance().checkBarbarianPower();
        barbarianPower = MyStatusSC.barbarianPower;
        GameObject effect = Instantiate(Resources.Load("Effect_BarbarianDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.6f);
        barbarianDecreasehp();
    }

    public void barbarianDecreasehp() {
        monsterhp -= barbarianPower;
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }
    #endregion
    #region ● Tumnus Attack ●
    /// <summary>
    /// Same timing as the other companions, with a sound cue.
    /// </summary>
    public void TumnusAttack() {
        if (!isTotalSkill && !isTumnusAttack && monLive) {
            isTumnusAttack = true;
            GameObject effect = Instantiate(Resources.Load("Effect_Tumnus01"), NotePoint.transform.position, NotePoint.transform.rotation) as GameObject;
            Destroy(effect, 0.7f);
            SoundManager.GetInstance().MakeTumnus01Sound();
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(checkTumnusPower);
        }
    }

    /// <summary>
    /// Recomputes Tumnus power at impact time, spawns the hit effect and applies the damage.
    /// </summary>
    public void checkTumnusPower() {
        MyStatusSC.GetInstance().checkTumnusPower();
        tumnusPower = MyStatusSC.tumnusPower;
        GameObject effect = Instantiate(Resources.Load("Effect_TumnusDamage"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.6f);
        tumnusDecreasehp();
    }

    public void tumnusDecreasehp() {
        monsterhp -= tumnusPower;
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(damageFree);
    }
    #endregion
    #region ● Active Skill ●
    /// <summary>
    /// Skill 1 needs no other skill playing and its own cooldown finished. It zeroes the cooldown
    /// progress in TimeManager. It holds isTotalSkill until Update sees s01PlayTime reach zero, and
    /// it hits once after 0.3 s.
    /// </summary>
    public void useSkill1() {
        if (!isTotalSkill && !isSkill01 && monLive) {
            // Restarts the shown cooldown progress at zero, so the skill bar empties as soon as
            // the skill is used.
            TimeManager.skill01RemainTime = 0;
            //SkillTimer시간 0으로 setting

            isTotalSkill = true;
            isSkill01 = true;
            // After 0.3 s the camera shakes, the boss freezes and the damage is applied.
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(shakeSkill01);
            SoundManager.GetInstance().MakeSkill01Sound();
            GameObject effect = Instantiate(Resources.Load("Effect_Skill1_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 1.5f);
            // Skill 1 adds 10 fever points, so ten uses fill the fever bar.
            if (!isFever && !isPowerUp) {
                feverPoint += 10;
            }
        }
    }

    /// <summary>
    /// Shakes the camera and freezes the boss before the damage is applied.
    /// </summary>
    public void shakeSkill01() {
        CameraShake.GetInstance().shakeSkill01();
        BossMonSC.GetInstance().freezeAnim();
        checkSkill01Power();
    }

    /// <summary>
    /// Recomputes skill 1 power at impact time, then applies the damage.
    /// </summary>
    public void checkSkill01Power() {
        MyStatusSC.GetInstance().checkSkill1Power();
        skill01Power = MyStatusSC.skill1Power;
        skill01Decreasehp();
    }

    public void skill01Decreasehp() {
        monsterhp -= skill01Power;
        addExpSkill01();
    }

    /// <summary>
    /// Releases the boss freeze 0.5 s after skill 1's damage.
    /// </summary>
    public void addExpSkill01() {
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.5f, RotateMode.Fast).OnComplete(damageFree);
    }

    public void skill01PlayTimeFinishOn() {
        isSkill01PlayTimeFinish = true;
    }

    /// <summary>
    /// Called from Update once TimeManager reports skill 1's cooldown is over. It clears both flags
    /// so useSkill1 works again, hides the bar and cover, and resets TimeManager's count.
    /// </summary>
    public void s01CoolTimeFinish() {
        isSkill01 = false;
        isSkill01PlayTimeFinish = false;
        s1TimeBar.SetActive(false);
        s1Cover.SetActive(false);
        TimeManager.GetInstance().resetRemain01();
    }

    /// <summary>
    /// Works like skill 1, with a 0.35 s delay before the hit and 20 fever points.
    /// </summary>
    public void useSkill2() {
        if (!isTotalSkill && !isSkill02 && monLive) {
            TimeManager.skill02RemainTime = 0;
            //SkillTimer시간 0으로 setting

            isTotalSkill = true;
            isSkill02 = true;
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.35f, RotateMode.Fast).OnComplete(shakeSkill02);
            SoundManager.GetInstance().MakeSkill02Sound();
            GameObject effect = Instantiate(Resources.Load("Effect_Skill2_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 1.5f);
            if (!isFever && !isPowerUp) {
                feverPoint += 20;
            }
        }
    }

    /// <summary>
    /// Shakes the camera and freezes the boss before the damage is applied.
    /// </summary>
    public void shakeSkill02() {
        CameraShake.GetInstance().shakeSkill02();
        BossMonSC.GetInstance().freezeAnim();
        checkSkill02Power();
    }

    /// <summary>
    /// Recomputes skill 2 power at impact time, then applies the damage.
    /// </summary>
    public void checkSkill02Power() {
        MyStatusSC.GetInstance().checkSkill2Power();
        skill02Power = MyStatusSC.skill2Power;
        skill02Decreasehp();
    }

    public void skill02Decreasehp() {
        monsterhp -= skill02Power;
        addExpSkill02();
    }

    /// <summary>
    /// Releases the boss freeze 0.5 s after skill 2's damage.
    /// </summary>
    public void addExpSkill02() {
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.5f, RotateMode.Fast).OnComplete(damageFree);
    }

    public void skill02PlayTimeFinishOn() {
        isSkill02PlayTimeFinish = true;
    }

    /// <summary>
    /// Called from Update when TimeManager's skill 2 cooldown completes. It makes skill 2 usable
    /// again.
    /// </summary>
    public void s02CoolTimeFinish() {
        isSkill02 = false;
        isSkill02PlayTimeFinish = false;
        s2TimeBar.SetActive(false);
        s2Cover.SetActive(false);

        TimeManager.GetInstance().resetRemain02();
    }

    /// <summary>
    /// Skill 3 starts seven tweens on fakeobj at the same time. Only the 0.4 s one deals damage.
    /// The ones at 0.6, 0.8, 1.0, 1.2 and 1.4 s only shake and freeze, and the 2 s one releases the
    /// boss. The 2.1 s play time outlasts them all.
    /// </summary>
    public void useSkill3() {
        if (!isTotalSkill && !isSkill03 && monLive) {
            TimeManager.skill03RemainTime = 0;
            //SkillTimer시간 0으로 setting

            isTotalSkill = true;
            isSkill03 = true;
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.4f, RotateMode.Fast).OnComplete(shakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.6f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.8f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 1f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 1.2f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 1.4f, RotateMode.Fast).OnComplete(justShakeSkill03);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 2f, RotateMode.Fast).OnComplete(damageFree);
            SoundManager.GetInstance().MakeSkill03Sound();
            GameObject effect = Instantiate(Resources.Load("Effect_Skill3_01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 2.1f);
            if (!isFever && !isPowerUp) {
                // Skill 3 adds 30 fever points, the most of any skill.
                feverPoint += 30;
            }
        }
    }

    public void shakeSkill03() {
        CameraShake.GetInstance().shakeSkill03();
        BossMonSC.GetInstance().freezeAnim();
        checkSkill03Power();
    }

    /// <summary>
    /// Gives the repeated shakes of skill 3, with no damage.
    /// </summary>
    public void justShakeSkill03() {
        CameraShake.GetInstance().shakeSkill03();
        BossMonSC.GetInstance().freezeAnim();
    }

    /// <summary>
    /// Recomputes skill 3 power once, for its single damage hit.
    /// </summary>
    public void checkSkill03Power() {
        MyStatusSC.GetInstance().checkSkill3Power();
        skill03Power = MyStatusSC.skill3Power;
        skill03Decreasehp();
    }

    public void skill03Decreasehp() {
        monsterhp -= skill03Power;
        addExpSkill03();
    }

    public void addExpSkill03() {
    }

    public void skill03PlayTimeFinishOn() {
        isSkill03PlayTimeFinish = true;
    }

    /// <summary>
    /// Clears the skill lock and releases the boss in one call.
    /// </summary>
    public void skill03TotalSkillOff() {
        isTotalSkill = false;
        damageFree();
    }

    /// <summary>
    /// Called from Update when TimeManager's skill 3 cooldown completes. It makes skill 3 usable
    /// again.
    /// </summary>
    public void s03CoolTimeFinish() {
        isSkill03 = false;
        isSkill03PlayTimeFinish = false;
        s3TimeBar.SetActive(false);
        s3Cover.SetActive(false);
        TimeManager.GetInstance().resetRemain03();
    }

    /// <summary>
    /// Skill 4 turns on power-up for 30 s. It does not set isTotalSkill, so attacks and other
    /// skills keep working. It shows the tap button and hides the fever bar. While isPowerUp is
    /// true, no fever points are gained.
    /// </summary>
    public void useSkill4() {
        if (!isTotalSkill && !isSkill04 && monLive) {
            TimeManager.skill04RemainTime = 0;
            //SkillTimer시간 0으로 setting
            isSkill04 = true;
            isPowerUp = true;
            // Sets the flag on MyStatusSC too, so power checks made while the skill lasts can see
            // power-up.
            MyStatusSC.isPowerUp = true;
            tapButton.SetActive(true);
            GameObject effect = Instantiate(Resources.Load("Effect_PowerUp"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            // The effect lasts 30 s, the same as the reset value of s04PlayTime.
            Destroy(effect, 30f);
            SoundManager.GetInstance().MakeSkill04Sound();
            SoundManager.GetInstance().playHeartBeatSound();
            feverBarObj.SetActive(false);
        }
    }

    public void skill04PlayTimeOn() {
        isSkill04PlayTimeFinish = true;
    }

    /// <summary>
    /// Clears the skill 4 flags and both covers once TimeManager reports the cooldown finished.
    /// </summary>
    public void s04CoolTimeFinish() {
        isSkill04 = false;
        isSkill04PlayTimeFinish = false;
        s4TimeBar.SetActive(false);
        s4Cover.SetActive(false);
        s4AdCover.SetActive(false);
        TimeManager.GetInstance().resetRemain04();
    }
    #endregion
    #region ● Add Skill Time By Tap ●
    /// <summary>
    /// Each tap adds 0.1 to the cooldown progress. The bar shows progress divided by
    /// MyStatusSC.coolTime1, so with a cooldown of 10 one tap moves the bar by 0.01.
    /// </summary>
    public void addSkill01Time() {
        TimeManager.skill01RemainTime += 0.1f;
        SoundManager.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect01.gameObject.GetComponent<UIPlayTween>().Play(true);
        GameObject effect = Instantiate(Resources.Load("Effect_SkillTimeText01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.5f);
    }

    /// <summary>
    /// Same as addSkill01Time, for skill 2's cooldown progress.
    /// </summary>
    public void addSkill02Time() {
        TimeManager.skill02RemainTime += 0.1f;
        SoundManager.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect02.gameObject.GetComponent<UIPlayTween>().Play(true);
        GameObject effect = Instantiate(Resources.Load("Effect_SkillTimeText02"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.5f);
    }

    /// <summary>
    /// Same as addSkill01Time, for skill 3's cooldown progress.
    /// </summary>
    public void addSkill03Time() {
        TimeManager.skill03RemainTime += 0.1f;
        SoundManager.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect03.gameObject.GetComponent<UIPlayTween>().Play(true);
        GameObject effect = Instantiate(Resources.Load("Effect_SkillTimeText03"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.5f);
    }

    /// <summary>
    /// Same as addSkill01Time, for skill 4's cooldown progress.
    /// </summary>
    public void addSkill04Time() {
        TimeManager.skill04RemainTime += 0.1f;
        SoundManager.GetInstance().MakeAddSkillTimeSound();
        addSkillTimeEffect04.gameObject.GetComponent<UIPlayTween>().Play(true);
        GameObject effect = Instantiate(Resources.Load("Effect_SkillTimeText04"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        Destroy(effect, 0.5f);
    }
    #endregion
    #region ● Tap Attack ●
    /// <summary>
    /// RandomAttack sets this flag and Update clears it, so only one hero attack starts per check.
    /// </summary>
    public void normalAttackOn() { isAttack = true; }
    public void normalAttackOff() { isAttack = false; }

        #region ● Attack 01 ●
        /// <summary>
        /// Plays the hero's first swing. Both tweens end after 0.1 s: one applies damage through
        /// shakeNormal, the other plays the damage number tween.
        /// </summary>
        public void attack01() {
            Hero001SC.GetInstance().playAttack01();
            GameObject effect = Instantiate(Resources.Load("Effect_Attack01"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 0.5f);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(attack01DamageEffect);
            if (!isFever && !isPowerUp) {
                feverPoint += 1;
            }
        }

        /// <summary>
        /// Plays the tween on NAdamage01. Update keeps its label set to the current hero power.
        /// </summary>
        public void attack01DamageEffect() {
            NAdamage01.gameObject.GetComponent<UIPlayTween>().Play(true);
        }
        #endregion
        #region ● Attack 02 ●
        /// <summary>
        /// Second swing. Timing and fever gain are the same as attack01.
        /// </summary>
        public void attack02() {
            Hero001SC.GetInstance().playAttack02();
            GameObject effect = Instantiate(Resources.Load("Effect_Attack02"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 0.5f);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(attack02DamageEffect);
            if (!isFever && !isPowerUp) {
                feverPoint += 1;
            }
        }

        /// <summary>
        /// Plays the tween on NAdamage02.
        /// </summary>
        public void attack02DamageEffect() {
            NAdamage02.gameObject.GetComponent<UIPlayTween>().Play(true);
        }
        #endregion
        #region ● Attack 03 ●
        /// <summary>
        /// Third swing. Timing and fever gain are the same as attack01.
        /// </summary>
        public void attack03() {
            Hero001SC.GetInstance().playAttack03();
            GameObject effect = Instantiate(Resources.Load("Effect_Attack03"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            Destroy(effect, 0.5f);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(shakeNormal);
            fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.Fast).OnComplete(attack03DamageEffect);
            if (!isFever && !isPowerUp) {
                feverPoint += 1;
            }
        }

        /// <summary>
        /// Plays the tween on NAdamage03.
        /// </summary>
        public void attack03DamageEffect() {
            NAdamage03.gameObject.GetComponent<UIPlayTween>().Play(true);
        }

        #endregion
    #endregion
    #region ● Damage System ●
    /// <summary>
    /// Shared impact step for all three hero attacks: it chooses the shake by power-up, freezes the
    /// boss, applies hero damage and releases the boss 0.3 s later.
    /// </summary>
    public void shakeNormal() {
        if (isPowerUp) { // 스킬 4 사용 시 몬스터 파르르 떨리는 효과
            CameraShake.GetInstance().shakeSkill04();
        } else {
            CameraShake.GetInstance().shakeCam();
        }
        BossMonSC.GetInstance().freezeAnim();
        decreaseHP();
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.3f, RotateMode.Fast).OnComplete(damageFree);
    }

    /// <summary>
    /// Every damage path ends here, so BossMonSC leaves the freeze that freezeAnim started.
    /// </summary>
    public void damageFree() { BossMonSC.GetInstance().damagefree(); }

    /// <summary>
    /// Refreshes hero power first, so the damage matches what MyStatusSC reports at the moment of
    /// impact.
    /// </summary>
    public void decreaseHP() {
        checkPower();
        monsterhp -= heroPower;
    }

    public void checkPower() {
        MyStatusSC.GetInstance().checkMyPower();
        heroPower = MyStatusSC.myPower;
    }
    #endregion
    #region ● Fever System ●
    /// <summary>
    /// Starts the fever visuals and sounds only. Update sets isFever, the 10 s countdown and the
    /// tap button.
    /// </summary>
    public void fevermodeOn() {
        GameObject effect = Instantiate(Resources.Load("Effect_Fever"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // The effect lives for 12 s, while fever lasts for feverTimeLimit, 10 s by default.
        Destroy(effect, 12f);
        SoundManager.GetInstance().MakeFeverStartSound();
        SoundManager.GetInstance().playHeartBeatSound();
        tapInfo.SetActive(true);
        FeverThumb.SetActive(true);
    }

    public void hideTapInfo() {
        tapInfo.SetActive(false);
    }
    #endregion
    #region ● Mission Result ●
    /// <summary>
    /// Saves player state and skill cooldowns, and raises the boss level only if the field was
    /// cleared. The time scale goes back to 1 before the load, because the popups may have paused
    /// the game.
    /// </summary>
    public void loadMainScene() {
        MyStatusSC.GetInstance().saveMyState();
        TimeManager.GetInstance().saveAllRemainTime();
        if (isFieldClear) { MyStatusSC.GetInstance().addBossLevel(); }
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// Must run before Update relies on monLive. Start calls it after bossLevel is read from
    /// MyStatusSC.
    /// </summary>
    public void gameSetting() {
        monshpSetting();
        monLive = true;
    }
    public void monshpSetting() {
        // Max hit points are bossLevel² × 120000 + 10000: level 0 gives 10000, level 2 gives
        // 490000. The product is int arithmetic and stays exact while bossLevel is at most 133. At
        // 134, 134×134×120000 = 2,154,720,000 exceeds the int range.
        monsterMaxhp = bossLevel * bossLevel * 120000 + 10000;
        monsterhp = monsterMaxhp;
        showTimer();
        bossTimerOn();
    }

    /// <summary>
    /// Raises the floor by one, stopping at 10.
    /// </summary>
    public void addFloor() {
        if(currentFloor < 10) {
            currentFloor++;
        }
    }
    #endregion
    #region ● Boss Timer ●
    public void showTimer() { bossTimer.SetActive(true); }
    /// <summary>
    /// Update counts bossTimeLimit down only while isTimer is true.
    /// </summary>
    public void bossTimerOn() { isTimer = true; }
    public void bossTimerOff() {
        isTimer = false;
    }

    #endregion
    #region ● Mission Fail ●
    /// <summary>
    /// Clearing monLive stops every attack and skill. The quit button appears 2 s later through the
    /// fakeobj tween, and the fail flag makes the back button return to the main scene.
    /// </summary>
    public void missionFail() {
        monLive = false;
        failPopup.SetActive(true);
        fakeobj.transform.DORotate(new Vector3(0, -90, 0), 2f, RotateMode.Fast).OnComplete(showQuitButton);
        isFailPopup = true;
    }

    public void showQuitButton() { quitButton.SetActive(true); }
    #endregion
    #region ● Mission Succeed ●
    /// <summary>
    /// Shows the result popup and sets the flag that makes the back button load the main scene.
    /// </summary>
    public void missionSucceed() {
        paymentPopup.SetActive(true);
        isPaymentPopup = true;
    }
    #endregion
    #region ● Quit System ●
    /// <summary>
    /// Pauses the game by setting the time scale to 0. Tweens and Update countdowns that use scaled
    /// time stop until hideQuitPopup sets it back to 1.
    /// </summary>
    public void showQuitPopup() {
        quitPopup.SetActive(true);
        isQuitPopup = true;
        Time.timeScale = 0f;
    }

    public void hideQuitPopup() {
        quitPopup.SetActive(false);
        isQuitPopup = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Also pauses through the time scale, like the quit popup.
    /// </summary>
    public void showAdPopup() {
        adPopup.SetActive(true);
        isAdPopup = true;
        Time.timeScale = 0f;
    }

    public void hideAdPopup() {
        adPopup.SetActive(false);
        isAdPopup = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Does not change the time scale. hideNoAdPopup closes the ad popup too, and that resumes the
    /// game.
    /// </summary>
    public void showNoAdPopup() {
        NoAdPopup.SetActive(true);
        isNoAdPopup = true;
    }

    public void hideNoAdPopup() {
        NoAdPopup.SetActive(false);
        isNoAdPopup = false;
        hideAdPopup();
    }

    public void okBossAd() {
        ADManagerSC.GetInstance().ShowRewardedAd_Boss();
    }

    /// <summary>
    /// Sets skill 4's cooldown progress to MyStatusSC.coolTime4, closes the ad popup and resumes
    /// the game. It sets spendS4, so skill 4 shows its normal cover instead of the ad cover.
    /// </summary>
    public void watchAD() {
        TimeManager.skill04RemainTime = MyStatusSC.coolTime4;
        hideAdPopup();
        spendS4 = true;
    }
    public void deleteData() {
        PlayerPrefs.DeleteAll();
    }
    #endregion
    #region ● TEST ▶ RESULT / QUIT / RETURN / RESUME ●
    /// <summary>
    /// The same priority chain as the Android back key in Update. With no popup open it opens quit;
    /// otherwise it closes quit, no-ad (with ad) or ad, in that order. From a result or fail popup
    /// it loads the main scene.
    /// </summary>
    public void testQuit() {
        if (!isQuitPopup && !isPaymentPopup && !isFailPopup && !isAdPopup && !isNoAdPopup) {
            showQuitPopup();
        } else if (isQuitPopup) {
            hideQuitPopup();
        } else if (isNoAdPopup) {
            hideNoAdPopup();
        } else if (isAdPopup) {
            hideAdPopup();
        } else if(isPaymentPopup || isFailPopup) {
            loadMainScene();
        }
    }
    #endregion
    /// <summary>
    /// Spawns the hero, fills attackActions, reads level and power from MyStatusSC, then sets up
    /// hit points and the timer. All four skills start in the finished play-time state, so they
    /// stay locked until TimeManager reports their cooldowns complete.
    /// </summary>
    void Start() {
        HeroSpawner.GetInstance().instantiateStartHero();
        // Must be set before the first Update, because RandomAttack indexes into this array.
        attackActions = new System.Action[]{attack01, attack02, attack03};


        bossLevel = MyStatusSC.bossLevel;
        currentFloor = 10;
        heroLevel = MyStatusSC.myLevel;
        heroPower = MyStatusSC.myPower;
        gameSetting();
        // Marks every skill as used and finished, so Update polls TimeManager's cooldown progress
        // at once instead of allowing use at the start of the fight.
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
        feverBarObj.SetActive(true);

        // Each skill button and companion is shown only when its MyStatusSC index is 1. Other
        // values keep the lock or hidden state set in the scene.
        if(MyStatusSC.skill2Index == 1) {
            s2Button.SetActive(true);
            s2Lock.SetActive(false);
        }

        if(MyStatusSC.skill3Index == 1) {
            s3Button.SetActive(true);
            s3Lock.SetActive(false);
        }

        if(MyStatusSC.skill4Index == 1) {
            s4Button.SetActive(true);
            s4Lock.SetActive(false);
        }

        if(MyStatusSC.archerIndex == 1) {
            archer.SetActive(true);
        }
        if(MyStatusSC.sorceressIndex == 1) {
            sorceress.SetActive(true);
        }
        if(MyStatusSC.barbarianIndex == 1) {
            barbarian.SetActive(true);
        }
        if(MyStatusSC.tumnusIndex == 1) {
            tumnus.SetActive(true);
        }
    }

    /// <summary>
    /// Each frame it refreshes the labels, runs the attack countdowns while the boss lives, checks
    /// for death and the boss timer, and updates fever. It then steps each skill through play time,
    /// cooldown polling and reset, and handles the Android back key.
    /// </summary>
    void Update() {

        bossLevelTxt.text = "" + bossLevel;
        // The floor label always reads out of 10, matching the cap in addFloor.
        floorTxt.text = "" + currentFloor + "/ 10";

        monhpTxt.text = "" + Mathf.Round(monsterhp);
        heroLevelTxt.text = "" + heroLevel;
        heroPowerTxt.text = "" + heroPower;
        bossTimeTxt.text = "" + Mathf.FloorToInt(bossTimeLimit);
        s01PowerTxt.text = "" + MyStatusSC.skill1Power;
        s02PowerTxt.text = "" + MyStatusSC.skill2Power;
        s03PowerTxt.text = "" + MyStatusSC.skill3Power;
        s04PowerTxt.text = "" + MyStatusSC.skill4Power;
        feverPointTxt.text = "FeverPoint " + feverPoint;
        naDamage01Txt.text = "" + MyStatusSC.myPower;
        naDamage02Txt.text = "" + MyStatusSC.myPower;
        naDamage03Txt.text = "" + MyStatusSC.myPower;

        if (monsterhp > 0) {
            attackTime -= Time.deltaTime;
            // Companion countdowns run only when MainSceneSC shows that companion.
            if (MainSceneSC.isShowArcher) { archerAttackTime -= Time.deltaTime; }
            if (MainSceneSC.isShowSorcer) { soceressAttackTime -= Time.deltaTime; }
            if (MainSceneSC.isShowBarbar) { barbarianAttackTime -= Time.deltaTime; }
            if (MainSceneSC.isShowTumnus) { tumnusAttackTime -= Time.deltaTime; }
            if (attackTime <= 0) {
                attackTime = 1.0f;
                RandomAttack();
                // Clears the flag in the same frame, so the guard in RandomAttack never blocks the
                // next 1 s tick.
                if (monLive) { isAttack = false; }
            }
            if (archerAttackTime <= 0) {
                archerAttackTime = 1.9f;
                ArcherAttack();
                if (monLive) { isArcherAttack = false; }
            }
            if (soceressAttackTime <= 0) {
                soceressAttackTime = 2.7f;
                SoceressAttack();
                if (monLive) { isSoceressAttack = false; }
            }
            if (barbarianAttackTime <= 0) {
                barbarianAttackTime = 4.3f;
                BarbarianAttack();
                if (monLive) { isBarbarianAttack = false; }
            }
            if (tumnusAttackTime <= 0) {
                tumnusAttackTime = 3.3f;
                TumnusAttack();
                if (monLive) { isTumnusAttack = false; }
            }
            // During fever or power-up, isAttack is also cleared 0.1 s after it is set.
            if (isAttack) {
                if (isFever || isPowerUp) {
                    tapAttackTime -= Time.deltaTime;
                    if (tapAttackTime <= 0) {
                        tapAttackTime = 0.1f;
                        if (monLive) { normalAttackOff(); }
                    }
                }
            }
        }

        // monsterMaxhp is at least 10000 after gameSetting, so this division runs after Start has
        // set it.
        monhpBar.value = monsterhp / monsterMaxhp;

        // 몬스터 죽음
        if (monsterhp <= 0 && monLive) {
            BossMonSC.GetInstance().deathOn();
            monLive = false;
        }

        // 타이머
        if (isTimer) {
            bossTimeLimit -= Time.deltaTime;
            // Divides by a fixed 600, so the bar is correct only while bossTimeLimit starts at
            // 600.
            bossTimerBar.value = bossTimeLimit / 600f;
            if (bossTimeLimit <= 0 || monsterhp <= 0) {
                bossTimerOff();
                if (monLive) {
                    missionFail();
                }
            }
        }

        // 스킬 게이지
        feverBar.value = feverPoint / 100f;
        // Example: 70 points plus a skill 3 use (30) reaches 100. Fever starts, and the points go
        // back to 0.
        if (feverPoint >= 100) {
            isFever = true;
            feverPoint = 0;
            fevermodeOn();
            tapButton.SetActive(true);
        }
        if (isFever) {
            // While fever lasts, the bar shows remaining fever time instead of points, overwriting
            // the value set just above.
            feverBar.value = feverTimeLimit / 10f;
            feverTimeLimit -= Time.deltaTime;
            if (feverTimeLimit <= 0 || isFieldClear) {
                isFever = false;
                feverTimeLimit = 10f;
                FeverThumb.SetActive(false);
                // The tap button and the heartbeat are shared by fever and power-up; they stay on
                // while either mode is still active.
                if (!isPowerUp) {
                    SoundManager.GetInstance().stopHeartBeatSound();
                    tapButton.SetActive(false);
                }
            }
        }

        // Cooldown progress divided by MyStatusSC.coolTime1 fills the bar from 0 to 1.
        skill1TimeBar.value = s01Time / MyStatusSC.coolTime1;

        // Counts the 0.3 s play time. At zero it lets the other actions run again and shows the
        // cooldown bar.
        if (isSkill01) {
            s1Cover.SetActive(true);
            s01PlayTime -= Time.deltaTime;
            if (s01PlayTime <= 0) {
                isSkill01PlayTimeFinish = true;
                s1TimeBar.SetActive(true);
                isTotalSkill = false;
            }
        }

        // Once play time is over, s01PlayTime is set back to 0.3 every frame and the cooldown
        // progress is copied from TimeManager. This runs until s01CoolTimeFinish clears the flags.
        if (isSkill01PlayTimeFinish || isFieldClear) {
            s01PlayTime = 0.3f;
            TimeManager.GetInstance().checkS01RemainTime();
            s01Time = TimeManager.skill01RemainTime;
        }

        if (TimeManager.coolTimeFinish01) {
            s01CoolTimeFinish();
        }
        

        // Same steps as skill 1, with a 0.35 s play time and coolTime2.
        skill2TimeBar.value = s02Time / MyStatusSC.coolTime2;

        if (isSkill02) {
            s2Cover.SetActive(true);
            s02PlayTime -= Time.deltaTime;
            if (s02PlayTime <= 0) {
                isSkill02PlayTimeFinish = true;
                s2TimeBar.SetActive(true);
                isTotalSkill = false;
            }
        }

        if (isSkill02PlayTimeFinish || isFieldClear) {
            s02PlayTime = 0.35f;
            TimeManager.GetInstance().checkS02RemainTime();
            s02Time = TimeManager.skill02RemainTime;
        }

        if (TimeManager.coolTimeFinish02) {
            s02CoolTimeFinish();
        }

        // Same steps as skill 1, with a 2.1 s play time and coolTime3.
        skill3TimeBar.value = s03Time / MyStatusSC.coolTime3;

        if (isSkill03) {
            s3Cover.SetActive(true);
            s03PlayTime -= Time.deltaTime;
            if (s03PlayTime <= 0) {
                isSkill03PlayTimeFinish = true;
                s3TimeBar.SetActive(true);
                isTotalSkill = false;
            }
        }

        if (isSkill03PlayTimeFinish || isFieldClear) {
            s03PlayTime = 2.1f;
            TimeManager.GetInstance().checkS03RemainTime();
            s03Time = TimeManager.skill03RemainTime;
        }

        if (TimeManager.coolTimeFinish03) {
            s03CoolTimeFinish();
        }

        // Two bars: cooldown progress, and the remaining part of the 30 s power-up.
        skill4TimeBar.value = s04Time / MyStatusSC.coolTime4;
        skill4PlayTimeBar.value = s04PlayTime / 30f;

        if (isSkill04) {
            s4PlayTimeBar.SetActive(true);
            // Shows the ad cover until watchAD sets spendS4, and the normal cover after that.
            if (!spendS4) {
                s4AdCover.SetActive(true);
            }
            else {
                s4Cover.SetActive(true);
            }
            s04PlayTime -= Time.deltaTime;
            // A cleared field ends power-up at once, even with play time left.
            if (s04PlayTime <= 0 || isFieldClear) {
                isSkill04PlayTimeFinish = true;
                s4TimeBar.SetActive(true);
                feverBarObj.SetActive(true);
                // The heartbeat keeps playing while fever is still on.
                if (!isFever) {
                    SoundManager.GetInstance().stopHeartBeatSound();
                }
            }
        }

        // Ends power-up on both objects and sets the 30 s play time back. The tap button stays on
        // if fever still needs it.
        if (isSkill04PlayTimeFinish || isFieldClear) {
            isPowerUp = false;
            MyStatusSC.isPowerUp = false;
            s04PlayTime = 30f;
            s4PlayTimeBar.SetActive(false);
            TimeManager.GetInstance().checkS04RemainTime();
            s04Time = TimeManager.skill04RemainTime;
            if (!isFever) {
                tapButton.SetActive(false);
            }
        }

        if (TimeManager.coolTimeFinish04) {
            s04CoolTimeFinish();
        }

        #region ● Android Back Button ▶ Quit ●
        // The Android back key follows the same priority chain as testQuit.
        if (Application.platform == (RuntimePlatform.Android)) {
            if (Input.GetKeyUp(KeyCode.Escape)) {
                if (!isQuitPopup && !isPaymentPopup && !isFailPopup && !isAdPopup && !isNoAdPopup) {
                    showQuitPopup();
                } else if (isQuitPopup) {
                    hideQuitPopup();
                } else if (isNoAdPopup) {
                    hideNoAdPopup();
                } else if (isAdPopup) {
                    hideAdPopup();
                } else if (isPaymentPopup || isFailPopup) {
                    loadMainScene();
                }
            }
        }
        #endregion
    }
}

/*
 * Runs one tower fight: it sets a monster's HP from the tower level, lands timed automatic hits
 * from the hero and up to four companions, and handles four skills, a fever mode, a boss timer and
 * the end-of-fight popups. Each hit is a chain of DOTween rotations on fakeobj whose OnComplete
 * callbacks act as delays: a callback reads the current power from MyStatusSC, subtracts it from
 * monsterhp, and a later tween calls damageFree on TowerMonSC. Update does all per-frame work: it
 * counts down the attack, skill, fever and boss timers, detects death and timeout, and polls
 * TimeManager for skill cooldowns. Start must run first, because it fills attackActions and sets
 * monLive through gameSetting.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TowerPlaySC : Singleton<TowerPlaySC>
{
	/// <summary>
	/// Seconds until the next automatic hero attack. Update resets it to the literal 1.0 after each
	/// attack, so a changed initial value only moves the first attack.
	/// </summary>
	public float attackTime = 1.0f;
	/// <summary>
	/// While isAttack is set, Update counts this down and clears isAttack through normalAttackOff
	/// when it reaches zero, then restores the literal 0.1.
	/// </summary>
	public float tapAttackTime = 0.1f;
	/// <summary>
	/// Set by RandomAttack and checked by it, so a second attack cannot start while one is flagged.
	/// Update clears it right after its own timed call while the monster lives. A call from
	/// elsewhere leaves it set until the tapAttackTime countdown runs out.
	/// </summary>
	public bool isAttack;

	/// <summary>
	/// Companion countdowns, which Update reduces only while the matching MainSceneSC show flag is
	/// set. Update resets each one to its literal (1.9, 2.7, 4.3 or 3.3), not to the field's
	/// initial value, so changing these only shifts the first attack.
	/// </summary>
	public float archerAttackTime = 1.9f;
	public float soceressAttackTime = 2.7f;
	public float barbarianAttackTime = 4.3f;
	public float tumnusAttackTime = 3.3f;
	/// <summary>
	/// Per-companion busy flags that stop a companion attack from starting again. Update clears
	/// each one right after calling that companion's attack, but only while monLive is true.
	/// </summary>
	public bool isArcherAttack;
	public bool isSoceressAttack;
	public bool isBarbarianAttack;
	public bool isTumnusAttack;

	/// <summary>
	/// Set from monshpSetting and lowered by every hit without a floor, so it can go below zero.
	/// Update shows it rounded and treats any value at or below zero as death.
	/// </summary>
	public float monsterhp;
	public float monsterMaxhp;

	/// <summary>
	/// Cached copies of MyStatusSC statics. Each is refreshed just before it is subtracted, so a
	/// power change takes effect on the next hit.
	/// </summary>
	public float heroPower;
	public float archerPower;
	public float soceressPower;
	public float barbarianPower;
	public float tumnusPower;

	public float skill01Power;
	public float skill02Power;
	public float skill03Power;
	public float skill04Power;

	/// <summary>
	/// True while skill 1, 2 or 3 is playing. It blocks every companion and hero attack and the
	/// other skills. Update clears it when that skill's play time runs out. Skill 4 never sets it,
	/// so attacks keep going during power-up.
	/// </summary>
	public bool isTotalSkill;

	/// <summary>
	/// Play-time countdowns for skills 1 to 4. Update resets them to these same literals once a
	/// skill's play time has finished, or when the field is clear.
	/// </summary>
	public float s01PlayTime = 0.3f;
	public float s02PlayTime = 0.35f;
	public float s03PlayTime = 2.1f;
	public float s04PlayTime = 30f;

	/// <summary>
	/// isSkill0N stays true from use until TimeManager reports that the cooldown has finished.
	/// isSkill0NPlayTimeFinish is true from the end of the play time until then, and while it is
	/// set Update polls TimeManager every frame.
	/// </summary>
	public bool isSkill01;
	public bool isSkill01PlayTimeFinish;

	public bool isSkill02;
	public bool isSkill02PlayTimeFinish;

	public bool isSkill03;
	public bool isSkill03PlayTimeFinish;

	public bool isSkill04;
	public bool isSkill04PlayTimeFinish;

	/// <summary>
	/// Remaining cooldown copied from TimeManager each frame while that skill's play time is
	/// finished. The skill bars divide it by MyStatusSC.coolTimeN.
	/// </summary>
	public float s01Time;
	public float s02Time;
	public float s03Time;
	public float s04Time;

	public int heroLevel;
	public int heroStr;
	public int heroInt;

	/// <summary>
	/// Marks skill 4 as active. It is mirrored into MyStatusSC.isPowerUp, stops fever points from
	/// being added and switches shakeNormal to the stronger shake.
	/// </summary>
	public bool isPowerUp;

	/// <summary>
	/// Reaching 100 starts fever. Update then resets it to 0 and runs the fever for feverTimeLimit
	/// seconds.
	/// </summary>
	public float feverPoint;
	public bool isFever;

	/// <summary>
	/// Static, so it outlives this scene object. Start sets it to 10, and addFloor never raises it
	/// past 10.
	/// </summary>
	public static int currentFloor;
	public int towerLevel;

	/// <summary>
	/// Used as a tween target. Its rotation tweens, each adding -90° about Y in world space, act as
	/// timers whose OnComplete callbacks apply damage and effects.
	/// </summary>
	public GameObject fakeobj;
	public GameObject bossTimer;
	public GameObject tapButton;
	public GameObject tapInfo;

	public GameObject ArrowPoint;
	public GameObject magicPoint;
	public GameObject HammerPoint;
	public GameObject NotePoint;

	public GameObject FeverThumb;
	public GameObject feverBarObj;

	public GameObject NAdamage01;
	public GameObject NAdamage02;
	public GameObject NAdamage03;

	/// <summary>
	/// While true, Update runs down bossTimeLimit and checks for timeout.
	/// </summary>
	public bool isTimer;

	public GameObject paymentPopup;
	public GameObject failPopup;
	public GameObject quitButton;

	public GameObject DiaIcon;

	public GameObject quitPopup;
	public GameObject adPopup;
	public GameObject NoAdPopup;

	public UIProgressBar monhpBar;
	public UIProgressBar bossTimerBar;
	public UIProgressBar feverBar;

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

	public GameObject s1Cover;
	public GameObject s2Cover;
	public GameObject s3Cover;
	public GameObject s4Cover;
	public GameObject s4AdCover;

	public GameObject s2Lock;
	public GameObject s3Lock;
	public GameObject s4Lock;

	public GameObject s2Button;
	public GameObject s3Button;
	public GameObject s4Button;

	public GameObject addSkillTimeEffect01;
	public GameObject addSkillTimeEffect02;
	public GameObject addSkillTimeEffect03;
	public GameObject addSkillTimeEffect04;

	public GameObject archer;
	public GameObject sorceress;
	public GameObject barbarian;
	public GameObject tumnus;

	public UILabel towerLevelTxt;
	public UILabel floorTxt;
	public UILabel monhpTxt;
	public UILabel heroPowerTxt;
	public UILabel heroLevelTxt;
	public UILabel bossTimeTxt;
	public UILabel s01PowerTxt;
	public UILabel s02PowerTxt;
	public UILabel s03PowerTxt;
	public UILabel s04PowerTxt;
	public UILabel feverPointTxt;
	public UILabel naDamage01Txt;
	public UILabel naDamage02Txt;
	public UILabel naDamage03Txt;

	/// <summary>
	/// True from gameSetting until the monster dies or the mission fails. Every attack and skill
	/// entry point returns early when it is false.
	/// </summary>
	bool monLive;

	/// <summary>
	/// Update lowers bossTimeLimit each frame while isTimer is set and divides it by a literal 60
	/// for the bar, so the bar is full only for a 60-second start. feverTimeLimit is reset to a
	/// literal 10 when fever ends.
	/// </summary>
	public float bossTimeLimit = 60f;
	public float feverTimeLimit = 10f;

	/// <summary>
	/// Filled in Start with the three hero attacks. lastrand starts at 0 and remembers the previous
	/// pick, and chosenAttack starts as a no-op until RandomAttack assigns it.
	/// </summary>
	private Action[] attackActions;
	private int rand;
	private int lastrand;
	Action chosenAttack = () => { };

	/// <summary>
	/// Static flag that Start resets to false. When it is true, loadMainScene raises the tower
	/// level, and Update ends fever, every skill play time and power-up.
	/// </summary>
	public static bool isFieldClear;

	/// <summary>
	/// Open-popup flags that set which popup the back action in testQuit and Update closes first.
	/// </summary>
	bool isQuitPopup;
	bool isPaymentPopup;
	bool isFailPopup;
	bool isAdPopup;
	bool isNoAdPopup;

	/// <summary>
	/// Start resets it to false and watchAD sets it. While skill 4 is active, Update shows
	/// s4AdCover when it is false and s4Cover when it is true.
	/// </summary>
	public static bool spendS4;

	/// <summary>
	/// Picks one of the hero attacks, never the same index twice in a row. lastrand starts at 0, so
	/// the very first pick cannot be attack01. With three actions, each pick repeats with a chance
	/// of one in three and just retries. attackActions needs at least two entries and must be
	/// filled by Start.
	/// </summary>
	public void RandomAttack()
	{
		if (isTotalSkill || isAttack || !monLive) return;
		rand = UnityEngine.Random.Range(0, attackActions.Length);
		if (rand == lastrand)
			{
			// A repeat of the previous index retries through recursion rather than a loop, so no
			// attack runs on that pick.
			RandomAttack();
			}
		else
			{
			// isAttack is raised before the attack runs, so any nested call during the attack hits
			// the guard above.
			normalAttackOn();
			chosenAttack = attackActions[rand];
			chosenAttack();
			lastrand = rand;
			}
	}

	/// <summary>
	/// Chain: a 0.3 s tween calls checkArcherPower, which refreshes the power, spawns the hit
	/// effect and calls archerDecreasehp. That subtracts the damage and, after a further 0.1 s
	/// tween, releases the monster through damageFree.
	/// </summary>
	public void ArcherAttack()
	{
		if (isTotalSkill || isArcherAttack || !monLive) return;
		isArcherAttack = true;
		Singleton<Archer01SC>.GetInstance().playShoot();
		// Resources.Load returns an Object, so the clone is cast to GameObject and destroyed 0.7 s
		// later.
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_Archer01"), ArrowPoint.transform.position, ArrowPoint.transform.rotation) as GameObject;
		Destroy(attackEffect, 0.7f);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(checkArcherPower);
	}
	public void checkArcherPower()
	{
		// Asks MyStatusSC to recompute first, then copies its static, so the hit uses the current
		// value.
		Singleton<MyStatusSC>.GetInstance().checkArcherPower();
		archerPower = MyStatusSC.archerPower;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_ArcherDamage"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attackEffect, 0.6f);
		archerDecreasehp();
	}
	public void archerDecreasehp()
	{
		monsterhp = monsterhp - archerPower;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}

	/// <summary>
	/// Same chain and timings as the archer attack, but with a sound in place of a character
	/// animation.
	/// </summary>
	public void SoceressAttack()
	{
		if (isTotalSkill || isSoceressAttack || !monLive) return;
		isSoceressAttack = true;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_Soceress01"), magicPoint.transform.position, magicPoint.transform.rotation) as GameObject;
		Destroy(attackEffect, 0.7f);
		Singleton<SoundManager>.GetInstance().MakeSoceress01Sound();
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(checkSoceressPower);
	}
	public void checkSoceressPower()
	{
		Singleton<MyStatusSC>.GetInstance().checkSorceressPower();
		soceressPower = MyStatusSC.sorceressPower;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_SoceressDamage"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attackEffect, 0.6f);
		soceressDecreasehp();
	}
	public void soceressDecreasehp()
	{
		monsterhp = monsterhp - soceressPower;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}

	/// <summary>
	/// Same 0.3 s then 0.1 s chain as the archer attack, with the barbarian's hammer animation.
	/// </summary>
	public void BarbarianAttack()
	{
		if (isTotalSkill || isBarbarianAttack || !monLive) return;
		isBarbarianAttack = true;
		Singleton<Barbarian01SC>.GetInstance().playHammer();
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_Barbarian01"), HammerPoint.transform.position, HammerPoint.transform.rotation) as GameObject;
		Destroy(attackEffect, 0.7f);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(checkBarbarianPower);
	}
	public void checkBarbarianPower()
	{
		Singleton<MyStatusSC>.GetInstance().checkBarbarianPower();
		barbarianPower = MyStatusSC.barbarianPower;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_BarbarianDamage"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attackEffect, 0.6f);
		barbarianDecreasehp();
	}
	public void barbarianDecreasehp()
	{
		monsterhp = monsterhp - barbarianPower;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}

	/// <summary>
	/// Same chain as the sorceress attack, with its own effect and sound.
	/// </summary>
	public void TumnusAttack()
	{
		if (isTotalSkill || isTumnusAttack || !monLive) return;
		isTumnusAttack = true;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_Tumnus01"), NotePoint.transform.position, NotePoint.transform.rotation) as GameObject;
		Destroy(attackEffect, 0.7f);
		Singleton<SoundManager>.GetInstance().MakeTumnus01Sound();
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(checkTumnusPower);
	}
	public void checkTumnusPower()
	{
		Singleton<MyStatusSC>.GetInstance().checkTumnusPower();
		tumnusPower = MyStatusSC.tumnusPower;
		GameObject attackEffect = Instantiate(Resources.Load ("Effect_TumnusDamage"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attackEffect, 0.6f);
		tumnusDecreasehp();
	}
	public void tumnusDecreasehp()
	{
		monsterhp = monsterhp - tumnusPower;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}

	/// <summary>
	/// Resets TimeManager's remaining time for skill 1, so the cooldown restarts from zero. Chain:
	/// after 0.3 s, shakeSkill01 shakes the camera, freezes the monster and applies damage, and 0.5
	/// s later damageFree runs. Meanwhile Update counts s01PlayTime down from 0.3 s and then clears
	/// isTotalSkill.
	/// </summary>
	public void useSkill1()
	{
		if (isTotalSkill || isSkill01 || !monLive) return;
		// Start sets isSkill01 true, so this is reachable only after s01CoolTimeFinish has cleared
		// it.
		TimeManager.skill01RemainTime = 0;
		isTotalSkill = true;
		isSkill01 = true;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(shakeSkill01);
		Singleton<SoundManager>.GetInstance().MakeSkill01Sound();
		GameObject skill1Attack = Instantiate(Resources.Load ("Effect_Skill1_01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(skill1Attack, 1.5f);
		// Adds fever points only outside fever and power-up. Example: 90 points plus this 10
		// reaches 100, and fever starts on the next Update.
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 10f;
		}
	}
	public void shakeSkill01()
	{
		Singleton<CameraShake>.GetInstance().shakeSkill01();
		Singleton<TowerMonSC>.GetInstance().freezeAnim();
		checkSkill01Power();
	}
	public void checkSkill01Power()
	{
		Singleton<MyStatusSC>.GetInstance().checkSkill1Power();
		skill01Power = MyStatusSC.skill1Power;
		skill01Decreasehp();
	}
	public void skill01Decreasehp()
	{
		monsterhp = monsterhp - skill01Power;
		addExpSkill01();
	}
	public void addExpSkill01()
	{
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.5f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}
	/// <summary>
	/// Marks the play time as over, which makes Update begin polling TimeManager for this skill's
	/// cooldown.
	/// </summary>
	public void skill01PlayTimeFinishOn()
	{
		isSkill01PlayTimeFinish = true;
	}
	/// <summary>
	/// Runs when TimeManager reports the cooldown has finished. It clears both flags so useSkill1
	/// works again, hides the bar and cover, and asks TimeManager to reset its remaining count.
	/// </summary>
	public void s01CoolTimeFinish()
	{
		isSkill01 = false;
		isSkill01PlayTimeFinish = false;
		s1TimeBar.SetActive(false);
		s1Cover.SetActive(false);
		Singleton<TimeManager>.GetInstance().resetRemain01();
	}

	/// <summary>
	/// Same flow as useSkill1 with a 0.35 s delay, a 0.35 s play time and +20 fever points.
	/// </summary>
	public void useSkill2()
	{
		if (isTotalSkill || isSkill02 || !monLive) return;
		TimeManager.skill02RemainTime = 0;
		isTotalSkill = true;
		isSkill02 = true;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.35f, RotateMode.WorldAxisAdd).OnComplete(shakeSkill02);
		Singleton<SoundManager>.GetInstance().MakeSkill02Sound();
		GameObject skill2Attack = Instantiate(Resources.Load ("Effect_Skill2_01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(skill2Attack, 1.5f);
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 20f;
		}
	}
	public void shakeSkill02()
	{
		Singleton<CameraShake>.GetInstance().shakeSkill02();
		Singleton<TowerMonSC>.GetInstance().freezeAnim();
		checkSkill02Power();
	}
	public void checkSkill02Power()
	{
		Singleton<MyStatusSC>.GetInstance().checkSkill2Power();
		skill02Power = MyStatusSC.skill2Power;
		skill02Decreasehp();
	}
	public void skill02Decreasehp()
	{
		monsterhp = monsterhp - skill02Power;
		addExpSkill02();
	}
	public void addExpSkill02()
	{
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.5f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}
	public void skill02PlayTimeFinishOn()
	{
		isSkill02PlayTimeFinish = true;
	}
	public void s02CoolTimeFinish()
	{
		isSkill02 = false;
		isSkill02PlayTimeFinish = false;
		s2TimeBar.SetActive(false);
		s2Cover.SetActive(false);
		Singleton<TimeManager>.GetInstance().resetRemain02();
	}

	/// <summary>
	/// Starts seven tweens on fakeobj at once, each with a different duration. Damage lands once at
	/// 0.4 s. Shake and freeze repeat at 0.6, 0.8, 1.0, 1.2 and 1.4 s, and damageFree runs at 2.0
	/// s. The 2.1 s effect lifetime matches s03PlayTime, after which Update clears isTotalSkill.
	/// </summary>
	public void useSkill3()
	{
		if (isTotalSkill || isSkill03 || !monLive) return;
		TimeManager.skill03RemainTime = 0;
		isTotalSkill = true;
		isSkill03 = true;
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.4f, RotateMode.WorldAxisAdd).OnComplete(shakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.6f, RotateMode.WorldAxisAdd).OnComplete(justShakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.8f, RotateMode.WorldAxisAdd).OnComplete(justShakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 1f, RotateMode.WorldAxisAdd).OnComplete(justShakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 1.2f, RotateMode.WorldAxisAdd).OnComplete(justShakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 1.4f, RotateMode.WorldAxisAdd).OnComplete(justShakeSkill03);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 2.0f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
		Singleton<SoundManager>.GetInstance().MakeSkill03Sound();
		GameObject skill3Attack = Instantiate(Resources.Load ("Effect_Skill3_01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(skill3Attack, 2.1f);
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 30f;
		}
	}
	public void shakeSkill03()
	{
		Singleton<CameraShake>.GetInstance().shakeSkill03();
		Singleton<TowerMonSC>.GetInstance().freezeAnim();
		checkSkill03Power();
	}
	/// <summary>
	/// Shakes and freezes without damage, so the repeated shakes do not subtract HP again.
	/// </summary>
	public void justShakeSkill03()
	{
		Singleton<CameraShake>.GetInstance().shakeSkill03();
		Singleton<TowerMonSC>.GetInstance().freezeAnim();
	}
	public void checkSkill03Power()
	{
		Singleton<MyStatusSC>.GetInstance().checkSkill3Power();
		skill03Power = MyStatusSC.skill3Power;
		skill03Decreasehp();
	}
	public void skill03Decreasehp()
	{
		monsterhp = monsterhp - skill03Power;
		addExpSkill03();
	}
	public void addExpSkill03()
	{
	}
	public void skill03PlayTimeFinishOn()
	{
		isSkill03PlayTimeFinish = true;
	}
	/// <summary>
	/// Clears the skill lock and releases the monster straight away, without waiting for the Update
	/// countdown.
	/// </summary>
	public void skill03TotalSkillOff()
	{
		isTotalSkill = false;
		damageFree();
	}
	public void s03CoolTimeFinish()
	{
		isSkill03 = false;
		isSkill03PlayTimeFinish = false;
		s3TimeBar.SetActive(false);
		s3Cover.SetActive(false);
		Singleton<TimeManager>.GetInstance().resetRemain03();
	}

	/// <summary>
	/// Power-up for 30 s. It leaves isTotalSkill alone, so normal and companion attacks continue.
	/// It enables tapButton, hides the fever bar and starts the heartbeat, and Update undoes all
	/// three when s04PlayTime runs out or the field is clear.
	/// </summary>
	public void useSkill4()
	{
		if (isTotalSkill || isSkill04 || !monLive) return;
		TimeManager.skill04RemainTime = 0;
		isSkill04 = true;
		isPowerUp = true;
		MyStatusSC.isPowerUp = true;
		tapButton.SetActive(true);
		GameObject skill4Attack = Instantiate(Resources.Load ("Effect_PowerUp"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		// The effect's 30 s lifetime matches the 30 s s04PlayTime countdown.
		Destroy(skill4Attack, 30f);
		Singleton<SoundManager>.GetInstance().MakeSkill04Sound();
		Singleton<SoundManager>.GetInstance().playHeartBeatSound();
		feverBarObj.SetActive(false);
	}
	/// <summary>
	/// Marks skill 4's play time as over, the same flag Update sets when s04PlayTime runs out.
	/// </summary>
	public void skill04PlayTimeOn()
	{
		isSkill04PlayTimeFinish = true;
	}
	/// <summary>
	/// Runs when TimeManager reports skill 4's cooldown has finished. Besides clearing the flags,
	/// it also hides the ad cover that Update may have shown.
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

	/// <summary>
	/// Adds 0.1 to the static remaining-time value that TimeManager keeps for skill 1. It then
	/// plays the sound, the indicator tween and a 0.5 s text effect. The other three methods do the
	/// same for their own skill.
	/// </summary>
	public void addSkill01Time()
	{
		TimeManager.skill01RemainTime = TimeManager.skill01RemainTime + 0.1f;
		Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
		addSkillTimeEffect01.GetComponent<UIPlayTween>().Play(true);
		GameObject timeText = Instantiate(Resources.Load ("Effect_SkillTimeText01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(timeText, 0.5f);
	}
	public void addSkill02Time()
	{
		TimeManager.skill02RemainTime = TimeManager.skill02RemainTime + 0.1f;
		Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
		addSkillTimeEffect02.GetComponent<UIPlayTween>().Play(true);
		GameObject timeText = Instantiate(Resources.Load ("Effect_SkillTimeText02"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(timeText, 0.5f);
	}
	public void addSkill03Time()
	{
		TimeManager.skill03RemainTime = TimeManager.skill03RemainTime + 0.1f;
		Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
		addSkillTimeEffect03.GetComponent<UIPlayTween>().Play(true);
		GameObject timeText = Instantiate(Resources.Load ("Effect_SkillTimeText03"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(timeText, 0.5f);
	}
	public void addSkill04Time()
	{
		TimeManager.skill04RemainTime = TimeManager.skill04RemainTime + 0.1f;
		Singleton<SoundManager>.GetInstance().MakeAddSkillTimeSound();
		addSkillTimeEffect04.GetComponent<UIPlayTween>().Play(true);
		GameObject timeText = Instantiate(Resources.Load ("Effect_SkillTimeText04"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(timeText, 0.5f);
	}

	/// <summary>
	/// Pair that sets and clears the flag guarding RandomAttack.
	/// </summary>
	public void normalAttackOn()
	{
		isAttack = true;
	}
	public void normalAttackOff()
	{
		isAttack = false;
	}

	/// <summary>
	/// Starts two 0.1 s tweens in parallel. One calls shakeNormal, which applies the damage; the
	/// other plays the damage-number tween. Each hero attack adds 1 fever point outside fever and
	/// power-up.
	/// </summary>
	public void attack01()
	{
		Singleton<Hero001SC>.GetInstance().playAttack01();
		GameObject attack1 = Instantiate(Resources.Load ("Effect_Attack01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attack1, 0.5f);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(shakeNormal);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(attack01DamageEffect);
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 1f;
		}
	}
	public void attack01DamageEffect()
	{
		NAdamage01.GetComponent<UIPlayTween>().Play(true);
	}
	public void attack02()
	{
		Singleton<Hero001SC>.GetInstance().playAttack02();
		GameObject attack2 = Instantiate(Resources.Load ("Effect_Attack02"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attack2, 0.5f);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(shakeNormal);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(attack02DamageEffect);
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 1f;
		}
	}
	public void attack02DamageEffect()
	{
		NAdamage02.GetComponent<UIPlayTween>().Play(true);
	}
	public void attack03()
	{
		Singleton<Hero001SC>.GetInstance().playAttack03();
		GameObject attack3 = Instantiate(Resources.Load ("Effect_Attack03"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(attack3, 0.5f);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(shakeNormal);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.1f, RotateMode.WorldAxisAdd).OnComplete(attack03DamageEffect);
		if( !isFever && !isPowerUp)
		{
			feverPoint = feverPoint + 1f;
		}
	}
	public void attack03DamageEffect()
	{
		NAdamage03.GetComponent<UIPlayTween>().Play(true);
	}
	/// <summary>
	/// Uses the stronger skill-4 shake while power-up is active. It applies the hero's damage at
	/// this point, then releases the monster 0.3 s later.
	/// </summary>
	public void shakeNormal()
	{
		if(isPowerUp)
		{
			Singleton<CameraShake>.GetInstance().shakeSkill04();
		}
		else
		{
			Singleton<CameraShake>.GetInstance().shakeCam();
		}

		Singleton<TowerMonSC>.GetInstance().freezeAnim();
		decreaseHP();
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 0.3f, RotateMode.WorldAxisAdd).OnComplete(damageFree);
	}

	/// <summary>
	/// Every hit chain ends here, letting TowerMonSC leave its damage state.
	/// </summary>
	public void damageFree()
	{
		Singleton<TowerMonSC>.GetInstance().damagefree();
	}

	/// <summary>
	/// checkPower must run first so the subtraction uses the current MyStatusSC.myPower rather than
	/// the copy made at Start.
	/// </summary>
	public void decreaseHP()
	{
		checkPower();
		monsterhp = monsterhp - heroPower;
	}
	public void checkPower()
	{
		Singleton<MyStatusSC>.GetInstance().checkMyPower();
		heroPower = MyStatusSC.myPower;
	}
	
	/// <summary>
	/// The effect lives 12 s while the fever lasts feverTimeLimit seconds. Update turns FeverThumb
	/// and tapButton off again when the fever ends.
	/// </summary>
	public void fevermodeOn()
	{
		GameObject FeverEffectObj = Instantiate(Resources.Load ("Effect_Fever"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(FeverEffectObj, 12f);
		Singleton<SoundManager>.GetInstance().MakeFeverStartSound();
		Singleton<SoundManager>.GetInstance().playHeartBeatSound();
		tapInfo.SetActive(true);
		FeverThumb.SetActive(true);
	}
	public void hideTapInfo()
	{
		tapInfo.SetActive(false);
	}

	/// <summary>
	/// Saves the status and every skill's remaining time before leaving. Time.timeScale is global
	/// and survives a scene load, so it is reset to 1 here in case a popup paused the game.
	/// </summary>
	public void loadMainScene()
	{
		Singleton<MyStatusSC>.GetInstance().saveMyState();
		Singleton<TimeManager>.GetInstance().saveAllRemainTime();
		if(isFieldClear)
		{
			Singleton<MyStatusSC>.GetInstance().addTowerLevel();
		}
		Time.timeScale = 1.0f;
		SceneManager.LoadScene ("MainScene");

	}
	// Tower Monster HP Setting
	public void gameSetting()
	{
		monshpSetting();
		monLive = true;
	}
	public void monshpSetting()
	{
		// Computed in int before it is stored as a float. Example: towerLevel 3 gives 3*3*100+1000
		// = 1900, and level 0 gives 1000. The int product overflows once towerLevel goes past
		// about 4634.
		monsterMaxhp = ((towerLevel * towerLevel) * 100) + 1000;
		monsterhp = monsterMaxhp;
		// Each new monster also starts the boss timer.
		showTimer();
		bossTimerOn();
	}

	public void addFloor()
	{
		if(currentFloor < 10)
		{
			currentFloor++;
		}
	}
	// Set Timer
	public void showTimer()
	{
		bossTimer.SetActive(true);
	}
	public void bossTimerOn()
	{
		isTimer = true;
	}
	public void bossTimerOff()
	{
		isTimer = false;
	}
	public void showDiaIcon()
	{
		DiaIcon.SetActive(true);
	}

	/// <summary>
	/// Clearing monLive stops all further attacks and skills. The quit button appears after a 2 s
	/// tween.
	/// </summary>
	public void missionFail()
	{
		monLive = false;
		failPopup.SetActive(true);
		fakeobj.transform.DORotate(new Vector3(0f, -90f, 0f), 2f, RotateMode.WorldAxisAdd).OnComplete(showQuitButton);
		isFailPopup = true;
	}
	public void showQuitButton()
	{
		quitButton.SetActive(true);
	}
	/// <summary>
	/// The payment popup's flag makes the back action load the main scene.
	/// </summary>
	public void missionSucceed()
	{
		paymentPopup.SetActive(true);
		isPaymentPopup = true;
	}
	/// <summary>
	/// A timeScale of 0 stops the deltaTime countdowns in Update and DOTween tweens that use scaled
	/// time, until hideQuitPopup sets it back to 1.
	/// </summary>
	public void showQuitPopup()
	{
		quitPopup.SetActive(true);
		isQuitPopup = true;
		Time.timeScale = 0f;
	}
	public void hideQuitPopup()
	{
		quitPopup.SetActive(false);
		isQuitPopup = false;
		Time.timeScale = 1f;
	}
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
	public void showNoAdPopup()
	{
		NoAdPopup.SetActive(true);
		isNoAdPopup = true;
	}
	/// <summary>
	/// Also closes the ad popup underneath, which sets timeScale back to 1.
	/// </summary>
	public void hideNoAdPopup()
	{
		NoAdPopup.SetActive(false);
		isNoAdPopup = false;
		hideAdPopup();
	}
	public void okTowerAd()
	{
		Singleton<ADManagerSC>.GetInstance().ShowRewardedAd_Tower();
	}
	/// <summary>
	/// Sets the skill-4 remaining time to MyStatusSC.coolTime4, the value the skill-4 bar divides
	/// by, and records spendS4 so Update shows s4Cover instead of the ad cover.
	/// </summary>
	public void watchAD()
	{
		TimeManager.skill04RemainTime = MyStatusSC.coolTime4;
		hideAdPopup();
		spendS4 = true;
	}
	public void deleteData() // TEST BUTTON
	{
		// Clears every PlayerPrefs key for the whole app, not just tower data.
		PlayerPrefs.DeleteAll();
	}
	public void testQuit()
	{
		// Back priority: open the quit popup only if no popup is up; otherwise close quit, then
		// the no-ad popup (with the ad popup under it), then ad, then leave on payment or fail.
		// This mirrors the Escape handling in Update.
		if (isQuitPopup == false && isPaymentPopup == false && isFailPopup == false && isAdPopup == false && isNoAdPopup == false)
		{
			showQuitPopup();
		} 
		else if (isQuitPopup == true)
		{
			hideQuitPopup();
		}
		else if(isNoAdPopup == true)
		{
			hideNoAdPopup();
		}
		else if(isAdPopup == true)
		{
			hideAdPopup();
		}
		else if(isPaymentPopup == true || isFailPopup == true)
		{
			loadMainScene();
		}
	}

	// Use this for initialization
	void Start () 
	{
		// attackActions must be set here before the first Update, because RandomAttack indexes it.
		Singleton<HeroSpawner>.GetInstance().instantiateStartHero();

		attackActions = new Action[] { attack01, attack02, attack03};

		towerLevel = MyStatusSC.towerLevel;
		currentFloor = 10;
		heroLevel = MyStatusSC.myLevel;
		heroPower = MyStatusSC.myPower;
		// gameSetting reads towerLevel, so the copy from MyStatusSC must come first.
		gameSetting();

		// Both flags start true for every skill, so all four begin locked. Update polls
		// TimeManager each frame and calls s0NCoolTimeFinish once TimeManager.coolTimeFinishN is
		// set.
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

		// An index of 1 unlocks a skill button or shows a companion. Skill 1 and the hero have no
		// such check.
		if(MyStatusSC.skill2Index == 1)
		{
			s2Button.SetActive(true);
			s2Lock.SetActive(false);
		}
		if(MyStatusSC.skill3Index == 1)
		{
			s3Button.SetActive(true);
			s3Lock.SetActive(false);
		}
		if(MyStatusSC.skill4Index == 1)
		{
			s4Button.SetActive(true);
			s4Lock.SetActive(false);
		}

		if(MyStatusSC.archerIndex == 1)
		{
			archer.SetActive(true);
		}
		if(MyStatusSC.sorceressIndex == 1)
		{
			sorceress.SetActive(true);
		}
		if(MyStatusSC.barbarianIndex == 1)
		{
			barbarian.SetActive(true);
		}
		if(MyStatusSC.tumnusIndex == 1)
		{
			tumnus.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Labels are rewritten every frame from the fields and MyStatusSC statics.
		towerLevelTxt.text = string.Empty + towerLevel;
		floorTxt.text = string.Empty + currentFloor +  "/ 10";
		monhpTxt.text = string.Empty + Mathf.Round(monsterhp);
		heroLevelTxt.text = string.Empty + heroLevel;
		heroPowerTxt.text = string.Empty + heroPower;
		bossTimeTxt.text = string.Empty + Mathf.FloorToInt(bossTimeLimit);
		s01PowerTxt.text = string.Empty + MyStatusSC.skill1Power;
		s02PowerTxt.text = string.Empty + MyStatusSC.skill2Power;
		s03PowerTxt.text = string.Empty + MyStatusSC.skill3Power;
		s04PowerTxt.text = string.Empty + MyStatusSC.skill4Power;
		feverPointTxt.text = "FeverPoint " + feverPoint;
		naDamage01Txt.text = string.Empty + MyStatusSC.myPower;
		naDamage02Txt.text = string.Empty + MyStatusSC.myPower;
		naDamage03Txt.text = string.Empty + MyStatusSC.myPower;

		// All attack timers run only while the monster has HP left, so they stop as soon as it
		// reaches zero.
		if(monsterhp > 0)
		{
			attackTime -= Time.deltaTime;
			if(MainSceneSC.isShowArcher)
			{
				archerAttackTime -= Time.deltaTime;
			}
			if(MainSceneSC.isShowSorcer)
			{
				soceressAttackTime -= Time.deltaTime;
			}
			if(MainSceneSC.isShowBarbar)
			{
				barbarianAttackTime -= Time.deltaTime;
			}
			if(MainSceneSC.isShowTumnus)
			{
				tumnusAttackTime -= Time.deltaTime;
			}
			// After a timed attack, isAttack is cleared in the same frame while monLive is true,
			// so the hero keeps attacking once a second.
			if(attackTime <= 0)
			{
				attackTime = 1.0f;
				RandomAttack();

				if(monLive)
				{
					isAttack = false;
				}
			}

			if(archerAttackTime <= 0)
			{
				archerAttackTime = 1.9f;
				ArcherAttack();
				if(monLive)
				{
					isArcherAttack = false;
				}
			}

			if(soceressAttackTime <= 0)
			{
				soceressAttackTime = 2.7f;
				SoceressAttack();
				if(monLive)
				{
					isSoceressAttack = false;
				}
			}

			if(barbarianAttackTime <= 0)
			{
				barbarianAttackTime = 4.3f;
				BarbarianAttack();
				if(monLive)
				{
					isBarbarianAttack = false;
				}
			}

			if(tumnusAttackTime <= 0)
			{
				tumnusAttackTime = 3.3f;
				TumnusAttack();
				if(monLive)
				{
					isTumnusAttack = false;
				}
			}

			if(isAttack)
			{
				tapAttackTime -= Time.deltaTime;
				if(tapAttackTime <= 0)
				{
					tapAttackTime = 0.1f;
					if(monLive)
					{
						normalAttackOff();
					}
				}
			}
		}

		// Update divides by monsterMaxhp before any check, so gameSetting must have set it.
		monhpBar.value = monsterhp / monsterMaxhp;
		// monLive makes this fire once. It runs before the timer check below, so a kill in the
		// same frame as the timeout counts as a death, not a failure.
		if(monsterhp <= 0 && monLive)
		{
			Singleton<TowerMonSC>.GetInstance().deathOn();
			monLive = false;
		}

		if(isTimer == true)
		{
			bossTimeLimit -= Time.deltaTime;
			bossTimerBar.value = bossTimeLimit / 60f;
			// Failure needs a living monster. Once HP reaches zero the timer just stops, because
			// the block above has already cleared monLive.
			if(bossTimeLimit <= 0 || monsterhp <= 0)
			{
				bossTimerOff();
				if(monLive)
				{
					missionFail();
				}
			}
		}

		// Fever starts at 100 points. Gains are +1 per hero attack, +10 for skill 1, +20 for skill 2
		// and +30 for skill 3, and no points are added during fever or power-up. Example: with no skills
		// used, about 100 one-second hero attacks are needed.
		feverBar.value = feverPoint / 100f;
		// The points reset to 0 on entry, so the bar then shows the remaining fever time instead.
		if(feverPoint >= 100f)
		{
			isFever = true;
			feverPoint = 0;
			fevermodeOn();
			tapButton.SetActive (true);
		}

		if(isFever == true)
		{
			feverBar.value = feverTimeLimit / 10f;
			feverTimeLimit -= Time.deltaTime;
			if( feverTimeLimit <= 0 || isFieldClear)
			{
				isFever = false;
				feverTimeLimit = 10f;
				FeverThumb.SetActive(false);
				// tapButton and the heartbeat are shared by fever and power-up, so each one stops
				// them only if the other is not still active.
				if(isPowerUp == false)
				{
					Singleton<SoundManager>.GetInstance().stopHeartBeatSound();
					tapButton.SetActive (false);
				}
			}
		}

		// Skill-1 cycle: while in use, the cover shows and s01PlayTime counts down. At zero,
		// isTotalSkill clears and the play time is marked finished. From then on, each frame
		// restores the play time, polls TimeManager and copies the remaining time until the
		// cooldown finishes.
		skill1TimeBar.value = s01Time / MyStatusSC.coolTime1;
		if(isSkill01 == true)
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
		if(isSkill01PlayTimeFinish == true || isFieldClear)
		{
			s01PlayTime = 0.3f;
			Singleton<TimeManager>.GetInstance().checkS01RemainTime();
			s01Time = TimeManager.skill01RemainTime;
		}
		// TimeManager.coolTimeFinish01 is checked every frame. s01CoolTimeFinish clears the skill
		// flags, so this block stops repeating only once TimeManager changes the flag.
		if(TimeManager.coolTimeFinish01)
		{
			s01CoolTimeFinish();
		}


		// Same cycle as skill 1 with a 0.35 s play time.
		skill2TimeBar.value = s02Time / MyStatusSC.coolTime2;
		if(isSkill02 == true)
		{
			s2Cover.SetActive(true);
			s02PlayTime -= Time.deltaTime;
			if(s02PlayTime <= 0)
			{
				isSkill02PlayTimeFinish = true;
				s2TimeBar.SetActive(true);
				isTotalSkill = false;
			}
		}
		if(isSkill02PlayTimeFinish == true || isFieldClear)
		{
			s02PlayTime = 0.35f;
			Singleton<TimeManager>.GetInstance().checkS02RemainTime();
			s02Time = TimeManager.skill02RemainTime;
		}
		if(TimeManager.coolTimeFinish02)
		{
			s02CoolTimeFinish();
		}


		// Same cycle as skill 1 with a 2.1 s play time that covers the whole useSkill3 tween
		// sequence.
		skill3TimeBar.value = s03Time / MyStatusSC.coolTime3;
		if(isSkill03 == true)
		{
			s3Cover.SetActive(true);
			s03PlayTime -= Time.deltaTime;
			if(s03PlayTime <= 0)
			{
				isSkill03PlayTimeFinish = true;
				s3TimeBar.SetActive(true);
				isTotalSkill = false;
			}
		}
		if(isSkill03PlayTimeFinish == true || isFieldClear)
		{
			s03PlayTime = 2.1f;
			Singleton<TimeManager>.GetInstance().checkS03RemainTime();
			s03Time = TimeManager.skill03RemainTime;
		}
		if(TimeManager.coolTimeFinish03)
		{
			s03CoolTimeFinish();
		}


		// Skill 4 has a second bar showing power-up time left out of 30 s.
		skill4TimeBar.value = s04Time / MyStatusSC.coolTime4;
		skill4PlayTimeBar.value = s04PlayTime / 30f;
		if(isSkill04 == true)
		{
			s4PlayTimeBar.SetActive(true);
			if(spendS4 == false)
			{
				s4AdCover.SetActive(true);
			}
			else
			{
				s4Cover.SetActive(true);
			}
			s04PlayTime -= Time.deltaTime;
			// Power-up also ends early when the field is clear. The heartbeat stops only when no
			// fever is running.
			if(s04PlayTime <= 0 || isFieldClear)
			{
				isSkill04PlayTimeFinish = true;
				s4TimeBar.SetActive(true);
				feverBarObj.SetActive(true);
				if(isFever == false)
				{
					Singleton<SoundManager>.GetInstance().stopHeartBeatSound();
				}
			}
		}
		// This runs every frame while skill 4 is finished, and it also clears the power-up on a
		// clear field even when skill 4 was never used.
		if(isSkill04PlayTimeFinish == true || isFieldClear)
		{
			isPowerUp = false;
			MyStatusSC.isPowerUp = false;
			s04PlayTime = 30f;
			s4PlayTimeBar.SetActive(false);
			Singleton<TimeManager>.GetInstance().checkS04RemainTime();
			s04Time = TimeManager.skill04RemainTime;
			if(isFever == false)
			{
				tapButton.SetActive (false);
			}
		}
		if(TimeManager.coolTimeFinish04)
		{
			s04CoolTimeFinish();
		}

		// Back input is read only on Android, and GetKeyUp makes each press act once. The branch
		// order follows testQuit.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			if (isQuitPopup == false && isPaymentPopup == false && isFailPopup == false && isAdPopup == false && isNoAdPopup == false)
			{
				showQuitPopup();
			} 
			else if (isQuitPopup == true)
			{
				hideQuitPopup();
			}
			else if(isNoAdPopup == true)
			{
				hideNoAdPopup();
			}
			else if(isAdPopup == true)
			{
				hideAdPopup();
			}
			else if(isPaymentPopup == true || isFailPopup == true)
			{
				loadMainScene();
			}
		}
	}
}

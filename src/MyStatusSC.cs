using UnityEngine;

/// <summary>
/// Holds all player progress as static fields, so every scene reads the same values; each field is
/// written to its own PlayerPrefs key by a matching save method.
/// </summary>
public class MyStatusSC : Singleton<MyStatusSC> 
{
	public static int myLevel;		// 내 레벨
	public static int myStr;		// 내 근력
	public static int myInt;		// 내 지력
	public static int myPower;		// 내 기본 전투력
	
	public static int myRebirthPower;	// 내 환생 이후 기본 전투력
	public static int myRebirthLevel;	// 내 환생 레벨(인게임 표기용)
	public static int myRebirthPoint;	// 내 환생 포인트(실제 계산용)

	public static int fieldLevel;	// 현재 스테이지 단계
	public static int towerLevel;	// 현재 탑 단계
	public static int bossLevel;	// 현재 보스 단계
	
	public static int archerLevel;		// 궁수 레벨
	public static int archerPower;		// 궁수 공격력
	
	public static int tumnusLevel;		// 군인 레벨
	public static int tumnusPower;		// 군인 공격력

	public static int sorceressLevel;	// 마법사 레벨
	public static int sorceressPower;	// 마법사 공격력

	public static int barbarianLevel;	// 광전사 레벨
	public static int barbarianPower;	// 광전사 공격력

	public static int myCoin;		// 코인
	public static int myKey;		// 열쇠
	public static int myDia;		// 보석
	public static int myEgg;		// 알

	public static int myStatPoint;	// 스테이터스 포인트
	public static int mySkillPoint;	// 스킬 포인트

	public static float coolTime1;	// 일반공격 쿨타임
	public static float coolTime2;	// 스킬1 쿨타임
	public static float coolTime3;	// 스킬2 쿨타임
	public static float coolTime4;	// 스킬3 쿨타임

	public static int skill1Level;	// 일반공격 레벨
	public static int skill2Level;	// 스킬1 레벨
	public static int skill3Level;	// 스킬2 레벨
	public static int skill4Level;	// 스킬3 레벨

	public static int skill1Power;	// 일반공격 데미지
	public static int skill2Power;	// 스킬1 데미지
	public static int skill3Power;	// 스킬2 데미지
	public static int skill4Power;	// 스킬3 데미지
	
	public static int skill2Index;	// 스킬1 개방여부
	public static int skill3Index;	// 스킬2 개방여부
	public static int skill4Index;	// 스킬3 개방여부

	public static int archerIndex;		// 궁수 개방여부
	public static int sorceressIndex;	// 마법사 개방여부
	public static int barbarianIndex;	// 광전사 개방여부
	public static int tumnusIndex;		// 군인 개방여부

	/// <summary>
	/// Multiplies the power formulas below by 5 while set; this class never saves it, so it starts
	/// false on each launch unless set elsewhere.
	/// </summary>
	public static bool isPowerUp;		// 파워업 여부

	// 내 상태 저장하기
	public void saveMyState()
	{
		// Rebirth power, companion data, skill levels, cooldowns and unlock flags are not written
		// here; their own methods save them when they change.
		saveMyLevel();				// 내 레벨 저장하기
		saveMyRebirthLevel();			// 내 환생 레벨 저장하기
		saveMyRebirthPoint();			// 내 환생 포인트 저장하기
		saveMyStr();				// 내 근력 저장하기
		saveMyInt();				// 내 지력 저장하기
		saveMyPower();				// 내 전투력 저장하기
		saveMyStatPoint();			// 내 스탯 포인트 저장하기
		saveMySkillPoint();			// 내 스킬 포인트 저장하기
		saveMyCoin();				// 코인 저장하기
		saveMyKey();				// 키 저장하기
		saveMyDia();				// 보석 저장하기
		saveMyEgg();				// 알 저장하기
		saveFieldLevel();			// 필드 레벨 저장하기
		saveTowerLevel();			// 탑 레벨 저장하기
		saveBossLevel();			// 보스 레벨 저장하기
	}

	// 내 레벨 올리기
	public void addMyLevel()
	{
		myLevel++;
		saveMyLevel();				// 내 레벨 저장하기
		// Runs after the increment so the new level is counted in myPower before the gameplay
		// screen reads it.
		checkMyPower();				// 전투력 체크하기
		Singleton<GamePlaySC>.GetInstance().checkNeedExp();	// 게임 플레이중 필요경험치 체크하기
		Singleton<GamePlaySC>.GetInstance().checkPower();	// 게임 플레이중 전투력 체크하기
		addMyStatPoint();					// 내 스탯포인트 주기

		// Unlocks companions at levels 10, 20, 30 and 40. Every later level-up sets and saves the
		// flag again, which does no harm.
		if(myLevel > 9)
		{
			archerIndex = 1;
			saveArcherIndex();
		}
		if(myLevel > 19)
		{
			sorceressIndex = 1;
			saveSorceressIndex();
		}
		if(myLevel > 29)
		{
			barbarianIndex = 1;
			saveBarbarianIndex();
		}
		if(myLevel > 39)
		{
			tumnusIndex = 1;
			saveTumnusIndex();
		}
	}

	// 내 환생 레벨 올리기
	public void addMyRebirthLevel()
	{
		myRebirthLevel++;
		saveMyRebirthLevel();
	}

	// 내 환생 포인트 올리기
	public void addMyRebirthPoint()
	{
		// Each rebirth point adds another multiple of myStr to power. For example, with str 5,
		// going from 1 to 2 points raises myPower by 5.
		myRebirthPoint++;
		saveMyRebirthPoint();
		checkMyPower();
		// Must run after the increment so the preview again shows one point beyond the current
		// one.
		checkMyRebirthPower();
	}

	// 궁수 레벨 올리기
	public void addArcherLevel()
	{
		archerLevel++;
		// The 300-coin cost is taken without a balance check, so callers must confirm funds first.
		// The same applies to the other companion level-ups.
		myCoin -= 300;
		saveMyCoin();
		saveArcherLevel();
		checkArcherPower();
	}
	
	// 군인 레벨 올리기
	public void addTumnusLevel()
	{
		tumnusLevel++;
		myCoin -= 300;
		saveMyCoin();
		saveTumnusLevel();
		checkTumnusPower();
	}
	
	// 마법사 레벨 올리기
	public void addSorceressLevel()
	{
		sorceressLevel++;
		myCoin -= 300;
		saveMyCoin();
		saveSorceressLevel();
		checkSorceressPower();
	}
	
	// 광전사 레벨 올리기
	public void addBarbarianLevel()
	{
		barbarianLevel++;
		myCoin -= 300;
		saveMyCoin();
		saveBarbarianLevel();
		checkBarbarianPower();
	}

	// 내 근력 올리기
	public void addMyStr()
	{
		myStr++;
		saveMyStr();				// 내 근력 저장하기
		checkMyPower();				// 전투력 체크하기
		// Spends one stat point after power is recomputed; power does not read myStatPoint, so
		// this order has no effect on the result.
		decreaseMyStatPoint();			// 내 스탯포인트 에서 빼기
	}

	// 내 지력 올리기
	public void addMyInt()
	{
		myInt++;
		saveMyInt();				// 내 지력 저장하기
		checkMyPower();				// 전투력 체크하기
		decreaseMyStatPoint();			// 내 스탯포인트 에서 빼기
		// Only intelligence feeds cooldowns, so only this stat triggers a cooldown recompute.
		checkCoolTime();			// 스킬 쿨 감소하기
	}

	// 내 스탯포인트 올리기
	public void addMyStatPoint()
	{
		// Each level grants 2 stat points.
		myStatPoint += 2;
		saveMyStatPoint();
	}

	// 내 스탯포인트 줄이기
	public void decreaseMyStatPoint()
	{
		myStatPoint--;
		saveMyStatPoint();
	}

	// 내 스킬포인트 올리기
	public void addMySkillPoint()
	{
		mySkillPoint++;
		saveMySkillPoint();
	}

	// 내 스킬포인트 줄이기
	public void decreaseMySkillPoint()
	{
		mySkillPoint--;
		saveMySkillPoint();
	}

	// 스킬1 레벨 올리기
	public void addSkill1Level()
	{
		skill1Level++;
		saveSkill1Level();
		checkMyPower();
		// Skill power is recomputed through checkMyPower, because every skill power is built on
		// myPower.
		decreaseMySkillPoint();
	}

	// 스킬2 레벨 올리기
	public void addSkill2Level()
	{
		skill2Level++;
		saveSkill2Level();
		checkMyPower();
		decreaseMySkillPoint();
	}

	// 스킬3 레벨 올리기
	public void addSkill3Level()
	{
		skill3Level++;
		saveSkill3Level();
		checkMyPower();
		decreaseMySkillPoint();
	}

	// 필드 레벨 올리기
	public void addFieldLevel()
	{
		fieldLevel++;
		saveFieldLevel();
		// Stores the current experience alongside the new field level.
		Singleton<GamePlaySC>.GetInstance().saveCurrentExp();

		// Unlocks skills on reaching field levels 11, 21 and 31, since the check is "greater than"
		// 10, 20 and 30.
		if(fieldLevel > 10)
		{
			skill2Index = 1;
			saveSkill2Index();
		}
		if(fieldLevel > 20)
		{
			skill3Index = 1;
			saveSkill3Index();
		}
		if(fieldLevel > 30)
		{
			skill4Index = 1;
			saveSkill4Index();
		}
	}

	// 탑 레벨 올리기
	public void addTowerLevel()
	{
		towerLevel++;
		saveTowerLevel();
	}

	// 보스 레벨 올리기
	public void addBossLevel()
	{
		bossLevel++;
		saveBossLevel();
	}

	// 내 키 올리기
	public void addMyKey()
	{
		myKey++;
		saveMyKey();
	}

	// 내 키 감소시키기
	public void decreaseMyKey()
	{
		myKey--;
		saveMyKey();
	}
	
	// 내 보석 올리기
	public void addMyDia()
	{
		// Gems are added 11 at a time and removed 100 at a time.
		myDia += 11;
		saveMyDia();
	}

	// 내 보석 감소시키기
	public void decreaseMyDia()
	{
		myDia -= 100;
		saveMyDia();
	}

	// 내 알 올리기
	public void addMyEgg()
	{
		myEgg++;
		saveMyEgg();
	}

	// 내 알 감소시키기
	public void decreaseMyEgg()
	{
		myEgg--;
		saveMyEgg();
	}

	public void testAddCoin()
	{
		myCoin += 10000;
		saveMyCoin();
	}

	// 스킬 쿨타임 체크하기
	public void checkCoolTime()
	{
		// Each point of intelligence cuts every cooldown by 0.1%. For example, myInt 100 gives 3 −
		// 0.3 = 2.7 s. At myInt 1000 the result reaches 0, and above that it goes negative; Update
		// pulls these values back to at least 0.1.
		coolTime1 = 3f - (3f * (myInt * 0.001f));
		coolTime2 = 10f - (10f * (myInt * 0.001f));
		coolTime3 = 30f - (30f * (myInt * 0.001f));
		coolTime4 = 1800f - (1800f * (myInt * 0.001f));
		saveMyCoolTime();
	}

	// 내 전투력 체크하기
	public void checkMyPower()
	{
		if(isPowerUp)
		{
			// Power is level + rebirthPoint × str + int. For example, level 10, 1 point, str 5 and
			// int 3 give 18, or 90 with power-up.
			myPower = (myLevel + (myRebirthPoint * myStr) + myInt) * 5;
		}
		else
		{
			myPower = myLevel + (myRebirthPoint * myStr) + myInt;
		}

		// 내 전투력에 따른 스킬 데미지
		checkSkill1Power();
		checkSkill2Power();
		checkSkill3Power();
		checkSkill4Power();

		// Saves the four skill powers along with myPower.
		saveMyPower();				// 내 전투력 저장하기
	}

	// 내 환생 이후 전투력 체크하기
	public void checkMyRebirthPower()
	{
		// Shows what power would be with one more rebirth point and without power-up. For example,
		// level 10, 1 point, str 5 and int 3 give 23.
		myRebirthPower = myLevel + ((myRebirthPoint + 1) * myStr) + myInt;
		saveMyRebirthPower();			// 내 환생 이후 전투력 저장하기
	}
	
	// 궁수 전투력 체크하기
	public void checkArcherPower()
	{
		if(isPowerUp)
		{
			// Companion power is level × a fixed factor: 2 archer, 3 tumnus, 4 sorceress, 6
			// barbarian, with ×5 under power-up.
			archerPower = archerLevel * 2 * 5;
		}
		else
		{
			archerPower = archerLevel * 2;
		}
		saveArcherPower();			// 궁수 전투력 저장하기
	}
	
	// 군인 전투력 체크하기
	public void checkTumnusPower()
	{
		if(isPowerUp)
		{
			tumnusPower = tumnusLevel * 3 * 5;
		}
		else
		{
			tumnusPower = tumnusLevel * 3;
		}
		saveTumnusPower();			// 군인 전투력 저장하기
	}
	
	// 마법사 전투력 체크하기
	public void checkSorceressPower()
	{
		if(isPowerUp)
		{
			sorceressPower = sorceressLevel * 4 * 5;
		}
		else
		{
			sorceressPower = sorceressLevel * 4;
		}
		saveSorceressPower();			// 마법사 전투력 저장하기
	}
	
	// 광전사 전투력 체크하기
	public void checkBarbarianPower()
	{
		if(isPowerUp)
		{
			barbarianPower = barbarianLevel * 6 * 5;
		}
		else
		{
			barbarianPower = barbarianLevel * 6;
		}
		saveBarbarianPower();			// 광전사 전투력 저장하기
	}

	// 스킬1 파워 체크하기
	public void checkSkill1Power()
	{
		if(isPowerUp)
		{
			// Each skill level adds a flat amount on top of myPower: 10 for this skill, 50 and 150
			// for the next two.
			skill1Power = (myPower + (skill1Level * 10)) * 5;
		}
		else
		{
			skill1Power = myPower + (skill1Level * 10);
		}
	}

	// 스킬2 파워 체크하기
	public void checkSkill2Power()
	{
		if(isPowerUp)
		{
			skill2Power = (myPower + (skill2Level * 50)) * 5;
		}
		else
		{
			skill2Power = myPower + (skill2Level * 50);
		}
	}

	// 스킬3 파워 체크하기
	public void checkSkill3Power()
	{
		if(isPowerUp)
		{
			skill3Power = (myPower + (skill3Level * 150)) * 5;
		}
		else
		{
			skill3Power = myPower + (skill3Level * 150);
		}
	}

	// 스킬4 파워 체크하기
	public void checkSkill4Power()
	{
		if(isPowerUp)
		{
			skill4Power = myPower;
		}
		else
		{
			skill4Power = myPower * 5;
		}
	}

	// 내 레벨 저장하기
	public void saveMyLevel()
	{
		PlayerPrefs.SetInt("MyLevelString", myLevel);
	}

	// 내 환생레벨 저장하기
	public void saveMyRebirthLevel()
	{
		PlayerPrefs.SetInt("MyRebirthLevelString", myRebirthLevel);
	}

	// 내 환생 포인트 저장하기
	public void saveMyRebirthPoint()
	{
		PlayerPrefs.SetInt("MyRebirthPointString", myRebirthPoint);
	}

	// 궁수 레벨 저장하기
	public void saveArcherLevel()
	{
		PlayerPrefs.SetInt("ArcherLevelString", archerLevel);
	}

	// 군인 레벨 저장하기
	public void saveTumnusLevel()
	{
		PlayerPrefs.SetInt("TumnusLevelString", tumnusLevel);
	}

	// 마법사 레벨 저장하기
	public void saveSorceressLevel()
	{
		PlayerPrefs.SetInt("SorceressLevelString", sorceressLevel);
	}
	
	// 광전사 레벨 저장하기
	public void saveBarbarianLevel()
	{
		PlayerPrefs.SetInt("BarbarianLevelString", barbarianLevel);
	}

	// 내 근력 저장하기
	public void saveMyStr()
	{
		PlayerPrefs.SetInt("MySTRString", myStr);
	}

	// 내 지력 저장하기
	public void saveMyInt()
	{
		PlayerPrefs.SetInt("MyINTString", myInt);
	}

	// 스킬1 레벨 저장하기
	public void saveSkill1Level()
	{
		PlayerPrefs.SetInt("Skill1LevelString", skill1Level);
	}

	// 스킬2 레벨 저장하기
	public void saveSkill2Level()
	{
		PlayerPrefs.SetInt("Skill2LevelString", skill2Level);
	}

	// 스킬3 레벨 저장하기
	public void saveSkill3Level()
	{
		PlayerPrefs.SetInt("Skill3LevelString", skill3Level);
	}

	// 스킬4 레벨 저장하기
	public void saveSkill4Level()
	{
		PlayerPrefs.SetInt("Skill4LevelString", skill4Level);
	}

	// 내 전투력 저장하기
	public void saveMyPower()
	{
		// Skill powers have no save of their own; they persist only through this call.
		PlayerPrefs.SetInt("MyPowerString", myPower);
		PlayerPrefs.SetInt("Skill1PowerString", skill1Power);
		PlayerPrefs.SetInt("Skill2PowerString", skill2Power);
		PlayerPrefs.SetInt("Skill3PowerString", skill3Power);
		PlayerPrefs.SetInt("Skill4PowerString", skill4Power);
	}

	// 내 환생 이후 전투력 저장하기
	public void saveMyRebirthPower()
	{
		PlayerPrefs.SetInt("MyRebirthPowerString", myRebirthPower);
	}
	
	// 궁수 전투력 저장하기
	public void saveArcherPower()
	{
		PlayerPrefs.SetInt("ArcherPowerString", archerPower);
	}
	
	// 군인 전투력 저장하기
	public void saveTumnusPower()
	{
		PlayerPrefs.SetInt("TumnusPowerString", tumnusPower);
	}
	
	// 마법사 전투력 저장하기
	public void saveSorceressPower()
	{
		PlayerPrefs.SetInt("SorceressPowerString", sorceressPower);
	}
	
	// 광전사 전투력 저장하기
	public void saveBarbarianPower()
	{
		PlayerPrefs.SetInt("BarbarianPowerString", barbarianPower);
	}

	// 내 스탯포인트 저장하기
	public void saveMyStatPoint()
	{
		PlayerPrefs.SetInt("MyStatPointString", myStatPoint);
	}

	// 내 스킬포인트 저장하기
	public void saveMySkillPoint()
	{
		PlayerPrefs.SetInt("MySkillPointString", mySkillPoint);
	}

	// 내 스킬 쿨타임 저장하기
	public void saveMyCoolTime()
	{
		// Only checkCoolTime calls this, so stored cooldowns always match the intelligence at the
		// time they were saved.
		PlayerPrefs.SetFloat("CoolTime1String", coolTime1);
		PlayerPrefs.SetFloat("CoolTime2String", coolTime2);
		PlayerPrefs.SetFloat("CoolTime3String", coolTime3);
		PlayerPrefs.SetFloat("CoolTime4String", coolTime4);
	}

	// 스킬1 개방여부 저장하기
	public void saveSkill2Index()
	{
		PlayerPrefs.SetInt("Skill2IndexString", skill2Index);
	}
	
	// 스킬2 개방여부 저장하기
	public void saveSkill3Index()
	{
		PlayerPrefs.SetInt("Skill3IndexString", skill3Index);
	}
	
	// 스킬3 개방여부 저장하기
	public void saveSkill4Index()
	{
		PlayerPrefs.SetInt("Skill4IndexString", skill4Index);
	}

	// 궁수 개방 여부 저장하기
	public void saveArcherIndex()
	{
		PlayerPrefs.SetInt("ArcherIndexString", archerIndex);
	}

	// 마법사 개방 여부 저장하기
	public void saveSorceressIndex()
	{
		PlayerPrefs.SetInt("SorceressIndexString", sorceressIndex);
	}
	
	// 광전사 개방 여부 저장하기
	public void saveBarbarianIndex()
	{
		PlayerPrefs.SetInt("BarbarianIndexString", barbarianIndex);
	}

	// 군인 개방 여부 저장하기
	public void saveTumnusIndex()
	{
		PlayerPrefs.SetInt("TumnusIndexString", tumnusIndex);
	}

	// 내 코인 저장하기
	public void saveMyCoin()
	{
		PlayerPrefs.SetInt("MyCoinString", myCoin);
	}

	// 내 키 저장하기
	public void saveMyKey()
	{
		PlayerPrefs.SetInt("MyKeyString", myKey);
	}

	// 내 보석 저장하기
	public void saveMyDia()
	{
		PlayerPrefs.SetInt("MyDiaString", myDia);
	}

	// 내 알 저장하기
	public void saveMyEgg()
	{
		PlayerPrefs.SetInt("MyEggString", myEgg);
	}

	// 필드 레벨 저장하기
	public void saveFieldLevel()
	{
		PlayerPrefs.SetInt("FieldLevelString", fieldLevel);
	}

	// 탑 레벨 저장하기
	public void saveTowerLevel()
	{
		PlayerPrefs.SetInt("TowerLevelString", towerLevel);
	}

	// 보스 레벨 저장하기
	public void saveBossLevel()
	{
		PlayerPrefs.SetInt("BossLevelString", bossLevel);
	}

	// 내 데이터 초기화하기
	public void deleteData()
	{
		// Removes every PlayerPrefs key for the app, not only the ones this class writes. The
		// static fields keep their values until the next load.
		PlayerPrefs.DeleteAll();
	}

	// Use this for initialization
	void Start () 
	{
		// Keeps this object, and so its statics' owner, alive across scene loads such as the
		// return from rebirth.
		DontDestroyOnLoad(this.gameObject);

		// 만약 내 레벨이 있다면
		if(PlayerPrefs.HasKey("MyLevelString"))
		{
			// The fallback argument is never used, because HasKey has already confirmed the key
			// exists.
			myLevel = PlayerPrefs.GetInt("MyLevelString", myLevel);		// 내 레벨에 넣기
		}
		else
		{
			myLevel = 1;
		}

		// 만약 내 환생 레벨이 있다면
		if(PlayerPrefs.HasKey("MyRebirthLevelString"))
		{
			myRebirthLevel = PlayerPrefs.GetInt("MyRebirthLevelString", myRebirthLevel);	// 내 환생 레벨에 넣기
		}
		else
		{
			myRebirthLevel = 1;
		}

		// 만약 내 환생 포인트가 있다면
		if(PlayerPrefs.HasKey("MyRebirthPointString"))
		{
			myRebirthPoint = PlayerPrefs.GetInt("MyRebirthPointString", myRebirthPoint);	// 내 환생 포인트에 넣기
		}
		else
		{
			// Starts at 1 so strength counts once in power on a fresh save; a 0 here would drop
			// strength from power.
			myRebirthPoint = 1;
		}

		// 만약 궁수 레벨이 있다면
		if(PlayerPrefs.HasKey("ArcherLevelString"))
		{
			archerLevel = PlayerPrefs.GetInt("ArcherLevelString", archerLevel);		// 궁수 레벨에 넣기
		}
		else
		{
			archerLevel = 1;
		}
		
		// 만약 군인 레벨이 있다면
		if(PlayerPrefs.HasKey("TumnusLevelString"))
		{
			tumnusLevel = PlayerPrefs.GetInt("TumnusLevelString", tumnusLevel);		// 군인 레벨에 넣기
		}
		else
		{
			tumnusLevel = 1;
		}
		
		// 만약 마법사 레벨이 있다면
		if(PlayerPrefs.HasKey("SorceressLevelString"))
		{
			sorceressLevel = PlayerPrefs.GetInt("SorceressLevelString", sorceressLevel);		// 마법사 레벨에 넣기
		}
		else
		{
			sorceressLevel = 1;
		}
		
		// 만약 광전사 레벨이 있다면
		if(PlayerPrefs.HasKey("BarbarianLevelString"))
		{
			barbarianLevel = PlayerPrefs.GetInt("BarbarianLevelString", barbarianLevel);		// 광전사 레벨에 넣기
		}
		else
		{
			barbarianLevel = 1;
		}

		// 만약 내 근력이 있다면
		if(PlayerPrefs.HasKey("MySTRString"))
		{
			myStr = PlayerPrefs.GetInt("MySTRString", myStr);		// 내 근력에 넣기
		}
		else
		{
			myStr = 1;
		}

		// 만약 내 지력이 있다면
		if(PlayerPrefs.HasKey("MyINTString"))
		{
			myInt = PlayerPrefs.GetInt("MyINTString", myInt);		// 내 지력에 넣기
		}
		else
		{
			myInt = 1;
		}

		// 만약 내 스탯포인트가 있다면
		if(PlayerPrefs.HasKey("MyStatPointString"))
		{
			myStatPoint = PlayerPrefs.GetInt("MyStatPointString", myStatPoint);	// 내 스탯포인트에 넣기
		}
		else
		{
			myStatPoint = 0;
		}

		// 만약 내 스킬포인트가 있다면
		if(PlayerPrefs.HasKey("MySkillPointString"))
		{
			mySkillPoint = PlayerPrefs.GetInt("MySkillPointString", mySkillPoint);	// 내 스킬포인트에 넣기
		}
		else
		{
			mySkillPoint = 0;
		}

		// 만약 스킬 1쿨타임이 있다면
		if(PlayerPrefs.HasKey("CoolTime1String"))
		{
			coolTime1 = PlayerPrefs.GetFloat("CoolTime1String", coolTime1);		// 스킬 1쿨타임에 넣기
		}
		else
		{
			coolTime1 = 3f;
		}

		// 만약 스킬 2쿨타임이 있다면
		if(PlayerPrefs.HasKey("CoolTime2String"))
		{
			coolTime2 = PlayerPrefs.GetFloat("CoolTime2String", coolTime2);		// 스킬 2쿨타임에 넣기
		}
		else
		{
			coolTime2 = 10f;
		}

		// 만약 스킬 3쿨타임이 있다면
		if(PlayerPrefs.HasKey("CoolTime3String"))
		{
			coolTime3 = PlayerPrefs.GetFloat("CoolTime3String", coolTime3);		// 스킬 3쿨타임에 넣기
		}
		else
		{
			coolTime3 = 30f;
		}

		// 만약 스킬 4쿨타임이 있다면
		if(PlayerPrefs.HasKey("CoolTime4String"))
		{
			coolTime4 = PlayerPrefs.GetFloat("CoolTime4String", coolTime4);		// 스킬 4쿨타임에 넣기
		}
		else
		{
			coolTime4 = 1800f;
		}

		// 만약 스킬 레벨1이 있다면
		if(PlayerPrefs.HasKey("Skill1LevelString"))
		{
			skill1Level = PlayerPrefs.GetInt("Skill1LevelString", skill1Level);		// 스킬 1레벨에 넣기
		}
		else
		{
			skill1Level = 1;
		}

		// 만약 스킬 레벨2가 있다면
		if(PlayerPrefs.HasKey("Skill2LevelString"))
		{
			skill2Level = PlayerPrefs.GetInt("Skill2LevelString", skill2Level);		// 스킬 2레벨에 넣기
		}
		else
		{
			skill2Level = 1;
		}

		// 만약 스킬 레벨3가 있다면
		if(PlayerPrefs.HasKey("Skill3LevelString"))
		{
			skill3Level = PlayerPrefs.GetInt("Skill3LevelString", skill3Level);		// 스킬 3레벨에 넣기
		}
		else
		{
			skill3Level = 1;
		}

		// 만약 스킬 레벨4가 있다면
		if(PlayerPrefs.HasKey("Skill4LevelString"))
		{
			skill4Level = PlayerPrefs.GetInt("Skill4LevelString", skill4Level);		// 스킬 4레벨에 넣기
		}
		else
		{
			skill4Level = 1;
		}

		// 만약 스킬 2개방여부가 있다면
		if(PlayerPrefs.HasKey("Skill2IndexString"))
		{
			skill2Index = PlayerPrefs.GetInt("Skill2IndexString", skill2Index);
		}
		else
		{
			skill2Index = 0;
		}
		
		// 만약 스킬 3개방여부가 있다면
		if(PlayerPrefs.HasKey("Skill3IndexString"))
		{
			skill3Index = PlayerPrefs.GetInt("Skill3IndexString", skill3Index);
		}
		else
		{
			skill3Index = 0;
		}
		
		// 만약 스킬 4개방여부가 있다면
		if(PlayerPrefs.HasKey("Skill4IndexString"))
		{
			skill4Index = PlayerPrefs.GetInt("Skill4IndexString", skill4Index);
		}
		else
		{
			skill4Index = 0;
		}

		// 만약 궁수 개방여부가 있다면
		if(PlayerPrefs.HasKey("ArcherIndexString"))
		{
			archerIndex = PlayerPrefs.GetInt("ArcherIndexString", archerIndex);
		}
		else
		{
			archerIndex = 0;
		}
		
		// 만약 마법사 개방여부가 있다면
		if(PlayerPrefs.HasKey("SorceressIndexString"))
		{
			sorceressIndex = PlayerPrefs.GetInt("SorceressIndexString", sorceressIndex);
		}
		else
		{
			sorceressIndex = 0;
		}
		
		// 만약 광전사 개방여부가 있다면
		if(PlayerPrefs.HasKey("BarbarianIndexString"))
		{
			barbarianIndex = PlayerPrefs.GetInt("BarbarianIndexString", barbarianIndex);
		}
		else
		{
			barbarianIndex = 0;
		}
		
		// 만약 군인 개방여부가 있다면
		if(PlayerPrefs.HasKey("TumnusIndexString"))
		{
			tumnusIndex = PlayerPrefs.GetInt("TumnusIndexString", tumnusIndex);
		}
		else
		{
			tumnusIndex = 0;
		}

		// 만약 코인이 있다면
		if(PlayerPrefs.HasKey("MyCoinString"))
		{
			myCoin = PlayerPrefs.GetInt("MyCoinString", myCoin);	// 코인에 넣기
		}
		else
		{
			myCoin = 0;
		}

		// 만약 열쇠가 있다면
		if(PlayerPrefs.HasKey("MyKeyString"))
		{
			myKey = PlayerPrefs.GetInt("MyKeyString", myKey);		// 키에 넣기
		}
		else
		{
			myKey = 0;
		}

		// 만약 보석이 있다면
		if(PlayerPrefs.HasKey("MyDiaString"))
		{
			myDia = PlayerPrefs.GetInt("MyDiaString", myDia);		// 보석에 넣기
		}
		else
		{
			myDia = 0;
		}

		// 만약 알이 있다면
		if(PlayerPrefs.HasKey("MyEggString"))
		{
			myEgg = PlayerPrefs.GetInt("MyEggString", myEgg);		// 알에 넣기
		}
		else
		{
			myEgg = 0;
		}

		// 만약 필드레벨이 있다면
		if(PlayerPrefs.HasKey("FieldLevelString"))
		{
			fieldLevel = PlayerPrefs.GetInt("FieldLevelString", fieldLevel);		// 필드레벨에 넣기
		}
		else
		{
			fieldLevel = 1;
		}

		// 만약 탑레벨이 있다면
		if(PlayerPrefs.HasKey("TowerLevelString"))
		{
			towerLevel = PlayerPrefs.GetInt("TowerLevelString", towerLevel);		// 탑 레벨에 넣기
		}
		else
		{
			towerLevel = 1;
		}

		// 만약 보스레벨이 있다면
		if(PlayerPrefs.HasKey("BossLevelString"))
		{
			bossLevel = PlayerPrefs.GetInt("BossLevelString", bossLevel);			// 보스 레벨에 넣기
		}
		else
		{
			bossLevel = 1;
		}

		// Derived values are rebuilt from the loaded inputs rather than trusted from storage.
		// checkCoolTime replaces the loaded cooldowns with values computed from myInt.
		checkMyPower();
		checkMyRebirthPower();
		checkArcherPower();
		checkTumnusPower();
		checkSorceressPower();
		checkBarbarianPower();
		checkCoolTime();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Re-applied every frame, so any cooldown outside its range, including a negative one,
		// stays between 0.1 and its base value.
		coolTime1 = Mathf.Clamp(coolTime1, 0.1f, 3f);
		coolTime2 = Mathf.Clamp(coolTime2, 0.1f, 10f);
		coolTime3 = Mathf.Clamp(coolTime3, 0.1f, 30f);
		coolTime4 = Mathf.Clamp(coolTime4, 0.1f, 1800f);
	}
}

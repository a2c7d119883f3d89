/*
 * Drives the main hub screen: it copies the player's stats, currencies, skill data and hero levels
 * from the static fields of MyStatusSC into UILabels every frame, and it gates the tower, boss and
 * rebirth entrances on keys, diamonds and eggs. Start rebuilds persisted one-time flags from
 * PlayerPrefs, unlocks and reveals helper heroes by player level, and shows each unlock popup
 * once. Popups are opened and closed through paired show/hide methods that keep one bool per
 * popup. The Android Escape handler reads those bools to close the topmost popup, and an
 * auto-start countdown loads the play scene after five seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;

/// <summary>
/// Reached through Singleton&lt;MainSceneSC&gt;.GetInstance() like the other managers it calls.
/// Most public methods are zero-argument so UI buttons can call them directly.
/// </summary>
public class MainSceneSC : Singleton<MainSceneSC>
{  // <MainSceneSC>
    //  <필드 status>
    public UILabel mainLevelTxt;
    public UILabel mainStrTxt;
    public UILabel mainIntTxt;
    public UILabel mainPowerTxt;
    public UILabel mainStatPointTxt;
    public UILabel mainSkillPointTxt;
    public UILabel myCoinTxt;
    public UILabel myKeyTxt;
    public UILabel myDiaTxt;
    public UILabel myEggTxt;
    //  <게임단계>
    public UILabel fieldLevelTxt;
    public UILabel towerLevelTxt;
    public UILabel bossLevelTxt;
    //  <안전레벨 표시>
    public UILabel safetyTowerPowerTxt;
    public UILabel safetyBossPowerTxt;
    //  <리버스 레벨>
    public UILabel mainRebirthLevelTxt;
    public UILabel powerupPercentTxt;

    //  <필드 gameStep>
    public int fieldLevel;
    public int towerLevel;
    public int bossLevel;
    /// <summary>
    /// Set in Start through integer arithmetic and then stored as float, so they hold whole
    /// numbers.
    /// </summary>
    public float safetyTowerPower;
    public float safetyBossPower;
    public float beforePower;
    public float afterPower;
    /// <summary>
    /// Difference between rebirth power and current power, not a ratio. It stays 0 until the
    /// rebirth popup is first opened.
    /// </summary>
    private float powerupPercent;

    //  <필드 getS2Popup>
    private int getS2PopupIndex;
    private int getS3PopupIndex;
    private int getS4PopupIndex;
    private int getArcherPopupIndex;
    private int getSorceressPopupIndex;
    private int getBarbarianPopupIndex;
    private int getTumnusPopupIndex;
    /// <summary>
    /// rateIndex 0 lets the quit popup offer the rate button. goFirstRate sets it to 1 and saves
    /// it, which hides that button from then on.
    /// </summary>
    private int rateIndex;
    //  <필드 skill>
    public UILabel skill1LevelTxt;
    public UILabel skill2LevelTxt;
    public UILabel skill3LevelTxt;
    public UILabel skill4LevelTxt;
    public UILabel coolTime1Txt;
    public UILabel coolTime2Txt;
    public UILabel coolTime3Txt;
    public UILabel coolTime4Txt;
    public UILabel skill1PowerTxt;
    public UILabel skill2PowerTxt;
    public UILabel skill3PowerTxt;
    public UILabel skill4PowerTxt;
    public UILabel archerLevelTxt;
    public UILabel tumnusLevelTxt;
    public UILabel sorceressLevelTxt;
    public UILabel barbarianLevelTxt;


    //  <필드 autoStart>
    public bool autoStart;
    public float autoStartTime;
    public UIProgressBar autoStartBar;
    public GameObject autoStartButton;

    //  <필드 button>
    public GameObject towerCover;
    public GameObject lastBossCover;
    public GameObject rebirthCover;

    /// <summary>
    /// Turned on in Update when stat points are available, or when coins reach 300 and at least one
    /// hero is unlocked.
    /// </summary>
    public GameObject alarmIcon;
    public GameObject archerUpButton;
    public GameObject tumnusUpButton;
    public GameObject sorceressUpButton;
    public GameObject barbarianUpButton;

    public GameObject archer;
    public GameObject sorceress;
    public GameObject barbarian;
    public GameObject tumnus;

    public GameObject archerStatus;
    public GameObject sorceressStatus;
    public GameObject barbarianStatus;
    public GameObject tumnusStatus;

    /// <summary>
    /// Popup roots and the buttons that open them. They are toggled only by the show/hide methods
    /// below.
    /// </summary>
    public GameObject statusPopup;
    public GameObject openStatusButton;
    public GameObject closeStatusButton;

    public GameObject towerPopup;
    public GameObject towerEnterButton;

    public GameObject lastBossPopup;
    public GameObject lastBossEnterButton;

    public GameObject rebirthPopup;
    public GameObject rebirthEnterButton;

    public GameObject eggShopPopup;
    public GameObject skill2Cover;
    public GameObject skill3Cover;
    public GameObject skill4Cover;

    public GameObject getS2Popup;
    public GameObject getS3Popup;
    public GameObject getS4Popup;

    public GameObject getArcherPopup;
    public GameObject getSorceressPopup;
    public GameObject getBarbarianPopup;
    public GameObject getTumnusPopup;

    public GameObject shopButton;

    public GameObject quitPopup;
    public GameObject settingPopup;

    public GameObject rateButton;
    public GameObject soundOnButton;
    public GameObject soundOffButton;

    public GameObject archerIcon;
    public GameObject sorcerIcon;
    public GameObject BarbarIcon;
    public GameObject TumnusIcon;
    //  <필드 buyCoin>
    public GameObject buyCoinPopup;
    public GameObject buyKeyPopup;
    public GameObject buyDiaPopup;
    public GameObject noAdPopup;
    //  <필드 popup>
    private bool isStatus;
    private bool isTower;
    private bool isLastBoss;
    private bool isRebirth;
    private bool isEggshop;
    private bool isGetS2;
    private bool isGetS3;
    private bool isGetS4;
    private bool isGetArcher;
    private bool isGetSorcer;
    private bool isGetBarbar;
    private bool isGetTumnus;
    private bool isQuit;
    private bool isSetting;
    private bool isBuyCoin;
    private bool isBuyKey;
    private bool isBuyDia;
    private bool isNoAd;

    //  <필드 game state>
    public static bool isShowArcher;
    public static bool isShowSorcer;
    public static bool isShowBarbar;
    public static bool isShowTumnus;

    //================================================
    //   <function>
    //================================================
    public void loadplayscene()
    {
        Singleton<MyStatusSC>.GetInstance().saveMyState();
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        SceneManager.LoadScene("PlayScene");
        Singleton<SoundManager>.GetInstance().playbgmField();

    }
    public void loadTowerScene()
    {
        // A key is spent here, before the scene loads. Update only shows the tower enter button
        // while keys are above zero, so this normally runs with at least one key.
        Singleton<MyStatusSC>.GetInstance().decreaseMyKey();
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        SceneManager.LoadScene("TowerScene");
        Singleton<SoundManager>.GetInstance().playbgmTower();

    }

    public void loadBossScene()
    {
        // Spends diamonds on entry. The enter button is enabled only when the player holds 100 or
        // more.
        Singleton<MyStatusSC>.GetInstance().decreaseMyDia();
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        SceneManager.LoadScene("BossScene");
        Singleton<SoundManager>.GetInstance().playbgmBoss();

    }

    /// <summary>
    /// No currency is spent here. Only the remaining timers are saved before the scene switch.
    /// </summary>
    public void loadRebirthScene()
    {
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        SceneManager.LoadScene("RebirthScene");
        Singleton<SoundManager>.GetInstance().playbgmRebirth();

    }

    public void loadListScene()
    {
        Singleton<TimeManager>.GetInstance().saveAllRemainTime();
        SceneManager.LoadScene("HeroListScene");
        Singleton<SoundManager>.GetInstance().playbgmList();

    }

    //  <팝업창 on/off>
    public void showStatusPopup()
    {
        // The open and close buttons swap visibility so exactly one of them is shown while the
        // status panel toggles.
        isStatus = true;
        statusPopup.SetActive(true);
        openStatusButton.SetActive(false);
        closeStatusButton.SetActive(true);
    }
    public void hideStatusPopup()
    {
        isStatus = false;
        statusPopup.SetActive(false);
        openStatusButton.SetActive(true);
        closeStatusButton.SetActive(false);
    }

    public void showTowerPopup()
    {
        isTower = true;
        towerPopup.SetActive(true);
    }
    public void hideTowerPopup()
    {
        isTower = false;
        towerPopup.SetActive(false);
    }

    public void showlastBossPopup()
    {
        isLastBoss = true;
        lastBossPopup.SetActive(true);
    }
    public void hideLastBossPopup()
    {
        isLastBoss = false;
        lastBossPopup.SetActive(false);
    }

    public void showRebirthPopup()
    {
        isRebirth = true;
        rebirthPopup.SetActive(true);
        // The rebirth gain is recomputed each time the popup opens, so the label reflects current
        // power.
        checkPowerupPercent();
    }
    public void hideRebirthPopup()
    {
        isRebirth = false;
        rebirthPopup.SetActive(false);
    }

    public void showGetS2Popup()
    {
        isGetS2 = true;
        getS2Popup.SetActive(true);
        // Marking the flag and saving it before the player closes the popup means a scene reload
        // will not show it again. The same pattern repeats for each unlock popup below.
        getS2PopupIndex = 1;
        saveGetS2PopupIndex();
    }
    public void hideGetS2Popup()
    {
        isGetS2 = false;
        getS2Popup.SetActive(false);
    }
    public void showGetS3Popup()
    {
        isGetS3 = true;
        getS3Popup.SetActive(true);
        getS3PopupIndex = 1;
        saveGetS3PopupIndex();
    }
    public void hideGetS3Popup()
    {
        isGetS3 = false;
        getS3Popup.SetActive(false);
    }
    public void showGetS4Popup()
    {
        isGetS4 = true;
        getS4Popup.SetActive(true);
        getS4PopupIndex = 1;
        saveGetS4PopupIndex();
    }
    public void hideGetS4Popup()
    {
        isGetS4 = false;
        getS4Popup.SetActive(false);
    }

    public void showGetArcherPopup()
    {
        isGetArcher = true;
        getArcherPopup.SetActive(true);
        getArcherPopupIndex = 1;
        saveGetArcherPopupIndex();
    }
    public void hideGetArcherPopup()
    {
        isGetArcher = false;
        getArcherPopup.SetActive(false);
    }
    public void showGetSorceressPopup()
    {
        isGetSorcer = true;
        getSorceressPopup.SetActive(true);
        getSorceressPopupIndex = 1;
        saveGetSorceressPopupIndex();
    }
    public void hideGetSorceressPopup()
    {
        isGetSorcer = false;
        getSorceressPopup.SetActive(false);
    }
    public void showGetBarbarianPopup()
    {
        isGetBarbar = true;
        getBarbarianPopup.SetActive(true);
        getBarbarianPopupIndex = 1;
        saveGetBarbarianPopupIndex();
    }
    public void hideGetBarbarianPopup()
    {
        isGetBarbar = false;
        getBarbarianPopup.SetActive(false);
    }
    public void showGetTumnusPopup()
    {
        isGetTumnus = true;
        getTumnusPopup.SetActive(true);
        getTumnusPopupIndex = 1;
        saveGetTumnusPopupIndex();
    }
    public void hideGetTumnusPopup()
    {
        isGetTumnus = false;
        getTumnusPopup.SetActive(false);
    }

    public void showEggShopPopup()
    {
        isEggshop = true;
        eggShopPopup.SetActive(true);
    }
    public void hideEggShopPopup()
    {
        isEggshop = false;
        eggShopPopup.SetActive(false);
    }

    /// <summary>
    /// The rate button is only turned on here, never off. It stays hidden once goFirstRate has run
    /// and set rateIndex to 1.
    /// </summary>
    public void showQuitPopup()
    {
        isQuit = true;
        quitPopup.SetActive(true);
        if (rateIndex == 0)
        {
            rateButton.SetActive(true);
        }
    }
    public void hideQuitPopup()
    {
        isQuit = false;
        quitPopup.SetActive(false);
    }

    public void showSettingPopup()
    {
        isSetting = true;
        settingPopup.SetActive(true);
    }
    public void hideSettingPopup()
    {
        isSetting = false;
        settingPopup.SetActive(false);
    }

    //  <코인 구입 함수>
    public void showCoinPopup()
    {
        isBuyCoin = true;
        buyCoinPopup.SetActive(true);
    }

    public void hideCoinPopup()
    {
        isBuyCoin = false;
        buyCoinPopup.SetActive(false);
    }

    public void showKeyPopup()
    {
        isBuyKey = true;
        buyKeyPopup.SetActive(true);
    }

    public void hideKeyPopup()
    {
        isBuyKey = false;
        buyKeyPopup.SetActive(false);
    }

    public void showDiaPopup()
    {
        isBuyDia = true;
        buyDiaPopup.SetActive(true);
    }

    public void hideDiaPopup()
    {
        isBuyDia = false;
        buyDiaPopup.SetActive(false);
    }

    public void showNoAdPopup()
    {
        isNoAd = true;
        noAdPopup.SetActive(true);
    }

    /// <summary>
    /// Closing the no-ad notice also closes all three purchase popups that may sit beneath it.
    /// </summary>
    public void hideNoAdPopup()
    {
        isNoAd = false;
        noAdPopup.SetActive(false);
        hideCoinPopup();
        hideKeyPopup();
        hideDiaPopup();
    }

    /// <summary>
    /// Asks ADManagerSC to show a rewarded ad. The reward itself is given by watchCoinAd,
    /// watchKeyAd or watchDiaAd in this class.
    /// </summary>
    public void okCoinAd()
    {
        Singleton<ADManagerSC>.GetInstance().ShowRewardedAd_Coin();
    }

    public void okKeyAd()
    {
        Singleton<ADManagerSC>.GetInstance().ShowRewardedAd_Key();
    }

    public void okDiaAd()
    {
        Singleton<ADManagerSC>.GetInstance().ShowRewardedAd_Dia();
    }

    /// <summary>
    /// Grants fixed rewards and saves them at once: 3000 coins here, 2 keys in watchKeyAd and 9
    /// diamonds in watchDiaAd. Each then closes its purchase popup.
    /// </summary>
    public void watchCoinAd()
    {
        MyStatusSC.myCoin = MyStatusSC.myCoin + 3000;
        Singleton<MyStatusSC>.GetInstance().saveMyCoin();
        hideCoinPopup();
    }

    public void watchKeyAd()
    {
        MyStatusSC.myKey = MyStatusSC.myKey + 2;
        Singleton<MyStatusSC>.GetInstance().saveMyKey();
        hideKeyPopup();
    }

    public void watchDiaAd()
    {
        MyStatusSC.myDia = MyStatusSC.myDia + 9;
        Singleton<MyStatusSC>.GetInstance().saveMyDia();
        hideDiaPopup();
    }

    /// <summary>
    /// Adds 2 eggs, saves them and closes the egg shop. Once eggs are above zero, Update unlocks
    /// the rebirth entrance.
    /// </summary>
    public void giveRebirthEggs()
    {
        MyStatusSC.myEgg = MyStatusSC.myEgg + 2;
        Singleton<MyStatusSC>.GetInstance().saveMyEgg();
        hideEggShopPopup();
    }

    /// <summary>
    /// Runs at most once per saved state. It hides the button, persists rateIndex 1 so
    /// showQuitPopup stops offering it, awards an egg through MyStatusSC, and then opens the store
    /// page.
    /// </summary>
    public void goFirstRate()
    {
        rateButton.SetActive(false);
        rateIndex = 1;
        saveRateIndex();
        Singleton<MyStatusSC>.GetInstance().addMyEgg();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=com.JalroTro.AltHero");
        
    }

    public void goRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=com.JalroTro.AltHero");
    }

    /// <summary>
    /// Both leaderboard buttons only forward to LeaderBoardSC, which does the reporting.
    /// </summary>
    public void goLeaderBoard()
    {
        Singleton<LeaderBoardSC>.GetInstance().ReportHighScore();
    }

    public void goAchievement()
    {
        Singleton<LeaderBoardSC>.GetInstance().ReportAchievementScore();
    }

    /// <summary>
    /// The on and off buttons swap, so only the opposite action is offered. Start sets the same
    /// pair from SoundManager.isSoundOn.
    /// </summary>
    public void soundOn()
    {
        Singleton<SoundManager>.GetInstance().EnableSound();

        soundOffButton.SetActive(true);
        soundOnButton.SetActive(false);
    }

    public void soundOff()
    {
        Singleton<SoundManager>.GetInstance().DisableSound();

        soundOffButton.SetActive(false);
        soundOnButton.SetActive(true);
    }

    //  <리버즈달성률>
    public void checkPowerupPercent()
    {
        Singleton<MyStatusSC>.GetInstance().checkMyRebirthPower();
        beforePower = MyStatusSC.myPower;
        afterPower = MyStatusSC.myRebirthPower;
        powerupPercent = afterPower - beforePower;
    }
    //  <스탯버튼>
    public void AddSTRButton()
    {
        // Stat points are checked here rather than in MyStatusSC. With zero points, a "no point"
        // effect and sound play instead.
        if(MyStatusSC.myStatPoint >0)
        {
            Singleton<MyStatusSC>.GetInstance().addMyStr();
            // Effects are loaded from Resources by name and destroyed after 1.5 seconds, or 1.2
            // seconds for the failure effect, so nothing accumulates.
            GameObject strPopup = Instantiate((GameObject)Resources.Load("Effect_StrUp"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(strPopup, 1.5f);
            Singleton<SoundManager>.GetInstance().MakeStrUpSound();
        } else
        {
            GameObject noPointPopup = Instantiate((GameObject)Resources.Load("Effect_NoStatPoint"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(noPointPopup, 1.2f);
            Singleton<SoundManager>.GetInstance().MakeNoPointSound();
        }

    }

    public void AddINTButton()
    {
        if (MyStatusSC.myStatPoint > 0)
        {
            Singleton<MyStatusSC>.GetInstance().addMyInt();
            GameObject intPopup = Instantiate((GameObject)Resources.Load("Effect_IntUp"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(intPopup, 1.5f);
            Singleton<SoundManager>.GetInstance().MakeIntUpSound();
        }
        else
        {
            GameObject noPointPopup = Instantiate((GameObject)Resources.Load("Effect_NoStatPoint"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(noPointPopup, 1.2f);
            Singleton<SoundManager>.GetInstance().MakeNoPointSound();
        }
    }

    /// <summary>
    /// The skill buttons differ only in which MyStatusSC method they call, and each requires at
    /// least one skill point.
    /// </summary>
    public void skill1LevelUpButton()
    {
        if (MyStatusSC.mySkillPoint > 0)
        {
            Singleton<MyStatusSC>.GetInstance().addSkill1Level();
            GameObject skillPopup = Instantiate((GameObject)Resources.Load("Effect_SkillUp"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(skillPopup, 1.5f);
            Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
        }
        else
        {
            GameObject noSPPopup = Instantiate((GameObject)Resources.Load("Effect_NoSP"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(noSPPopup, 1.2f);
            Singleton<SoundManager>.GetInstance().MakeNoPointSound();
        }
    }
    public void skill2LevelUpButton()
    {
        if (MyStatusSC.mySkillPoint > 0)
        {
            Singleton<MyStatusSC>.GetInstance().addSkill2Level();
            GameObject skillPopup = Instantiate((GameObject)Resources.Load("Effect_SkillUp"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(skillPopup, 1.5f);
            Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
        }
        else
        {
            GameObject noSPPopup = Instantiate((GameObject)Resources.Load("Effect_NoSP"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(noSPPopup, 1.2f);
            Singleton<SoundManager>.GetInstance().MakeNoPointSound();
        }
    }

    public void skill3LevelUpButton()
    {
        if (MyStatusSC.mySkillPoint > 0)
        {
            Singleton<MyStatusSC>.GetInstance().addSkill3Level();
            GameObject skillPopup = Instantiate((GameObject)Resources.Load("Effect_SkillUp"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(skillPopup, 1.5f);
            Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
        }
        else
        {
            GameObject noSPPopup = Instantiate((GameObject)Resources.Load("Effect_NoSP"), new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(noSPPopup, 1.2f);
            Singleton<SoundManager>.GetInstance().MakeNoPointSound();
        }
    }
    /// <summary>
    /// No coin check happens here. Update only shows the hero up-buttons while coins are 300 or
    /// more. Each hero's effect spawns at a fixed world position of its own.
    /// </summary>
    public void archerLevelUp()
    {
        Singleton<MyStatusSC>.GetInstance().addArcherLevel();
        GameObject upPopup = Instantiate((GameObject)Resources.Load("Effect_LevelUp"), new Vector3(1.15f, 0, -0.52f), Quaternion.identity);
        Destroy(upPopup, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
        
    }
    public void tumnusLevelUp()
    {
        Singleton<MyStatusSC>.GetInstance().addTumnusLevel();
        GameObject upPopup = Instantiate((GameObject)Resources.Load("Effect_LevelUp"), new Vector3(0.62f, 0, -1.7f), Quaternion.identity);
        Destroy(upPopup, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
    }
    public void sorceressLevelUp()
    {
        Singleton<MyStatusSC>.GetInstance().addSorceressLevel();
        GameObject upPopup = Instantiate((GameObject)Resources.Load("Effect_LevelUp"), new Vector3(-1.38f,0.235f,-0.48f), Quaternion.identity);
        Destroy(upPopup, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
    }
    public void barbarianLevelUp()
    {
        Singleton<MyStatusSC>.GetInstance().addBarbarianLevel();
        GameObject upPopup = Instantiate((GameObject)Resources.Load("Effect_LevelUp"), new Vector3(-0.73f, 0, -1.76f), Quaternion.identity);
        Destroy(upPopup, 1.5f);
        Singleton<SoundManager>.GetInstance().MakeFriendUpSound();
    }

    /// <summary>
    /// Copies AutoStartSC's static flag. When it is set, the countdown starts and its cancel button
    /// becomes visible.
    /// </summary>
    public void checkAutoStart()
    {
        if (AutoStartSC.autoStart)
            {
            autoStart = true;
            autoStartButton.SetActive(true);
            }
    }


    public void autoStartOn()
    {
        autoStart = true;
    }

    /// <summary>
    /// Clears the local countdown and its progress, tells AutoStartSC to stop, and hides the cancel
    /// button. Start calls this whenever an unlock popup appears, so the scene is not switched
    /// under the popup.
    /// </summary>
    public void autoStartOff()
    {
        autoStart = false;
        autoStartTime = 0;
        Singleton<AutoStartSC>.GetInstance().autoStartOff();
        autoStartButton.SetActive(false);

    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void resetData()
    {
        // Wipes every PlayerPrefs key, including the popup and rate flags, before MyStatusSC and
        // TimeManager clear their own data. In-memory fields of this class keep their values until
        // the scene restarts.
        PlayerPrefs.DeleteAll();
        Singleton<MyStatusSC>.GetInstance().deleteData();
        Singleton<TimeManager>.GetInstance().deleteData();
    }

    /// <summary>
    /// Each save method writes one int under a fixed key. Start reads the same keys back, so the
    /// key strings must match in both places.
    /// </summary>
    public void saveGetS2PopupIndex()
    {
        PlayerPrefs.SetInt("GetS2PopupIndexString", getS2PopupIndex);
    }

    public void saveGetS3PopupIndex()
    {
        PlayerPrefs.SetInt("GetS3PopupIndexString", getS3PopupIndex);
    }

    public void saveGetS4PopupIndex()
    {
        PlayerPrefs.SetInt("GetS4PopupIndexString", getS4PopupIndex);
    }

    public void saveGetArcherPopupIndex()
    {
        PlayerPrefs.SetInt("GetArcherPopupIndexString", getArcherPopupIndex);
    }

    public void saveGetSorceressPopupIndex()
    {
        PlayerPrefs.SetInt("GetSorceressPopupIndexString", getSorceressPopupIndex);
    }
    public void saveGetBarbarianPopupIndex()
    {
        PlayerPrefs.SetInt("GetBarbarianPopupIndexString", getBarbarianPopupIndex);
    }

    public void saveGetTumnusPopupIndex()
    {
        PlayerPrefs.SetInt("GetTumnusPopupIndexString", getTumnusPopupIndex);
    }


    public void saveRateIndex()
    {
        PlayerPrefs.SetInt("RateIndexString", rateIndex);
    }

    /// <summary>
    /// Test helpers that add currency through MyStatusSC. addTestEgg grants the same 2 eggs as
    /// giveRebirthEggs.
    /// </summary>
    public void addTestCoin()
    {
        Singleton<MyStatusSC>.GetInstance().testAddCoin();
    }

    public void addTestKey()
    {
        Singleton<MyStatusSC>.GetInstance().addMyKey();
    }

    public void addTestDia()
    {
        Singleton<MyStatusSC>.GetInstance().addMyDia();
    }

    public void addTestEgg()
    {
        MyStatusSC.myEgg = MyStatusSC.myEgg + 2;
        Singleton<MyStatusSC>.GetInstance().saveMyEgg();
        hideEggShopPopup();
    }

    /// <summary>
    /// Runs the same precedence as the Android Escape handling in Update, so the Back behaviour can
    /// be triggered from a button. It shows the quit popup when nothing is open, and otherwise
    /// closes only the first open item in the chain.
    /// </summary>
    public void testQuit()
    {
        // "Nothing open" includes the auto-start countdown, so while it runs the first press
        // cancels it rather than offering quit.
        if (isStatus == false && isTower == false && isLastBoss == false && isRebirth == false && isEggshop == false && isGetS2 == false && isGetS3 == false && isGetS4 == false && isGetArcher == false && isGetSorcer == false && isGetBarbar == false
            && isGetTumnus == false && isQuit == false && autoStart == false && isSetting == false && isBuyCoin == false && isBuyKey == false && isBuyDia == false && isNoAd == false)
        {
            showQuitPopup();
        }
        else if (isStatus == true)
        {
            hideStatusPopup();
        }
        else if (isTower == true)
        {
           hideTowerPopup();
        }
        else if (isLastBoss == true)
        {
            hideLastBossPopup();
        }
        else if ((isRebirth == true) && (isEggshop == true))
        {
            hideEggShopPopup();
        }
        else if (isRebirth == true)
        {
            hideRebirthPopup();
        }
        else if (isEggshop == true)
        {
            hideEggShopPopup();
        }
        else if (isGetS2 == true)
        {
            hideGetS2Popup();
        }
        else if (isGetS3 == true)
        {
            hideGetS3Popup();
        }
        else if (isGetS4 == true)
        {
            hideGetS4Popup();
        }
        else if (isGetArcher == true)
        {
            hideGetArcherPopup();
        }
        else if (isGetSorcer == true)
        {
            hideGetSorceressPopup();
        }
        else if (isGetBarbar == true)
        {
            hideGetBarbarianPopup();
        }
        else if (isGetTumnus == true)
        {
            hideGetTumnusPopup();
        }
        
        else if (isQuit == true)
        {
            hideQuitPopup();
        }

        else if (autoStart == true)
        {
            autoStartOff();
        }

        else if (isSetting == true)
        {
            hideSettingPopup();
        }

        else if (isBuyCoin == true)
        {
            hideCoinPopup();
        }

        else if (isBuyKey == true)
        {
            hideKeyPopup();
        }

        else if (isBuyDia == true)
        {
            hideDiaPopup();
        }

        else if (isNoAd == true)
        {
            hideNoAdPopup();
        }

    }
    /// <summary>
    /// Order matters: power is computed and heroes spawned first, persisted flags are loaded next,
    /// then unlocks are granted by level before the reveal checks read them, so a hero unlocked on
    /// this visit appears immediately.
    /// </summary>
    void Start()
    {
        Singleton<MyStatusSC>.GetInstance().checkMyPower();
        Singleton<SoundManager>.GetInstance().playbgmMain();
        Singleton<HeroSpawner>.GetInstance().instantiateStartHero();

        fieldLevel = MyStatusSC.fieldLevel;
        towerLevel = MyStatusSC.towerLevel;
        bossLevel = MyStatusSC.bossLevel;
        // Integer arithmetic before the float store. For towerLevel 3: 3*3*100+1000 = 1900, and
        // 1900/60 = 31.
        safetyTowerPower = (towerLevel * towerLevel * 100 + 1000) / 60;
        // For bossLevel 2: 2*2*120000+10000 = 490000, and 490000/600 = 816. The int product stays
        // in range only while bossLevel is at most 133.
        safetyBossPower = (bossLevel * bossLevel * 120000 + 10000) / 600;
        safetyTowerPowerTxt.text = "" + Mathf.FloorToInt(safetyTowerPower);
        safetyBossPowerTxt.text = "" + Mathf.FloorToInt(safetyBossPower);
        bossLevelTxt.text = "" + bossLevel;
        checkAutoStart();

        // HasKey decides the value, so the default passed to GetInt is never used. A missing key
        // means the popup was never shown, so the index becomes 0.
        if (PlayerPrefs.HasKey("GetS2PopupIndexString"))
        {
            getS2PopupIndex = PlayerPrefs.GetInt("GetS2PopupIndexString", getS2PopupIndex);
        }
        else
        {
            getS2PopupIndex = 0;
        }
        if (PlayerPrefs.HasKey("GetS3PopupIndexString"))
        {
            getS3PopupIndex = PlayerPrefs.GetInt("GetS3PopupIndexString", getS3PopupIndex);
        }
        else
        {
            getS3PopupIndex = 0;
        }
        if (PlayerPrefs.HasKey("GetS4PopupIndexString"))
        {
            getS4PopupIndex = PlayerPrefs.GetInt("GetS4PopupIndexString", getS4PopupIndex);
        }
        else
        {
            getS4PopupIndex = 0;
        }

        if (PlayerPrefs.HasKey("GetArcherPopupIndexString"))
        {
            getArcherPopupIndex = PlayerPrefs.GetInt("GetArcherPopupIndexString", getArcherPopupIndex);
        }
        else
        {
            getArcherPopupIndex = 0;
        }

        if (PlayerPrefs.HasKey("GetSorceressPopupIndexString"))
        {
            getSorceressPopupIndex = PlayerPrefs.GetInt("GetSorceressPopupIndexString", getSorceressPopupIndex);
        }
        else
        {
            getSorceressPopupIndex = 0;
        }

        if (PlayerPrefs.HasKey("GetBarbarianPopupIndexString"))
        {
            getBarbarianPopupIndex = PlayerPrefs.GetInt("GetBarbarianPopupIndexString", getBarbarianPopupIndex);
        }
        else
        {
            getBarbarianPopupIndex = 0;
        }

        if (PlayerPrefs.HasKey("GetTumnusPopupIndexString"))
        {
            getTumnusPopupIndex = PlayerPrefs.GetInt("GetTumnusPopupIndexString", getTumnusPopupIndex);
        }
        else
        {
            getTumnusPopupIndex = 0;
        }

        if (PlayerPrefs.HasKey("RateIndexString"))
        {
            rateIndex = PlayerPrefs.GetInt("RateIndexString", rateIndex);
        }
        else
        {
            rateIndex = 0;
        }

        // Skill indexes come from MyStatusSC. A value of 1 removes the lock cover, and if the
        // popup flag is 0 the one-time popup is shown and auto-start is cancelled.
        if (MyStatusSC.skill2Index == 1)
        {
            skill2Cover.SetActive(false);
            if (getS2PopupIndex == 0)
            {
                showGetS2Popup();
                autoStartOff();
            }

        }

        if (MyStatusSC.skill3Index == 1)
        {
            skill3Cover.SetActive(false);
            if (getS3PopupIndex == 0)
            {
                showGetS3Popup();
                autoStartOff();
            }
        }

        if (MyStatusSC.skill4Index == 1)
        {
            skill4Cover.SetActive(false);
            if (getS4PopupIndex == 0)
            {
                showGetS4Popup();
                autoStartOff();
            }
        }

        // Level thresholds unlock heroes: above 9 the archer, above 19 the sorceress, above 29 the
        // barbarian, above 39 tumnus. Indexes are set and saved on every Start while the level
        // qualifies, so a set index is never cleared here.
        if (MyStatusSC.myLevel >9)
        {
            MyStatusSC.archerIndex = 1;
            Singleton<MyStatusSC>.GetInstance().saveArcherIndex();
        }

        if (MyStatusSC.myLevel > 19)
        {
            MyStatusSC.sorceressIndex = 1;
            Singleton<MyStatusSC>.GetInstance().saveSorceressIndex();
        }

        if (MyStatusSC.myLevel > 29)
        {
            MyStatusSC.barbarianIndex = 1;
            Singleton<MyStatusSC>.GetInstance().saveBarbarianIndex();
        }
        if (MyStatusSC.myLevel > 39)
        {
            MyStatusSC.tumnusIndex = 1;
            Singleton<MyStatusSC>.GetInstance().saveTumnusIndex();
        }

        // An unlocked hero swaps its placeholder icon for the hero object and status panel, then
        // shows its one-time popup if its flag is still 0.
        if (MyStatusSC.archerIndex == 1)
        {
            isShowArcher = true;
            archerIcon.SetActive(false);
            archer.SetActive(true);
            archerStatus.SetActive(true);
            if(getArcherPopupIndex ==0)
            {
                showGetArcherPopup();
                autoStartOff();
            }
            
        }

        if (MyStatusSC.sorceressIndex == 1)
        {
            isShowSorcer = true;
            sorcerIcon.SetActive(false);
            sorceress.SetActive(true);
            sorceressStatus.SetActive(true);
            if(getSorceressPopupIndex ==0)
            {
                showGetSorceressPopup();
                autoStartOff();
            }
            
        }
        if (MyStatusSC.barbarianIndex == 1)
        {
            isShowBarbar = true;
            BarbarIcon.SetActive(false);
            barbarian.SetActive(true);
            barbarianStatus.SetActive(true);
            if(getBarbarianPopupIndex ==0)
            {
                showGetBarbarianPopup();
                autoStartOff();
            }
            
        }

        if (MyStatusSC.tumnusIndex == 1)
        {
            isShowTumnus = true;
            TumnusIcon.SetActive(false);
            tumnus.SetActive(true);
            tumnusStatus.SetActive(true);

            if (getTumnusPopupIndex == 0)
            {
                showGetTumnusPopup();
                autoStartOff();
            }
        }

        // Syncs the sound toggle buttons with the saved sound state so the correct action button
        // is visible on entry.
        if (SoundManager.isSoundOn)
        {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
        } else
        {
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);

        }

    } // end start

    /// <summary>
    /// Runs every frame: it formats cooldowns, refreshes all labels, gates the entrances on
    /// currency, advances the auto-start countdown and, on Android, handles the Back key.
    /// </summary>
    void Update()
    {
        // Splits cooldown seconds into parts. For example, 75.25 gives 1 minute, 15 seconds and
        // (75250 % 1000) = 250 ms, formatted as "1:15:250".
        int minute1 = Mathf.FloorToInt(MyStatusSC.coolTime1 / 60);
        int second1 = Mathf.FloorToInt(MyStatusSC.coolTime1 % 60);
        float millisecond1 = Mathf.FloorToInt((MyStatusSC.coolTime1 * 1000) % 1000);
        string formatedTime1 = string.Format("{0:0}:{1:00}:{2:000}", minute1, second1, millisecond1);

        int minute2 = Mathf.FloorToInt(MyStatusSC.coolTime2 / 60);
        int second2 = Mathf.FloorToInt(MyStatusSC.coolTime2 % 60);
        float millisecond2 = Mathf.FloorToInt((MyStatusSC.coolTime2 * 1000) % 1000);
        string formatedTime2 = string.Format("{0:0}:{1:00}:{2:000}", minute2, second2, millisecond2);
        int minute3 = Mathf.FloorToInt(MyStatusSC.coolTime3 / 60);
        int second3 = Mathf.FloorToInt(MyStatusSC.coolTime3 % 60);
        float millisecond3 = Mathf.FloorToInt((MyStatusSC.coolTime3 * 1000) % 1000);
        string formatedTime3 = string.Format("{0:0}:{1:00}:{2:000}", minute3, second3, millisecond3);
        int minute4 = Mathf.FloorToInt(MyStatusSC.coolTime4 / 60);
        int second4 = Mathf.FloorToInt(MyStatusSC.coolTime4 % 60);
        float millisecond4 = Mathf.FloorToInt((MyStatusSC.coolTime4 * 1000) % 1000);
        string formatedTime4 = string.Format("{0:0}:{1:00}:{2:000}", minute4, second4, millisecond4);

        // Labels are rebuilt from static state each frame, so no change notifications are needed
        // from MyStatusSC.
        mainLevelTxt.text = "" + MyStatusSC.myLevel;
        mainStrTxt.text = "" + MyStatusSC.myStr;
        mainIntTxt.text = "" + MyStatusSC.myInt;
        mainPowerTxt.text = "" + MyStatusSC.myPower;
        mainStatPointTxt.text = "" + MyStatusSC.myStatPoint;
        mainSkillPointTxt.text = "" + MyStatusSC.mySkillPoint;
        myCoinTxt.text = "" + MyStatusSC.myCoin;
        myKeyTxt.text = "" + MyStatusSC.myKey;
        myDiaTxt.text = "" + MyStatusSC.myDia;
        myEggTxt.text = "" + MyStatusSC.myEgg;
        fieldLevelTxt.text = "" + fieldLevel;
        towerLevelTxt.text = "" + towerLevel;
        mainRebirthLevelTxt.text = "" + MyStatusSC.myRebirthLevel;
        // Rounds the rebirth gain to a whole number with a "+ " prefix.
        powerupPercentTxt.text = "+ " + Mathf.Round(powerupPercent);

        skill1LevelTxt.text = "" + MyStatusSC.skill1Level;
        skill2LevelTxt.text = "" + MyStatusSC.skill2Level;
        skill3LevelTxt.text = "" + MyStatusSC.skill3Level;
        skill4LevelTxt.text = "" + MyStatusSC.skill4Level;

        coolTime1Txt.text = "" + formatedTime1;
        coolTime2Txt.text = "" + formatedTime2;
        coolTime3Txt.text = "" + formatedTime3;
        coolTime4Txt.text = "" + formatedTime4;
        skill1PowerTxt.text = "" + MyStatusSC.skill1Power;
        skill2PowerTxt.text = "" + MyStatusSC.skill2Power;
        skill3PowerTxt.text = "" + MyStatusSC.skill3Power;
        skill4PowerTxt.text = "" + MyStatusSC.skill4Power;
        archerLevelTxt.text = "" + MyStatusSC.archerLevel;
        tumnusLevelTxt.text = "" + MyStatusSC.tumnusLevel;
        sorceressLevelTxt.text = "" + MyStatusSC.sorceressLevel;
        barbarianLevelTxt.text = "" + MyStatusSC.barbarianLevel;

        // The alarm is first set from stat points alone. The coin check after it can only switch
        // it on, never off.
        if(MyStatusSC.myStatPoint >0)
        {
            alarmIcon.SetActive(true);
        }
        else
        {
            alarmIcon.SetActive(false);
        }

        if (MyStatusSC.myCoin >= 300)
        {
            if (MyStatusSC.archerIndex == 1 || MyStatusSC.sorceressIndex == 1 || MyStatusSC.barbarianIndex == 1 || MyStatusSC.tumnusIndex == 1)
            {
                alarmIcon.SetActive(true);
            }
        }
        // All four up-buttons share one 300-coin threshold, regardless of which heroes are
        // unlocked.
        if (MyStatusSC.myCoin >= 300)
        {
            archerUpButton.SetActive(true);
            tumnusUpButton.SetActive(true);
            sorceressUpButton.SetActive(true);
            barbarianUpButton.SetActive(true);
        }
        else
        {
            archerUpButton.SetActive(false);
            tumnusUpButton.SetActive(false);
            sorceressUpButton.SetActive(false);
            barbarianUpButton.SetActive(false);
        }

        // The tower needs at least one key, the boss at least 100 diamonds, and rebirth at least
        // one egg. Below each threshold the cover is shown and the enter button hidden.
        if (MyStatusSC.myKey <= 0)
        {
            towerCover.SetActive(true);
            towerEnterButton.SetActive(false);

        }
        else
        {
            towerCover.SetActive(false);
            towerEnterButton.SetActive(true);

        }

        if (MyStatusSC.myDia <= 99)
        {
            lastBossCover.SetActive(true);
            lastBossEnterButton.SetActive(false);
        }
        else
        {
            lastBossCover.SetActive(false);
            lastBossEnterButton.SetActive(true);
        }
        // With no eggs, the shop button replaces the rebirth entrance, so the player is steered
        // toward the egg shop.
        if (MyStatusSC.myEgg <=0)
        {
            rebirthCover.SetActive(true);
            rebirthEnterButton.SetActive(false);
            shopButton.SetActive(true);
        }
        else
        {
            rebirthCover.SetActive(false);
            rebirthEnterButton.SetActive(true);
            shopButton.SetActive(false);
        }

        // At 5 seconds of accumulated time the play scene is loaded. autoStartOff still runs
        // afterward because LoadScene switches scenes only after the current frame, and it resets
        // the timer and AutoStartSC.
        if(autoStart)
        {
            autoStartTime += Time.deltaTime;
            if(autoStartTime >= 5.0f)
            {
                loadplayscene();
                autoStartOff();
            }
        }

        // Fills the progress bar from 0 to 1 over the 5-second countdown. It shows 0 after
        // autoStartOff resets the time.
        autoStartBar.value = autoStartTime / 5.0f;
        // The Back key is handled only on Android. GetKeyUp fires once per release, so one press
        // closes only one item.
        if (Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyUp(KeyCode.Escape))
            {
                // Same precedence chain as testQuit: the quit popup when nothing is open,
                // otherwise the first open item in the order listed, with the egg shop closing
                // before the rebirth popup when both are open.
                if (isStatus == false && isTower == false && isLastBoss == false && isRebirth == false && isEggshop == false && isGetS2 == false && isGetS3 == false && isGetS4 == false && isGetArcher == false && isGetSorcer == false && isGetBarbar == false
                    && isGetTumnus == false && isQuit == false && autoStart == false && isSetting == false && isBuyCoin == false && isBuyKey == false && isBuyDia == false && isNoAd == false)
                {
                    showQuitPopup();
                }
                else if (isStatus == true)
                {
                    hideStatusPopup();
                }
                else if (isTower == true)
                {
                   hideTowerPopup();
                }
                else if (isLastBoss == true)
                {
                    hideLastBossPopup();
                }
                else if ((isRebirth == true) && (isEggshop == true))
                {
                    hideEggShopPopup();
                }
                else if (isRebirth == true)
                {
                    hideRebirthPopup();
                }
                else if (isEggshop == true)
                {
                    hideEggShopPopup();
                }
                else if (isGetS2 == true)
                {
                    hideGetS2Popup();
                }
                else if (isGetS3 == true)
                {
                    hideGetS3Popup();
                }
                else if (isGetS4 == true)
                {
                    hideGetS4Popup();
                }
                else if (isGetArcher == true)
                {
                    hideGetArcherPopup();
                }
                else if (isGetSorcer == true)
                {
                    hideGetSorceressPopup();
                }
                else if (isGetBarbar == true)
                {
                    hideGetBarbarianPopup();
                }
                else if (isGetTumnus == true)
                {
                    hideGetTumnusPopup();
                }
                else if (isQuit == true)
                {
                    hideQuitPopup();
                }

                else if (autoStart == true)
                {
                    autoStartOff();
                }

                else if (isSetting == true)
                {
                    hideSettingPopup();
                }

                else if (isBuyCoin == true)
                {
                    hideCoinPopup();
                }

                else if (isBuyKey == true)
                {
                    hideKeyPopup();
                }

                else if (isBuyDia == true)
                {
                    hideDiaPopup();
                }

                else if (isNoAd == true)
                {
                    hideNoAdPopup();
                }
            }
        }
    } // end update
} // <MainSceneSC>

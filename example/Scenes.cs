// The engine's scenes: each builder makes what the scene of that name holds, the game's scripts on
// their objects, with an object named after each field that a script uses. What the code reveals
// later starts hidden; covers and locks start shown. Art is left out.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    // Fields that the scripts fill themselves.
    static readonly string[] filledByScripts = { "newHero", "newBackGround", "monsters" };

    /// <summary>
    /// Wire creates these fields' objects inactive; a listed name only matters when the controller
    /// has that field and the field was still empty.
    /// </summary>
    static readonly string[] fightHidden =
    {
        "s2Button", "s3Button", "s4Button", "archer", "sorceress", "barbarian", "tumnus", "bossTimer", "tapButton",
        "tapInfo", "FeverThumb", "failPopup", "quitButton", "adPopup", "NoAdPopup", "s1TimeBar", "s2TimeBar",
        "s3TimeBar", "s4TimeBar", "s4PlayTimeBar", "clearPopup", "MoneyMonster", "KeyMonster", "paymentPopup",
        "quitPopup", "DiaIcon",
    };

    /// <summary>
    /// Each builder runs when the first Step after LoadScene with that name applies the scene;
    /// registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        Player.Register("TitleScene", TitleScene);
        Player.Register("MainScene", MainScene);
        Player.Register("PlayScene", PlayScene);
        // The tower and the boss share Fight; the string is the prefab name stem, so TowerMon
        // gives TowerMon01 to TowerMon03.
        Player.Register("TowerScene", () => Fight<TowerPlaySC, TowerSpawner, TowerMonSC>("TowerMon"));
        Player.Register("BossScene", () => Fight<BossPlaySC, BossSpawner, BossMonSC>("BossMon"));
        Player.Register("RebirthScene", () => Wire(Make<RebirthSC>(), "resultPopup"));
        Player.Register("HeroListScene", HeroListScene);
    }

    static void TitleScene()
    {
        Wire(Make<TitleSC>(), "startbutton", "loadingRing");
        Make<LeaderBoardSC>();
        SoundManager sound = Make<SoundManager>();
        // This AudioSource sits on the manager's own object, apart from any AudioSource fields
        // that Wire then fills with child objects.
        sound.gameObject.AddComponent<AudioSource>();
        Wire(sound);
        Make<MyStatusSC>();
        Make<TimeManager>();
        // Thirty hero prefabs, Hero000 to Hero029, each with Hero001SC and an Animator in its anim
        // field; as prefabs, they get no messages until they are cloned.
        Make<HeroSpawner>().allHeros = Enumerable.Range(0, 30).Select(i => Prefab("Hero" + i.ToString("000"), typeof(Hero001SC))).ToArray();
        Make<AutoStartSC>();
        Make<ADManagerSC>();
    }

    static void MainScene()
    {
        Wire(Make<MainSceneSC>(), "autoStartButton", "statusPopup", "closeStatusButton", "towerPopup", "lastBossPopup",
            "rebirthPopup", "eggShopPopup", "getS2Popup", "getS3Popup", "getS4Popup", "getArcherPopup", "getSorceressPopup",
            "getBarbarianPopup", "getTumnusPopup", "quitPopup", "settingPopup", "rateButton", "buyCoinPopup", "buyKeyPopup",
            "buyDiaPopup", "noAdPopup", "archer", "sorceress", "barbarian", "tumnus", "archerStatus", "sorceressStatus",
            "barbarianStatus", "tumnusStatus", "alarmIcon", "archerUpButton", "tumnusUpButton", "sorceressUpButton",
            "barbarianUpButton", "towerEnterButton", "lastBossEnterButton", "rebirthEnterButton", "shopButton",
            "soundOnButton", "soundOffButton");
        Make<InAppPurchaser>();
    }

    static void PlayScene()
    {
        GamePlaySC play = Make<GamePlaySC>();
        play.allBackGrounds = new[] { Player.Prefab("BackGround01") };
        // This must come first: the MoneyMonster and KeyMonster objects used next are made by the
        // Wire inside it and start hidden, so their new scripts are not woken until shown.
        FightParts(play);
        play.MoneyMonster.AddComponent<MoneyMonSC>();
        play.KeyMonster.AddComponent<KeyMonSC>();
        MonsterSpawner spawner = Make<MonsterSpawner>();
        // Three prefabs per size, such as SmallMon01 to SmallMon03, and a single BossMon01, all
        // with Mon001SC.
        spawner.smallMons = Monsters("SmallMon", 3, typeof(Mon001SC));
        spawner.middleMons = Monsters("MiddleMon", 3, typeof(Mon001SC));
        spawner.bigMons = Monsters("BigMon", 3, typeof(Mon001SC));
        spawner.bossMons = Monsters("BossMon", 1, typeof(Mon001SC));
        // A plain scene object at the origin, not a prefab.
        spawner.spawnerPosition = new GameObject("spawnerPosition");
        Wire(Make<NormalAttackDamageSC>());
        Wire(Make<SorceressDamageSC>());
        Wire(Make<TumnusDamageSC>());
    }

    // The tower and the boss fight: a controller and a spawner of monsters of one kind.
    static void Fight<TPlay, TSpawner, TMonster>(string monsters) where TPlay : MonoBehaviour where TSpawner : MonoBehaviour
    {
        FightParts(Make<TPlay>());
        TSpawner spawner = Make<TSpawner>();
        // Set by reflection because TSpawner is only known to be a MonoBehaviour; a spawner
        // without public smallMons and spawnerPosition fields makes GetField return null and this
        // line throw.
        typeof(TSpawner).GetField("smallMons").SetValue(spawner, Monsters(monsters, 3, typeof(TMonster)));
        typeof(TSpawner).GetField("spawnerPosition").SetValue(spawner, new GameObject("spawnerPosition"));
    }

    // What the field, tower and boss controllers share: their objects, the companions that attack
    // with an animation, the UI tweens and the shaking camera.
    static void FightParts(MonoBehaviour play)
    {
        // Wire runs first because the lines below read the fields it fills; Part throws if a named
        // field is missing or still empty.
        Wire(play, fightHidden);
        foreach (string tween in new[] { "addSkillTimeEffect01", "addSkillTimeEffect02", "addSkillTimeEffect03", "addSkillTimeEffect04", "NAdamage01", "NAdamage02", "NAdamage03" })
        {
            Part(play, tween).AddComponent<UIPlayTween>();
        }
        // Both components go on an object that fightHidden left inactive, so neither gets Awake
        // until that object is shown.
        Part(play, "archer").AddComponent<Archer01SC>().anim = Part(play, "archer").AddComponent<Animator>();
        Part(play, "barbarian").AddComponent<Barbarian01SC>().anim = Part(play, "barbarian").AddComponent<Animator>();
        Make<CameraShake>().name = "MainCamera";
    }

    static void HeroListScene()
    {
        HeroListSC list = Make<HeroListSC>();
        UIPanel panel = Make<UIPanel>();
        panel.name = "scrollList";
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.gameObject.AddComponent<UIScrollView>().canMoveVertically = false;
        list.scrollList = panel.gameObject;
        CenterOnClick row = Make<CenterOnClick>();
        row.name = "Row005";
        row.transform.SetParent(panel.transform);
        // SetParent keeps the world position, so the local position has to be set after parenting
        // to place the row at x 640 inside the panel.
        row.transform.localPosition = new Vector3(640, 0, 0);
        // Hides List000Slect to List029Slect and star1 to star4, 34 names in all.
        Wire(list, Enumerable.Range(0, 30).Select(i => "List" + i.ToString("000") + "Slect").Concat(new[] { "star1", "star2", "star3", "star4" }).ToArray());
    }

    /// <summary>
    /// The object is named after the component type, so Make&lt;TitleSC&gt;() gives an object named
    /// TitleSC; as a scene object, its component is woken at once.
    /// </summary>
    static T Make<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Reads a GameObject field by name; the result is null when the field is empty.
    /// </summary>
    static GameObject Part(Component owner, string field) => (GameObject)owner.GetType().GetField(field).GetValue(owner);

    // Gives each public object, label, bar, sound or animator field still empty an object of its name.
    static void Wire(Component owner, params string[] hidden)
    {
        // Only public instance fields are considered; private fields are never filled.
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = f.FieldType;
            bool part = type == typeof(GameObject) || type == typeof(UILabel) || type == typeof(UIProgressBar)
                || type == typeof(AudioSource) || type == typeof(Animator);
            // Skips fields that already hold a value, the ones that the scripts fill themselves,
            // and fields of any type other than the five part types and AudioClip.
            if (f.GetValue(owner) != null || filledByScripts.Contains(f.Name) || !(part || type == typeof(AudioClip))) continue;
            if (type == typeof(AudioClip))
            {
                // A clip is just named after its field; it gets no object in the scene.
                f.SetValue(owner, new AudioClip(f.Name));
                continue;
            }
            GameObject go = new GameObject(f.Name);
            // Parented to the owner, so the part is active only while the owner's object is.
            go.transform.SetParent(owner.transform);
            // A GameObject field gets the object itself; any other field gets a component of its
            // type added to that object, and this component is woken at once.
            f.SetValue(owner, type == typeof(GameObject) ? go : (object)go.AddComponent(type));
            // Hidden only after the component was added, so that component has already had Awake
            // and OnEnable, and it gets Start once the object is shown.
            if (hidden.Contains(f.Name)) go.SetActive(false);
        }
    }

    // A prefab with its script and the animator that the script drives.
    static GameObject Prefab(string name, Type script)
    {
        GameObject prefab = Player.Prefab(name);
        Animator anim = prefab.AddComponent<Animator>();
        Component c = prefab.AddComponent(script);
        // The script type needs a public anim field, or GetField returns null and this line
        // throws.
        script.GetField("anim").SetValue(c, anim);
        return prefab;
    }

    /// <summary>
    /// Numbered from 01, so Monsters("BossMon", 1, …) gives the single prefab BossMon01.
    /// </summary>
    static GameObject[] Monsters(string name, int count, Type script) =>
        Enumerable.Range(1, count).Select(i => Prefab(name + i.ToString("00"), script)).ToArray();
}

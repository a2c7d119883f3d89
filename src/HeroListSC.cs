/*
 * Drives a hero-selection list screen. Each of thirty entries has a select method that does four
 * things: it stores the chosen index in HeroSpawner.heroIndex, lights only that entry's highlight
 * object, shows a star tier, and starts a short DOTween turn of fakeobj. When that turn completes,
 * startChange spawns a change effect, plays a sound and calls HeroSpawner.changeHeroIndex. Start
 * copies the flags for entries 1 to 29 from HeroSpawner, hides each cover whose flag equals 1,
 * then replays the selection for the stored heroIndex and scrolls the list to it. Update leaves
 * for MainScene on the Android back key, saving status through MyStatusSC first.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Every public method here is parameterless and returns void, so each can be wired directly to a
/// UI button or other scene event without extra glue code.
/// </summary>
public class HeroListSC : Singleton<HeroListSC> {
	
	/// <summary>
	/// Turned by a further -90 degrees around world Y on each selection. The tween's completion,
	/// not the click itself, triggers startChange, so the effect and hero switch follow a click by
	/// about 0.1 seconds.
	/// </summary>
	public GameObject fakeobj;
	/// <summary>
	/// The list content moved by setStartPosition; only its local x carries information, and y and
	/// z are forced to 0 each time.
	/// </summary>
	public GameObject scrollList;
	/// <summary>
	/// Four tier indicators. The showStar methods set all four on every call, so at most one is
	/// active afterwards, and showStar0 leaves none active.
	/// </summary>
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	/// <summary>
	/// Local x offset for scrollList. Start overwrites it with -128 times the stored hero index for
	/// indices 0 to 29. For any other index, the Inspector value is kept and used as is.
	/// </summary>
	public int startPosition;

	/// <summary>
	/// Covers for entries 1 to 29; there is no cover field for entry 0. Start deactivates a cover
	/// when its flag equals 1, and nothing in this file reactivates one.
	/// </summary>
	public GameObject List001Cover;
	public GameObject List002Cover;
	public GameObject List003Cover;
	public GameObject List004Cover;
	public GameObject List005Cover;
	public GameObject List006Cover;
	public GameObject List007Cover;
	public GameObject List008Cover;
	public GameObject List009Cover;
	public GameObject List010Cover;
	public GameObject List011Cover;
	public GameObject List012Cover;
	public GameObject List013Cover;
	public GameObject List014Cover;
	public GameObject List015Cover;
	public GameObject List016Cover;
	public GameObject List017Cover;
	public GameObject List018Cover;
	public GameObject List019Cover;
	public GameObject List020Cover;
	public GameObject List021Cover;
	public GameObject List022Cover;
	public GameObject List023Cover;
	public GameObject List024Cover;
	public GameObject List025Cover;
	public GameObject List026Cover;
	public GameObject List027Cover;
	public GameObject List028Cover;
	public GameObject List029Cover;

	/// <summary>
	/// Highlight objects for entries 0 to 29. Each SelectList method sets all thirty explicitly, so
	/// afterwards exactly the chosen one is active whatever the earlier state was. Adding an entry
	/// means adding a line to every one of these methods.
	/// </summary>
	public GameObject List000Slect;
	public GameObject List001Slect;
	public GameObject List002Slect;
	public GameObject List003Slect;
	public GameObject List004Slect;
	public GameObject List005Slect;
	public GameObject List006Slect;
	public GameObject List007Slect;
	public GameObject List008Slect;
	public GameObject List009Slect;
	public GameObject List010Slect;
	public GameObject List011Slect;
	public GameObject List012Slect;
	public GameObject List013Slect;
	public GameObject List014Slect;
	public GameObject List015Slect;
	public GameObject List016Slect;
	public GameObject List017Slect;
	public GameObject List018Slect;
	public GameObject List019Slect;
	public GameObject List020Slect;
	public GameObject List021Slect;
	public GameObject List022Slect;
	public GameObject List023Slect;
	public GameObject List024Slect;
	public GameObject List025Slect;
	public GameObject List026Slect;
	public GameObject List027Slect;
	public GameObject List028Slect;
	public GameObject List029Slect;

	/// <summary>
	/// Written only in Start, from HeroSpawner.heroIndex. The SelectList methods write
	/// HeroSpawner.heroIndex directly and leave this value as it was at scene start.
	/// </summary>
	public static int heroListIndex;


	/// <summary>
	/// Static copies of HeroSpawner's per-entry flags, filled in Start for entries 1 to 29. Being
	/// static, they belong to the type rather than to this component. Only the value 1 removes a
	/// cover; any other value, such as 0, leaves it in place.
	/// </summary>
	public static int list000Index;
	public static int list001Index;
	public static int list002Index;
	public static int list003Index;
	public static int list004Index;
	public static int list005Index;
	public static int list006Index;
	public static int list007Index;
	public static int list008Index;
	public static int list009Index;
	public static int list010Index;
	public static int list011Index;
	public static int list012Index;
	public static int list013Index;
	public static int list014Index;
	public static int list015Index;
	public static int list016Index;
	public static int list017Index;
	public static int list018Index;
	public static int list019Index;
	public static int list020Index;
	public static int list021Index;
	public static int list022Index;
	public static int list023Index;
	public static int list024Index;
	public static int list025Index;
	public static int list026Index;
	public static int list027Index;
	public static int list028Index;
	public static int list029Index;


	/// <summary>
	/// Selects entry 0, the only entry that calls showStar0, so no star is shown. heroIndex is
	/// written before the tween starts, so it already holds the new value when OnComplete later
	/// runs startChange and HeroSpawner.changeHeroIndex.
	/// </summary>
	public void SelectList000() {
		HeroSpawner.heroIndex = 0;
		// The thirty SetActive calls make the highlight exclusive: true for this entry and false
		// for the other twenty-nine, whatever was lit before.
		List000Slect.SetActive(true);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		// WorldAxisAdd adds -90 degrees on world Y to the current rotation instead of turning to a
		// fixed angle, so each selection adds another quarter turn. A second click within 0.1
		// seconds starts a second tween with its own OnComplete, so startChange runs once per
		// click.
		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		// Called right after the tween starts, so the stars update on the click frame while the
		// effect waits for the tween to finish.
		showStar0();
	}
	/// <summary>
	/// Selects entry 1 and, like entry 2, shows star1 only. Start pairs a restored index of 1 with
	/// startPosition -128, one step of -128 from entry 0.
	/// </summary>
	public void SelectList001() {
		HeroSpawner.heroIndex = 1;
		List000Slect.SetActive(false);
		List001Slect.SetActive(true);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar1();
	}
	/// <summary>
	/// Selects entry 2 with star1; it is the last entry in that tier, as entries 3 to 7 move up to
	/// star2. When restored at scene start, it scrolls the list to -256 (2 × -128).
	/// </summary>
	public void SelectList002() {
		HeroSpawner.heroIndex = 2;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(true);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar1();
	}

	/// <summary>
	/// Selects entry 3, the first of five consecutive star2 entries (3 to 7). When Start restores
	/// index 3, the list is placed at -384.
	/// </summary>
	public void SelectList003() {
		HeroSpawner.heroIndex = 3;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(true);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 4 with star2, lighting List004Slect and no other highlight. A restored index
	/// of 4 gives startPosition -512.
	/// </summary>
	public void SelectList004() {
		HeroSpawner.heroIndex = 4;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(true);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 5 with star2. Start restores it at -640, which is 5 × -128.
	/// </summary>
	public void SelectList005() {
		HeroSpawner.heroIndex = 5;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(true);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 6 with star2; Start restores it at -768. The tween and effect that follow do
	/// not depend on which entry was picked, so the transition looks the same for every hero.
	/// </summary>
	public void SelectList006() {
		HeroSpawner.heroIndex = 6;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(true);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 7, the last of the first star2 run, since entry 8 switches to star3. Restored
	/// offset is -896.
	/// </summary>
	public void SelectList007() {
		HeroSpawner.heroIndex = 7;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(true);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 8, the first of four star3 entries (8 to 11). A restored index of 8 places the
	/// list at -1024.
	/// </summary>
	public void SelectList008() {
		HeroSpawner.heroIndex = 8;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(true);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 9 with star3; the restored offset is -1152 (9 × -128).
	/// </summary>
	public void SelectList009() {
		HeroSpawner.heroIndex = 9;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(true);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 10 with star3. Start restores it at -1280, ten steps of -128.
	/// </summary>
	public void SelectList010() {
		HeroSpawner.heroIndex = 10;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(true);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 11, the last of the 8 to 11 star3 run, since entry 12 drops back to star2.
	/// Restored offset is -1408.
	/// </summary>
	public void SelectList011() {
		HeroSpawner.heroIndex = 11;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(true);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 12 with star2, starting a run of three (12 to 14). A restored index of 12
	/// gives -1536.
	/// </summary>
	public void SelectList012() {
		HeroSpawner.heroIndex = 12;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(true);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 13 with star2; restored offset is -1664.
	/// </summary>
	public void SelectList013() {
		HeroSpawner.heroIndex = 13;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(true);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 14 with star2; restored offset is -1792 (14 × -128).
	/// </summary>
	public void SelectList014() {
		HeroSpawner.heroIndex = 14;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(true);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 15, a lone star3 entry between two star2 runs (12 to 14 and 16 to 18).
	/// Restored offset is -1920.
	/// </summary>
	public void SelectList015() {
		HeroSpawner.heroIndex = 15;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(true);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 16 with star2, the first of the 16 to 18 run; restored offset is -2048.
	/// </summary>
	public void SelectList016() {
		HeroSpawner.heroIndex = 16;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(true);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 17 with star2; restored offset is -2176.
	/// </summary>
	public void SelectList017() {
		HeroSpawner.heroIndex = 17;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(true);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 18 with star2, the last of its run, since entry 19 moves up to star3. Restored
	/// offset is -2304.
	/// </summary>
	public void SelectList018() {
		HeroSpawner.heroIndex = 18;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(true);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 19 with star3, paired with entry 20. Restored offset is -2432.
	/// </summary>
	public void SelectList019() {
		HeroSpawner.heroIndex = 19;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(true);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 20 with star3; restored offset is -2560 (20 × -128).
	/// </summary>
	public void SelectList020() {
		HeroSpawner.heroIndex = 20;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(true);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 21 with star2, paired with entry 22. Restored offset is -2688.
	/// </summary>
	public void SelectList021() {
		HeroSpawner.heroIndex = 21;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(true);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 22 with star2; restored offset is -2816.
	/// </summary>
	public void SelectList022() {
		HeroSpawner.heroIndex = 22;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(true);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 23, the first of three star3 entries (23 to 25); restored offset is -2944.
	/// </summary>
	public void SelectList023() {
		HeroSpawner.heroIndex = 23;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(true);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 24 with star3; restored offset is -3072.
	/// </summary>
	public void SelectList024() {
		HeroSpawner.heroIndex = 24;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(true);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();

	}
	/// <summary>
	/// Selects entry 25, the last of the 23 to 25 star3 run; restored offset is -3200.
	/// </summary>
	public void SelectList025() {
		HeroSpawner.heroIndex = 25;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(true);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 26 with star2, paired with entry 27; restored offset is -3328.
	/// </summary>
	public void SelectList026() {
		HeroSpawner.heroIndex = 26;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(true);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 27 with star2; restored offset is -3456.
	/// </summary>
	public void SelectList027() {
		HeroSpawner.heroIndex = 27;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(true);
		List028Slect.SetActive(false);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar2();
	}
	/// <summary>
	/// Selects entry 28, the last star3 entry; restored offset is -3584.
	/// </summary>
	public void SelectList028() {
		HeroSpawner.heroIndex = 28;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(true);
		List029Slect.SetActive(false);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar3();
	}
	/// <summary>
	/// Selects entry 29, the highest index this file writes to HeroSpawner.heroIndex and the only
	/// entry that calls showStar4. Start restores it at -3712, the largest shift applied.
	/// </summary>
	public void SelectList029() {
		HeroSpawner.heroIndex = 29;
		List000Slect.SetActive(false);
		List001Slect.SetActive(false);
		List002Slect.SetActive(false);
		List003Slect.SetActive(false);
		List004Slect.SetActive(false);
		List005Slect.SetActive(false);
		List006Slect.SetActive(false);
		List007Slect.SetActive(false);
		List008Slect.SetActive(false);
		List009Slect.SetActive(false);
		List010Slect.SetActive(false);
		List011Slect.SetActive(false);
		List012Slect.SetActive(false);
		List013Slect.SetActive(false);
		List014Slect.SetActive(false);
		List015Slect.SetActive(false);
		List016Slect.SetActive(false);
		List017Slect.SetActive(false);
		List018Slect.SetActive(false);
		List019Slect.SetActive(false);
		List020Slect.SetActive(false);
		List021Slect.SetActive(false);
		List022Slect.SetActive(false);
		List023Slect.SetActive(false);
		List024Slect.SetActive(false);
		List025Slect.SetActive(false);
		List026Slect.SetActive(false);
		List027Slect.SetActive(false);
		List028Slect.SetActive(false);
		List029Slect.SetActive(true);

		fakeobj.transform.DORotate(new Vector3(0, -90, 0), 0.1f, RotateMode.WorldAxisAdd).OnComplete(startChange);
		showStar4();
	}



	/// <summary>
	/// Hides all four stars; only SelectList000 calls this, so entry 0 shows no tier.
	/// </summary>
	public void showStar0() {
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
		star4.SetActive (false);
	}
	/// <summary>
	/// Shows star1 alone, for entries 1 and 2. Like the other showStar methods, it sets all four
	/// objects, so the result never depends on which star was visible before.
	/// </summary>
	public void showStar1() {
		star1.SetActive (true);
		star2.SetActive (false);
		star3.SetActive (false);
		star4.SetActive (false);
	}
	/// <summary>
	/// Shows star2 alone, for fifteen entries: 3 to 7, 12 to 14, 16 to 18, 21, 22, 26 and 27.
	/// </summary>
	public void showStar2() {
		star1.SetActive (false);
		star2.SetActive (true);
		star3.SetActive (false);
		star4.SetActive (false);
	}
	/// <summary>
	/// Shows star3 alone, for eleven entries: 8 to 11, 15, 19, 20, 23 to 25 and 28.
	/// </summary>
	public void showStar3() {
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (true);
		star4.SetActive (false);
	}
	/// <summary>
	/// Shows star4 alone; entry 29 is its only caller.
	/// </summary>
	public void showStar4() {
		star1.SetActive (false);
		star2.SetActive (false);
		star3.SetActive (false);
		star4.SetActive (true);
	}


	/// <summary>
	/// Reads startPosition at call time, so Start must assign the offset before calling this, as it
	/// does at the end of its selection chain. The int is widened to float for the Vector3.
	/// </summary>
	public void setStartPosition () {
		scrollList.transform.localPosition = new Vector3(startPosition, 0, 0);
	}


	// エフェクトスポーン
	public void startChange() {
		// Loads the Effect_Change asset by name from a Resources folder on every call and spawns
		// it at the world origin with no rotation, whatever fakeobj's position.
		GameObject effect = Instantiate (Resources.Load ("Effect_Change"), new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		// The spawned clone is scheduled for destruction 0.8 seconds later, so repeated selections
		// do not leave effect objects behind.
		Destroy (effect, 0.8f);

		// The sound and the hero switch share this callback with the effect, so all three happen
		// together when the rotation tween completes.
		SoundManager.GetInstance().MakeMonSpawnSound();
		// Called with no argument; the only index this file supplies is the static
		// HeroSpawner.heroIndex, written by the SelectList method that started the tween.
		HeroSpawner.GetInstance().changeHeroIndex();
	}



	/// <summary>
	/// Status is saved before LoadScene because loading a scene in single mode unloads this one.
	/// The scene name must match a scene included in the build settings.
	/// </summary>
	public void loadMainScene() {
		MyStatusSC.GetInstance().saveMyState();
		SceneManager.LoadScene("MainScene");
	}



	// スタート時にセレクトモンスターが見えるように
	void Start () {


		// Each flag is read from the HeroSpawner statics once, here in Start, so changes
		// HeroSpawner makes later in this scene do not update the covers. This copy must come
		// before the cover checks below, which read only the local statics.
		list001Index = HeroSpawner.list001Index;
		list002Index = HeroSpawner.list002Index;
		list003Index = HeroSpawner.list003Index;
		list004Index = HeroSpawner.list004Index;
		list005Index = HeroSpawner.list005Index;
		list006Index = HeroSpawner.list006Index;
		list007Index = HeroSpawner.list007Index;
		list008Index = HeroSpawner.list008Index;
		list009Index = HeroSpawner.list009Index;
		list010Index = HeroSpawner.list010Index;
		list011Index = HeroSpawner.list011Index;
		list012Index = HeroSpawner.list012Index;
		list013Index = HeroSpawner.list013Index;
		list014Index = HeroSpawner.list014Index;
		list015Index = HeroSpawner.list015Index;
		list016Index = HeroSpawner.list016Index;
		list017Index = HeroSpawner.list017Index;
		list018Index = HeroSpawner.list018Index;
		list019Index = HeroSpawner.list019Index;
		list020Index = HeroSpawner.list020Index;
		list021Index = HeroSpawner.list021Index;
		list022Index = HeroSpawner.list022Index;
		list023Index = HeroSpawner.list023Index;
		list024Index = HeroSpawner.list024Index;
		list025Index = HeroSpawner.list025Index;
		list026Index = HeroSpawner.list026Index;
		list027Index = HeroSpawner.list027Index;
		list028Index = HeroSpawner.list028Index;
		list029Index = HeroSpawner.list029Index;


		//////////////////////////////////
		// 解放済みモンスターのカバー削除
		//////////////////////////////////

		if ( list001Index == 1 ) {
			// A flag of exactly 1 removes the cover. For example, list001Index = 1 hides
			// List001Cover, while 0 or 2 leaves it as placed in the scene.
			List001Cover.SetActive(false);
		}
		if ( list002Index == 1 ) {
			List002Cover.SetActive(false);
		}

		if ( list003Index == 1 ) {
			List003Cover.SetActive(false);
		}
		if ( list004Index == 1 ) {
			List004Cover.SetActive(false);
		}
		if ( list005Index == 1 ) {
			List005Cover.SetActive(false);
		}
		if ( list006Index == 1 ) {
			List006Cover.SetActive(false);
		}
		if ( list007Index == 1 ) {
			List007Cover.SetActive(false);
		}
		if ( list008Index == 1 ) {
			List008Cover.SetActive(false);
		}
		if ( list009Index == 1 ) {
			List009Cover.SetActive(false);
		}
		// The checks are independent, not else-if, so any number of covers, from none to all
		// twenty-nine, can be removed in one Start.
		if ( list010Index == 1 ) {
			List010Cover.SetActive(false);
		}

		if ( list011Index == 1 ) {
			List011Cover.SetActive(false);
		}
		if ( list012Index == 1 ) {
			List012Cover.SetActive(false);
		}
		if ( list013Index == 1 ) {
			List013Cover.SetActive(false);
		}
		if ( list014Index == 1 ) {
			List014Cover.SetActive(false);
		}
		if ( list015Index == 1 ) {
			List015Cover.SetActive(false);
		}
		if ( list016Index == 1 ) {
			List016Cover.SetActive(false);
		}
		if ( list017Index == 1 ) {
			List017Cover.SetActive(false);
		}
		if ( list018Index == 1 ) {
			List018Cover.SetActive(false);
		}
		if ( list019Index == 1 ) {
			List019Cover.SetActive(false);
		}
		// Covers are only deactivated, so an entry whose flag is not 1 keeps whatever cover state
		// the scene gave it.
		if ( list020Index == 1 ) {
			List020Cover.SetActive(false);
		}

		if ( list021Index == 1 ) {
			List021Cover.SetActive(false);
		}
		if ( list022Index == 1 ) {
			List022Cover.SetActive(false);
		}
		if ( list023Index == 1 ) {
			List023Cover.SetActive(false);
		}
		if ( list024Index == 1 ) {
			List024Cover.SetActive(false);
		}
		if ( list025Index == 1 ) {
			List025Cover.SetActive(false);
		}
		if ( list026Index == 1 ) {
			List026Cover.SetActive(false);
		}
		if ( list027Index == 1 ) {
			List027Cover.SetActive(false);
		}
		if ( list028Index == 1 ) {
			List028Cover.SetActive(false);
		}
		// Entry 29 is the last cover checked; entry 0 has no cover and no check.
		if ( list029Index == 1 ) {
			List029Cover.SetActive(false);
		}









		//////////////////////////////////
		// ゲーム起動時に最後に使用してたモンスターのセレクト状態を設定
		//////////////////////////////////
		heroListIndex = HeroSpawner.heroIndex;

		// Only one branch can match, because heroListIndex is compared with distinct constants.
		// Every comparison still runs, but no SelectList call changes heroListIndex, so no later
		// branch fires as well.
		if( heroListIndex == 0 ) {
			// Calling the select method here replays the full selection, including the tween. The
			// change effect, spawn sound and changeHeroIndex therefore also run about 0.1 seconds
			// after the scene starts.
			SelectList000();
			// Offsets follow startPosition = -128 × index: index 0 stays at 0, index 10 gives
			// -1280, and index 29 gives -3712.
			startPosition = 0;
		}
		if( heroListIndex == 1 ) {
			SelectList001();
			startPosition = -128;
		}
		if( heroListIndex == 2 ) {
			SelectList002();
			startPosition = -256;
		}
		if( heroListIndex == 3 ) {
			SelectList003();
			startPosition = -384;
		}
		if( heroListIndex == 4 ) {
			SelectList004();
			startPosition = -512;
		}
		if( heroListIndex == 5 ) {
			SelectList005();
			// Index 5 gives 5 × -128 = -640, shifting the list left by five steps so entry 5 takes
			// the place entry 0 has at offset 0.
			startPosition = -640;
		}
		if( heroListIndex == 6 ) {
			SelectList006();
			startPosition = -768;
		}
		if( heroListIndex == 7 ) {
			SelectList007();
			startPosition = -896;
		}
		if( heroListIndex == 8 ) {
			SelectList008();
			startPosition = -1024;
		}
		if( heroListIndex == 9 ) {
			SelectList009();
			startPosition = -1152;
		}
		if( heroListIndex == 10 ) {
			SelectList010();
			startPosition = -1280;
		}
		if( heroListIndex == 11 ) {
			SelectList011();
			startPosition = -1408;
		}
		if( heroListIndex == 12 ) {
			SelectList012();
			startPosition = -1536;
		}
		if( heroListIndex == 13 ) {
			SelectList013();
			startPosition = -1664;
		}
		if( heroListIndex == 14 ) {
			SelectList014();
			startPosition = -1792;
		}
		if( heroListIndex == 15 ) {
			SelectList015();
			// Index 15 gives 15 × -128 = -1920; the pattern holds for every branch, so a new entry
			// at index n would need startPosition = -128 × n.
			startPosition = -1920;
		}
		if( heroListIndex == 16 ) {
			SelectList016();
			startPosition = -2048;
		}
		if( heroListIndex == 17 ) {
			SelectList017();
			startPosition = -2176;
		}
		if( heroListIndex == 18 ) {
			SelectList018();
			startPosition = -2304;
		}
		if( heroListIndex == 19 ) {
			SelectList019();
			startPosition = -2432;
		}
		if( heroListIndex == 20 ) {
			SelectList020();
			startPosition = -2560;
		}
		if( heroListIndex == 21 ) {
			SelectList021();
			startPosition = -2688;
		}
		if( heroListIndex == 22 ) {
			SelectList022();
			startPosition = -2816;
		}
		if( heroListIndex == 23 ) {
			SelectList023();
			startPosition = -2944;
		}
		if( heroListIndex == 24 ) {
			SelectList024();
			startPosition = -3072;
		}
		if( heroListIndex == 25 ) {
			SelectList025();
			startPosition = -3200;
		}
		if( heroListIndex == 26 ) {
			SelectList026();
			startPosition = -3328;
		}
		if( heroListIndex == 27 ) {
			SelectList027();
			startPosition = -3456;
		}
		if( heroListIndex == 28 ) {
			SelectList028();
			startPosition = -3584;
		}
		if( heroListIndex == 29 ) {
			SelectList029();
			// Index 29 gives the largest shift, -3712; indices above 29 match no branch here.
			startPosition = -3712;
		}

		// Runs after the chain so it uses the offset just chosen. If heroIndex was outside 0 to
		// 29, no entry is highlighted, the stars keep their scene state, and the list moves to the
		// Inspector value of startPosition.
		setStartPosition();
	}

	/// <summary>
	/// Polled every frame to catch the back action without a UI button.
	/// </summary>
	void Update() {
		// Limited to Android, where Unity reports the system back button as KeyCode.Escape; on
		// other platforms Escape does nothing here.
		if(Application.platform == RuntimePlatform.Android) {
			// GetKeyUp is true only on the frame the key is released, so holding the key causes
			// one save and scene load rather than one per frame.
			if(Input.GetKeyUp(KeyCode.Escape)) {
				loadMainScene();
			}
		}
	}
}

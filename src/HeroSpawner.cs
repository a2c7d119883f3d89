/*
 * Spawns one hero prefab at the world origin, remembers which hero is chosen, and keeps a flag for
 * each hero that becomes 1 once that hero is spawned through instantiateNewHero. Selection methods
 * only change heroIndex and raise deleteLast. Update then does the spawn, which saves heroIndex
 * and every flag to PlayerPrefs. Start reloads those values, and DontDestroyOnLoad keeps this
 * spawner alive across scene loads.
 */
using UnityEngine;

public class HeroSpawner : Singleton<HeroSpawner> {

	/// <summary>
	/// Hero prefabs indexed by heroIndex; random selection never picks slot 0, which is the default
	/// when no index has been saved.
	/// </summary>
	public GameObject[] allHeros; 
	public GameObject newHero; 
	/// <summary>
	/// Shared through the static field and stored under "HeroIndexString"; it must stay below
	/// allHeros.Length, or the array access in the spawn methods throws.
	/// </summary>
	public static int heroIndex = 0;
	/// <summary>
	/// Pending-spawn flag read by Update: setting it true makes the next Update spawn
	/// allHeros[heroIndex] and reset it, so several requests before that Update give a single
	/// spawn.
	/// </summary>
	public bool deleteLast = false;

	public static int list000Index = 0;	
	/// <summary>
	/// Flags for heroes 1 through 29, each 0 until saveHeroIndex marks the matching hero with 1;
	/// for example, spawning allHeros[12] sets list012Index.
	/// </summary>
	public static int list001Index = 0;
	public static int list002Index = 0;
	public static int list003Index = 0;
	public static int list004Index = 0;
	public static int list005Index = 0;


	public static int list006Index = 0;
	public static int list007Index = 0;
	public static int list008Index = 0;
	public static int list009Index = 0;
	public static int list010Index = 0;

	public static int list011Index = 0;
	public static int list012Index = 0;
	public static int list013Index = 0;
	public static int list014Index = 0;
	public static int list015Index = 0;

	public static int list016Index = 0;
	public static int list017Index = 0;
	public static int list018Index = 0;
	public static int list019Index = 0;
	public static int list020Index = 0;

	public static int list021Index = 0;
	public static int list022Index = 0;
	public static int list023Index = 0;
	public static int list024Index = 0;
	public static int list025Index = 0;

	public static int list026Index = 0;
	public static int list027Index = 0;
	public static int list028Index = 0;
	public static int list029Index = 0;


	/// <summary>
	/// Spawns the hero for the current heroIndex without saving, so this spawn leaves the stored
	/// index and list flags as they were.
	/// </summary>
	public void instantiateStartHero(){
		newHero = Instantiate(allHeros[heroIndex], new Vector3(0, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// Destroys the current hero and picks a random new index; the replacement appears on the next
	/// Update through deleteLast, not here.
	/// </summary>
	public void deleteLastHero(){
		Destroy(newHero);
		selectNewHero();
	}

	public void selectNewHero(){
		// Unity's integer Random.Range excludes its upper bound, so the result runs from 1 to
		// Length-1; with 5 prefabs the pick is 1, 2, 3 or 4.
		heroIndex = Random.Range(1, allHeros.Length);
		deleteLast = true;
	}

	/// <summary>
	/// Requests a respawn without changing heroIndex, so whatever heroIndex holds when the next
	/// Update runs is spawned and saved.
	/// </summary>
	public void selectNewListHero(){
		deleteLast = true;
	}

	void Start () {
		// The indices are static and outlive scenes anyway, but the deferred spawn in Update needs
		// a live instance.
		DontDestroyOnLoad(gameObject);

		// Restores the last saved hero; with no saved key, hero 0 is used.
		if(PlayerPrefs.HasKey("HeroIndexString")){
			heroIndex = PlayerPrefs.GetInt("HeroIndexString",heroIndex);

		}else{
			heroIndex = 0;
		}

		//リストのインデックスのロード

		if(PlayerPrefs.HasKey("List001IndexString")){
			// Each list flag is restored the same way and falls back to 0 when saveListIndex has
			// never written its key.
			list001Index = PlayerPrefs.GetInt("List001IndexString",list001Index);
		}else{
			list001Index = 0;
		}
		if(PlayerPrefs.HasKey("List002IndexString")){
			list002Index = PlayerPrefs.GetInt("List002IndexString",list002Index);
		}else{
			list002Index = 0;
		}
		if(PlayerPrefs.HasKey("List003IndexString")){
			list003Index = PlayerPrefs.GetInt("List003IndexString",list003Index);
		}else{
			list003Index = 0;
		}
		if(PlayerPrefs.HasKey("List004IndexString")){
			list004Index = PlayerPrefs.GetInt("List004IndexString",list004Index);
		}else{
			list004Index = 0;
		}
		if(PlayerPrefs.HasKey("List005IndexString")){
			list005Index = PlayerPrefs.GetInt("List005IndexString",list005Index);
		}else{
			list005Index = 0;
		}
		if(PlayerPrefs.HasKey("List006IndexString")){
			list006Index = PlayerPrefs.GetInt("List006IndexString",list006Index);
		}else{
			list006Index = 0;
		}
		if(PlayerPrefs.HasKey("List007IndexString")){
			list007Index = PlayerPrefs.GetInt("List007IndexString",list007Index);
		}else{
			list007Index = 0;
		}
		if(PlayerPrefs.HasKey("List008IndexString")){
			list008Index = PlayerPrefs.GetInt("List008IndexString",list008Index);
		}else{
			list008Index = 0;
		}
		if(PlayerPrefs.HasKey("List009IndexString")){
			list009Index = PlayerPrefs.GetInt("List009IndexString",list009Index);
		}else{
			list009Index = 0;
		}
		if(PlayerPrefs.HasKey("List010IndexString")){
			list010Index = PlayerPrefs.GetInt("List010IndexString",list010Index);
		}else{
			list010Index = 0;
		}
			
		if(PlayerPrefs.HasKey("List011IndexString")){
			list011Index = PlayerPrefs.GetInt("List011IndexString",list011Index);
		}else{
			list011Index = 0;
		}
		if(PlayerPrefs.HasKey("List012IndexString")){
			list012Index = PlayerPrefs.GetInt("List012IndexString",list012Index);
		}else{
			list012Index = 0;
		}
		if(PlayerPrefs.HasKey("List013IndexString")){
			list013Index = PlayerPrefs.GetInt("List013IndexString",list013Index);
		}else{
			list013Index = 0;
		}
		if(PlayerPrefs.HasKey("List014IndexString")){
			list014Index = PlayerPrefs.GetInt("List014IndexString",list014Index);
		}else{
			list014Index = 0;
		}
		if(PlayerPrefs.HasKey("List015IndexString")){
			list015Index = PlayerPrefs.GetInt("List015IndexString",list015Index);
		}else{
			list015Index = 0;
		}
		if(PlayerPrefs.HasKey("List016IndexString")){
			list016Index = PlayerPrefs.GetInt("List016IndexString",list016Index);
		}else{
			list016Index = 0;
		}
		if(PlayerPrefs.HasKey("List017IndexString")){
			list017Index = PlayerPrefs.GetInt("List017IndexString",list017Index);
		}else{
			list017Index = 0;
		}
		if(PlayerPrefs.HasKey("List018IndexString")){
			list018Index = PlayerPrefs.GetInt("List018IndexString",list018Index);
		}else{
			list018Index = 0;
		}
		if(PlayerPrefs.HasKey("List019IndexString")){
			list019Index = PlayerPrefs.GetInt("List019IndexString",list019Index);
		}else{
			list019Index = 0;
		}
		if(PlayerPrefs.HasKey("List020IndexString")){
			list020Index = PlayerPrefs.GetInt("List020IndexString",list020Index);
		}else{
			list020Index = 0;
		}
			
		if(PlayerPrefs.HasKey("List021IndexString")){
			list021Index = PlayerPrefs.GetInt("List021IndexString",list021Index);
		}else{
			list021Index = 0;
		}
		if(PlayerPrefs.HasKey("List022IndexString")){
			list022Index = PlayerPrefs.GetInt("List022IndexString",list022Index);
		}else{
			list022Index = 0;
		}
		if(PlayerPrefs.HasKey("List023IndexString")){
			list023Index = PlayerPrefs.GetInt("List023IndexString",list023Index);
		}else{
			list023Index = 0;
		}
		if(PlayerPrefs.HasKey("List024IndexString")){
			list024Index = PlayerPrefs.GetInt("List024IndexString",list024Index);
		}else{
			list024Index = 0;
		}
		if(PlayerPrefs.HasKey("List025IndexString")){
			list025Index = PlayerPrefs.GetInt("List025IndexString",list025Index);
		}else{
			list025Index = 0;
		}
		if(PlayerPrefs.HasKey("List026IndexString")){
			list026Index = PlayerPrefs.GetInt("List026IndexString",list026Index);
		}else{
			list026Index = 0;
		}


		if(PlayerPrefs.HasKey("List027IndexString")){
			list027Index = PlayerPrefs.GetInt("List027IndexString",list027Index);
		}else{
			list027Index = 0;
		}
		if(PlayerPrefs.HasKey("List028IndexString")){
			list028Index = PlayerPrefs.GetInt("List028IndexString",list028Index);
		}else{
			list028Index = 0;
		}
		if(PlayerPrefs.HasKey("List029IndexString")){
			list029Index = PlayerPrefs.GetInt("List029IndexString",list029Index);
		}else{
			list029Index = 0;
		}

	}


	void Update () {

		// Spawning happens here, not in the methods that raise the flag; the flag is cleared only
		// after instantiateNewHero, so each raised flag gives one spawn.
		if(deleteLast){
			instantiateNewHero();
			deleteLast = false;
		}

	}

	/// <summary>
	/// Spawns at the origin with no rotation and then saves the choice; unlike
	/// instantiateStartHero, every spawn through here marks the hero's list flag.
	/// </summary>
	public void instantiateNewHero(){
		newHero = Instantiate(allHeros[heroIndex], new Vector3(0, 0, 0), Quaternion.identity);
		saveHeroIndex();
	}

	/// <summary>
	/// Destroys the current hero but keeps heroIndex, so a caller that sets heroIndex first gets
	/// that hero spawned on the next Update.
	/// </summary>
	public void changeHeroIndex(){
		Destroy(newHero);
		deleteLast = true;
	}

	/// <summary>
	/// Writes heroIndex, marks the matching list flag, then writes all flags; index 0 or any value
	/// above 29 marks no flag but is still saved.
	/// </summary>
	public void saveHeroIndex(){
		PlayerPrefs.SetInt("HeroIndexString",heroIndex);

		//リストの更新
		if(heroIndex == 1){
			// One branch per index from 1 to 29; for example, heroIndex 3 sets list003Index to 1
			// and leaves the other flags unchanged.
			list001Index = 1;
		}
		if(heroIndex == 2){
			list002Index = 1;
		}
		if(heroIndex == 3){
			list003Index = 1;
		}
		if(heroIndex == 4){
			list004Index = 1;
		}
		if(heroIndex == 5){
			list005Index = 1;
		}
		if(heroIndex == 6){
			list006Index = 1;
		}
		if(heroIndex == 7){
			list007Index = 1;
		}
		if(heroIndex == 8){
			list008Index = 1;
		}
		if(heroIndex == 9){
			list009Index = 1;
		}
		if(heroIndex == 10){
			list010Index = 1;
		}
		if(heroIndex == 11){
			list011Index = 1;
		}
		if(heroIndex == 12){
			list012Index = 1;
		}
		if(heroIndex == 13){
			list013Index = 1;
		}
		if(heroIndex == 14){
			list014Index = 1;
		}
		if(heroIndex == 15){
			list015Index = 1;
		}
		if(heroIndex == 16){
			list016Index = 1;
		}
		if(heroIndex == 17){
			list017Index = 1;
		}
		if(heroIndex == 18){
			list018Index = 1;
		}
		if(heroIndex == 19){
			list019Index = 1;
		}
		if(heroIndex == 20){
			list020Index = 1;
		}
		if(heroIndex == 21){
			list021Index = 1;
		}
		if(heroIndex == 22){
			list022Index = 1;
		}
		if(heroIndex == 23){
			list023Index = 1;
		}
		if(heroIndex == 24){
			list024Index = 1;
		}
		if(heroIndex == 25){
			list025Index = 1;
		}
		if(heroIndex == 26){
			list026Index = 1;
		}
		if(heroIndex == 27){
			list027Index = 1;
		}
		if(heroIndex == 28){
			list028Index = 1;
		}
		if(heroIndex == 29){
			list029Index = 1;
		}

		saveListIndex();
	}

	/// <summary>
	/// Writes the 29 flags under the same keys Start reads, so renaming a key in one place requires
	/// renaming it in the other.
	/// </summary>
	public void saveListIndex(){
		PlayerPrefs.SetInt("List001IndexString",list001Index);
		PlayerPrefs.SetInt("List002IndexString",list002Index);
		PlayerPrefs.SetInt("List003IndexString",list003Index);
		PlayerPrefs.SetInt("List004IndexString",list004Index);
		PlayerPrefs.SetInt("List005IndexString",list005Index);

		PlayerPrefs.SetInt("List006IndexString",list006Index);
		PlayerPrefs.SetInt("List007IndexString",list007Index);
		PlayerPrefs.SetInt("List008IndexString",list008Index);
		PlayerPrefs.SetInt("List009IndexString",list009Index);
		PlayerPrefs.SetInt("List010IndexString",list010Index);

		PlayerPrefs.SetInt("List011IndexString",list011Index);
		PlayerPrefs.SetInt("List012IndexString",list012Index);
		PlayerPrefs.SetInt("List013IndexString",list013Index);
		PlayerPrefs.SetInt("List014IndexString",list014Index);
		PlayerPrefs.SetInt("List015IndexString",list015Index);

		PlayerPrefs.SetInt("List016IndexString",list016Index);
		PlayerPrefs.SetInt("List017IndexString",list017Index);
		PlayerPrefs.SetInt("List018IndexString",list018Index);
		PlayerPrefs.SetInt("List019IndexString",list019Index);
		PlayerPrefs.SetInt("List020IndexString",list020Index);

		PlayerPrefs.SetInt("List021IndexString",list021Index);
		PlayerPrefs.SetInt("List022IndexString",list022Index);
		PlayerPrefs.SetInt("List023IndexString",list023Index);
		PlayerPrefs.SetInt("List024IndexString",list024Index);
		PlayerPrefs.SetInt("List025IndexString",list025Index);

		PlayerPrefs.SetInt("List026IndexString",list026Index);
		PlayerPrefs.SetInt("List027IndexString",list027Index);
		PlayerPrefs.SetInt("List028IndexString",list028Index);
		PlayerPrefs.SetInt("List029IndexString",list029Index);



	}


	/// <summary>
	/// Saves the remaining times through TimeManager before GamePlaySC is asked to load the main
	/// scene, so the save is issued first.
	/// </summary>
	public void loadMainScene(){
		//時間の保存
		Singleton<TimeManager>.GetInstance().saveAllRemainTime();

		Singleton<GamePlaySC>.GetInstance().loadMainScene();
	}
}

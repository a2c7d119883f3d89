/*
 * Spawns one randomly chosen small monster at the spawner's position when the scene starts, and
 * stores the chosen index in PlayerPrefs so the next start avoids the same pick. Removing the
 * monster marks the field clear, reports mission success and saves the remaining time.
 */
using UnityEngine;

public class BossSpawner : Singleton<BossSpawner>
{
	public GameObject[] smallMons;
	public GameObject[] middleMons;
	public GameObject[] bigMons;
	public GameObject[] bossMons;

	public GameObject monsters;
	public GameObject spawnerPosition;

	public int floorNumber;

	private int newRandomMon;
	private int lastRandomMon;

	public void selectSmallMons()
	{
		newRandomMon = Random.Range(0, smallMons.Length);
		
		// Re-rolls until the pick differs from the last one (length 3, last 1, roll 1, roll
		// again); with one entry the check is skipped, so index 0 is used.
		if (smallMons.Length > 1 && newRandomMon == lastRandomMon) {
			selectSmallMons ();
		} else {
			instantiateSmallMons();
		}
	}

	public void instantiateSmallMons()
	{
		monsters = Instantiate (smallMons[newRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);
		
		lastRandomMon = newRandomMon;
		
		saveLastMon ();
		
		// The spawn effect appears at the world origin and is destroyed 1.5 seconds later.
		GameObject obj = Instantiate( Resources.Load("Effect_MonSpawn") , new Vector3(0, 0,0), Quaternion.identity) as GameObject;
		Destroy(obj, 1.5f);

		SoundManager.GetInstance ().MakeMonSpawnSound ();
	}

	public void deleteMon()
	{
		Destroy (monsters);

		BossPlaySC.isFieldClear = true;
		BossPlaySC.GetInstance ().missionSucceed ();

		TimeManager.GetInstance ().saveAllRemainTime ();		
	}

	//재시작할때마다 Lastmon이 달라짐
	public void saveLastMon()
	{
		PlayerPrefs.SetInt ("LastBossMonString", lastRandomMon);
	}

	public void loadMainScene()
	{
		TimeManager.GetInstance ().saveAllRemainTime ();

		BossPlaySC.GetInstance ().loadMainScene ();
	}

	void Start () 
	{
		// With no saved key, the field's default of 0 is kept.
		lastRandomMon = PlayerPrefs.GetInt("LastBossMonString", lastRandomMon);
		
		selectSmallMons ();
	}

	void Update ()
	{
		floorNumber = BossPlaySC.currentFloor;
	}
}

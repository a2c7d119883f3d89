using UnityEngine;

public class TowerSpawner : Singleton<TowerSpawner> {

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
		// The upper bound is exclusive: 0 to Length-1.
		newRandomMon = Random.Range(0, smallMons.Length); // 배열의 갯수만큼 랜덤숫자만들기
		// Re-roll only when there is a choice; with a single monster the repeat is allowed,
		// otherwise this would recurse forever.
		if (smallMons.Length > 1 && newRandomMon == lastRandomMon) // 만약 현재 생성될 도형이 이전에 생성된 도형과 같다면
		{
			selectSmallMons(); // 현재 실행중인 함수 다시호출
			return; //리턴
		}
		
		instantiateSmallMons(); // 다른 도형이라면 인스턴스화
	}

	public void instantiateSmallMons()	{
		monsters = Instantiate(smallMons[newRandomMon], spawnerPosition.transform.position, spawnerPosition.transform.rotation);

		lastRandomMon = newRandomMon; // 지금 생성된 도형을 이전도형으로 지정
		// Persisting the index keeps the no-repeat rule across scene loads.
		saveLastMon();

		// effect
		GameObject effect = Instantiate(Resources.Load("Effect_MonSpawn"), 
		                                new Vector3(0, 0, 0), Quaternion.identity) as GameObject;      // Generate special effect at the origin
		Destroy(effect, 1.5f);

		// sound
		Singleton<SoundManager>.GetInstance().MakeMonSpawnSound();

	}

	public void deleteMon()
	{
		Destroy(monsters);
		TowerPlaySC.isFieldClear = true;
		Singleton<TowerPlaySC>.GetInstance().missionSucceed();
		Singleton<TimeManager>.GetInstance().saveAllRemainTime();
	}

	public void saveLastMon()
	{
		PlayerPrefs.SetInt ("LastTowerMonString", lastRandomMon);
	}

	public void loadMainScene()
	{
		Singleton<TimeManager>.GetInstance().saveAllRemainTime();
		Singleton<TowerPlaySC>.GetInstance().loadMainScene();
	}

	void Start ()
	{
		// Without a saved value the default 0 is used, so the first spawn avoids index 0.
		lastRandomMon = PlayerPrefs.GetInt ("LastTowerMonString", lastRandomMon);
		selectSmallMons(); // 첫번째 도형을 만든다
	}
	
	void Update ()
	{
		floorNumber = TowerPlaySC.currentFloor;
	}
}

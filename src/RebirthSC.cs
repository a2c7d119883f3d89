/*
 * Runs the rebirth scene as a chain of tween callbacks. startRebirth spends one egg and turns
 * fakeobj for 5 seconds, then endRebirth removes the last hero, raises rebirth level and point,
 * and turns it for 2 more seconds before showResultPopup. Leaving goes through loadMainScene,
 * which saves all state before loading MainScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class RebirthSC : Singleton<RebirthSC> 
{
	public GameObject fakeobj;
	public GameObject rebirthButton;
	public GameObject resultPopup;
	public GameObject backButton;

	public UILabel myRebirthLevelTxt;
	public UILabel myBeforePowerTxt;
	public UILabel myAfterPowerTxt;

	bool isRebirthing;

	// 시작
	public void startRebirth()
	{
		isRebirthing = true;
		rebirthButton.SetActive(false);
		backButton.SetActive(false);
		MyStatusSC.GetInstance().decreaseMyEgg();

		var tempEffect = Instantiate(Resources.Load("Effect_Rebirth01"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(tempEffect, 5f);
		SoundManager.GetInstance().MakeRebirth01Sound();
		fakeobj.transform.DORotate(new Vector3(0, -90f, 0f), 5f, RotateMode.WorldAxisAdd).OnComplete(endRebirth);
	}

	// 끝
	public void endRebirth()
	{
		HeroSpawner.GetInstance().deleteLastHero();
		SoundManager.GetInstance().MakeFeverStartSound();
		MyStatusSC.GetInstance().addMyRebirthLevel();
		// addMyRebirthPoint calls checkMyPower, so the myPower that showResultPopup displays
		// already includes the new point.
		MyStatusSC.GetInstance().addMyRebirthPoint();
		var tempEffect = Instantiate(Resources.Load("Effect_Rebirth02"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		Destroy(tempEffect, 2f);
		fakeobj.transform.DORotate(new Vector3(0, -90f, 0f), 2f, RotateMode.WorldAxisAdd).OnComplete(showResultPopup);
	}

	// 결과물 보여주기
	public void showResultPopup()
	{
		resultPopup.SetActive(true);
		backButton.SetActive(true);
		myAfterPowerTxt.text = "" + MyStatusSC.myPower;
		isRebirthing = false;
	}

	// 메인으로 불러오기
	public void loadMainScene()
	{
		// 내 상태 저장하기
		MyStatusSC.GetInstance().saveMyState();
		// 메인 씬 가져오기
		SceneManager.LoadScene("MainScene");
	}

	// Use this for initialization
	void Start () 
	{
		HeroSpawner.GetInstance().instantiateStartHero();
		myRebirthLevelTxt.text = "" + MyStatusSC.myRebirthLevel;
		// Read in Start, before any rebirth, so this label keeps the power from before the point
		// is added.
		myBeforePowerTxt.text = "" + MyStatusSC.myPower;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape)) 
			{
				// isRebirthing stays true from startRebirth until showResultPopup, so the back key
				// does nothing while the animations run.
				if(!isRebirthing)
				{
					loadMainScene();
				}
			}
		}
	}
}

using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


public class LeaderBoardSC : Singleton<LeaderBoardSC> {
	
	public static int highscore = 0;

	public void ReportHighScore(){

		long myScore = MyStatusSC.myLevel;
		//Export to GooglePlay
		Social.ReportScore(myScore, "YOUR_LEADERBOARD_ID", (bool success) => {
			if (success){
				print ("successfully reported");
			}else{
				print ("Something... wrong on report score");
			}
		});

		((PlayGamesPlatform)(Social.Active)).ShowLeaderboardUI("YOUR_LEADERBOARD_ID"); // Show Result

	}

	private void ProcessAuthentiation(bool success){

		//スタートボタンを表示
		Singleton<TitleSC>.GetInstance().showStartbutton();

	}

	public void checkLogin(){
		if (Social.localUser.authenticated) {
			//スタートボタンを表示
			Singleton<TitleSC>.GetInstance().showStartbutton();
		}
	}


	private void AuthonicatePlayer(){

		//enable debug information 
		PlayGamesPlatform.DebugLogEnabled = true;
		//Activate Google Play game service
		PlayGamesPlatform.Activate();
		//Authenticate
		if(!Social.localUser.authenticated){
			//not login -> login
			Social.Active.localUser.Authenticate(ProcessAuthentiation);
			Debug.Log("Login Process ...");
		}
	}

	public void ReportAchievementScore(){
		if(MyStatusSC.myLevel > 9){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_1");
		}
		if(MyStatusSC.myLevel > 19){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_2");
		}
		if(MyStatusSC.myLevel > 29){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_3");
		}
		if(MyStatusSC.myLevel > 39){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_4");
		}
		if(MyStatusSC.fieldLevel > 10){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_5");
		}
		if(MyStatusSC.fieldLevel > 20){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_6");
		}
		if(MyStatusSC.fieldLevel > 30){
			SubmitAchievementProgress("YOUR_ACHIEVEMENT_ID_7");
		}



		Social.ShowAchievementsUI(); // Show Achievements
	}

	private void SubmitAchievementProgress(string MyID){
		Social.ReportProgress(MyID, 100.0f, (bool success) => {
			if (success)
			{  
				print ("successfully reported Achievement");
			}else{
				print ("Something... wrong on report score");
			}
		});
	}

	public void LogOut(){
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)(Social.Active)).SignOut();
			Application.Quit();
		}

	}

	void Start () {
		
		DontDestroyOnLoad(gameObject);
		//プレイヤーのサイン
		AuthonicatePlayer();
		
	}
	
	void Update () {
	
	}


}

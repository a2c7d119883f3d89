/*
 * Connects the game to Google Play Games. Start activates the platform and signs the player in,
 * and a finished sign-in attempt or an already signed-in user shows TitleSC's start button. The
 * player's level and field level are sent as a leaderboard score and as achievement unlocks, and
 * then the matching Google Play screen is shown.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


public class LeaderBoardSC : Singleton<LeaderBoardSC> {
	
	public static int highscore = 0;

	public void ReportHighScore(){

		long myScore = MyStatusSC.myLevel;
		//Export to GooglePlay
		Social.ReportScore(myScore, GPGSIds.leaderboard_highest_level, (bool success) => {
			if (success){
				print ("successfully reported");
			}else{
				print ("Something... wrong on report score");
			}
		});

		((PlayGamesPlatform)(Social.Active)).ShowLeaderboardUI(GPGSIds.leaderboard_highest_level); // Show Result

	}

	/// <summary>
	/// Called when the sign-in attempt finishes; the start button is shown whether success is true
	/// or false.
	/// </summary>
	private void ProcessAuthentication(bool success){

		//スタートボタンを表示
		Singleton<TitleSC>.GetInstance().showStartbutton();

	}

	/// <summary>
	/// Shows the start button only for a player who is already signed in.
	/// </summary>
	public void checkLogin(){
		if (Social.localUser.authenticated) {
			//スタートボタンを表示
			Singleton<TitleSC>.GetInstance().showStartbutton();
		}
	}


	/// <summary>
	/// Activate makes Play Games the Social.Active platform, which the casts in ReportHighScore and
	/// LogOut depend on.
	/// </summary>
	private void AuthenticatePlayer(){

		//enable debug information 
		PlayGamesPlatform.DebugLogEnabled = true;
		//Activate Google Play game service
		PlayGamesPlatform.Activate();
		//Authenticate
		if(!Social.localUser.authenticated){
			//not login -> login
			Social.Active.localUser.Authenticate(ProcessAuthentication);
			Debug.Log("Login Process ...");
		}
	}

	public void ReportAchievementScore(){
		// Each check uses strict greater-than, so level 10 or more passes the first one; at level
		// 25 both the level 10 and level 20 achievements are reported again on every call.
		if(MyStatusSC.myLevel > 9){
			SubmitAchievementProgress(GPGSIds.achievement_level_10);
		}
		if(MyStatusSC.myLevel > 19){
			SubmitAchievementProgress(GPGSIds.achievement_level_20);
		}
		if(MyStatusSC.myLevel > 29){
			SubmitAchievementProgress(GPGSIds.achievement_level_30);
		}
		if(MyStatusSC.myLevel > 39){
			SubmitAchievementProgress(GPGSIds.achievement_level_40);
		}
		if(MyStatusSC.fieldLevel > 10){
			SubmitAchievementProgress(GPGSIds.achievement_field_level_11);
		}
		if(MyStatusSC.fieldLevel > 20){
			SubmitAchievementProgress(GPGSIds.achievement_field_level_21);
		}
		if(MyStatusSC.fieldLevel > 30){
			SubmitAchievementProgress(GPGSIds.achievement_field_level_31);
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

	/// <summary>
	/// Only a signed-in player is signed out, and the app then quits.
	/// </summary>
	public void LogOut(){
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)(Social.Active)).SignOut();
			Application.Quit();
		}

	}

	void Start () {
		
		DontDestroyOnLoad(gameObject);
		//プレイヤーのサイン
		AuthenticatePlayer();
		
	}
	
	void Update () {
	
	}


}

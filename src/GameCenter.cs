/*
 * Connects to Google Play Games through Unity's Social API and posts or shows the Endless, Normal
 * and Crazy leaderboards. Start sets the static Instance, activates the platform and signs in. The
 * static helpers go through Instance, so they fail until Start has run. requestStatus is set to
 * Waiting when a sign-in or score post begins, and then to Success or Fail when its callback
 * arrives.
 */
using UnityEngine;
using GooglePlayGames;

public class GameCenter : MonoBehaviour {
	private string AchievementID;
    private static string EndLessLeaderboardID = "YOUR_ENDLESS_LEADERBOARD_ID";	// endless leaderboard
    private static string NormalLeaderboardID = "YOUR_NORMAL_LEADERBOARD_ID";	// normal leaderboard
    private static string CrazyLeaderboardID = "YOUR_CRAZY_LEADERBOARD_ID";	// crazy leaderboard
	/// <summary>
	/// Null until Start runs; every static post and show helper dereferences it.
	/// </summary>
	public static GameCenter Instance;
	public enum RequestStatus{
		None,
		Waiting,
		Fail,
		Success
	}
	/// <summary>
	/// Shared by sign-in and score posting; whichever callback arrives last decides the value.
	/// </summary>
	public RequestStatus requestStatus;


	// Use this for initialization
	void Start () {
		Instance = this;
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
		// Activate must come before Login so Social.localUser authenticates against Play Games.
		GooglePlayGames.PlayGamesPlatform.Activate();
		Login ();
		
	}
	public void Login(){
		requestStatus = RequestStatus.Waiting;
		Social.localUser.Authenticate((bool success) => {

			// Runs asynchronously, so the status stays Waiting until the platform answers.
			requestStatus = (success) ? RequestStatus.Success : RequestStatus.Fail;
		});
		
	}
	public void Logout(){
		((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
		requestStatus = RequestStatus.None;
	}

	public void UnlocAchievement(string ID, float value)
	{
		Social.ReportProgress ("YOUR_ACHIEVEMENT_ID", 100f, (bool success) => {
			// handle success or failure
		});
		
	}
	public void IncreAchievement(int value)
	{
		((GooglePlayGames.PlayGamesPlatform) Social.Active).IncrementAchievement("YOUR_ACHIEVEMENT_ID", 5, (bool success) => {
			// handle success or failure
		});
	}

	public void PostScore(string Leaderboard, int score)
	{
		requestStatus = RequestStatus.Waiting;
		
		
		// The score goes to whichever leaderboard ID is passed in; the static Post helpers choose
		// it.
		Social.ReportScore(  score, Leaderboard , (bool success) => {
			requestStatus = (success) ? RequestStatus.Success : RequestStatus.Fail;
		} );
	}
    public static void PostEndlessScore(int score){
        Instance.PostScore(EndLessLeaderboardID, score);
    }
    public static void PostNormalScore(int score)
    {
        Instance.PostScore(NormalLeaderboardID, score);
    }
    public static void PostCrazyScore(int score)
    {
        Instance.PostScore(CrazyLeaderboardID, score);
    }
	void ConfirmScoreReported(bool success)
	{
		requestStatus = (success) ? RequestStatus.Success : RequestStatus.Fail;
	}
	
	//Thể hiện trạng thái của Achitement
	public void ShowAcievementUI()
	{
		Social.ShowAchievementsUI ();
	}

	//Thể hiện trạng thái của bảng điểm
	public void ShowLeaderboardUI(string LeaderboardID)
	{
		((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LeaderboardID);
	}
    public static void EndlessShowLeaderBoard(){
        Instance.ShowLeaderboardUI(EndLessLeaderboardID);
    }
    public static void NormalShowLeaderBoard()
    {
        Instance.ShowLeaderboardUI(NormalLeaderboardID);
    }
	public static void CrazyShowLeaderBoard()
	{
		Instance.ShowLeaderboardUI(CrazyLeaderboardID);
	}
	/// <summary>
	/// Called without an ID, so the platform's list of all leaderboards is shown.
	/// </summary>
	public void ShowLeaderBoard(){
		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
	}

}

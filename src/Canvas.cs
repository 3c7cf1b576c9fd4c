/*
 * Keeps static handles to the UI animator and text labels, switches screens by setting animator
 * triggers, and passes game results to MainCircle, Game and GameCenter. Start must run before any
 * static method is called, because the static fields are only assigned there. Each screen change
 * first sets MainCircle.Disable: true for the menu and result screens, false before "Init" starts
 * play. Win and WinEndless update their labels and then post the score to the matching
 * leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas : MonoBehaviour {
	/// <summary>
	/// Static so the static methods can reach the UI without an instance; stays null until Start
	/// assigns it.
	/// </summary>
	private static Animator anim;
	private static Text m_wind;
	private static Text m_level;
	private static Text m_levelUp;
	private static Text m_score;
	private static Text m_highScore;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		// Lookups go by child name, so renaming or moving a child in the hierarchy breaks these
		// lines.
		m_wind = transform.FindChild("Wind").GetComponent<Text>();
		m_level = transform.FindChild("Level").GetComponent<Text>();
		m_levelUp = transform.FindChild("Win").FindChild("LevelUpValue").GetComponent<Text>();// match level up with text
		m_score = transform.FindChild("WinEndless").FindChild("Score").FindChild("Value").GetComponent<Text>();
		m_highScore = transform.FindChild("WinEndless").FindChild("HighScore").FindChild("Value").GetComponent<Text>();

		// The game opens on the menu with MainCircle disabled.
		ShowMenu();
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Re-enables MainCircle and plays the "Init" trigger before resetting, so the level restarts
	/// behind the play screen.
	/// </summary>
	public void Retry(){
        MainCircle.Disable(false);
        anim.SetTrigger("Init");
		MainCircle.Reset();
	}
	public static void Win(){
		MainCircle.Disable(true);
		// With GetLevel() returning 4, the label shows 5, and 5 is also posted to the normal
		// leaderboard.
		m_levelUp.text = (MainCircle.GetLevel() + 1).ToString(); // it is display, so use +1
		anim.SetTrigger("Win");

		// post score to leader board
		GameCenter.PostNormalScore(MainCircle.GetLevel() + 1);
	}
	public static void Lost(){
		MainCircle.Disable(true);
		anim.SetTrigger("Lost");
	}
	public void Endless(){
		MainCircle.Disable(false);
		anim.SetTrigger("Init");
        MainCircle.Endless();
	}
	public static void WinEndless(int score){
		MainCircle.Disable(true);
		// The high score is saved before UpdateScore, so the high score label already shows the
		// new value; a score of 12 over a stored 10 shows 12 in both labels.
		Game.EndlessUpdateHighScore(score);
		UpdateScore(score);
		anim.SetTrigger("WinEndless");

		// post score to leader board
		GameCenter.PostEndlessScore(score);
	}
	public static void ShowMenu(){
		MainCircle.Disable(true);
		anim.SetTrigger("Menu");
	}
	public void ShowMainMenu(){
		ShowMenu();
	}
	public void Next(){
		MainCircle.Disable(false);
		anim.SetTrigger("Init");
		MainCircle.Next();
	}
	public static void UpdateWind(int value){
		m_wind.text = value.ToString();
	}
	public static void UpdateLevel(int level){
		m_level.text = level.ToString();
	}
	public static void UpdateScore(int score){
		m_score.text = score.ToString();
		// The high score label is only refreshed in Endless mode.
		if(MainCircle.s_playmode == Game.PlayMode.Endless){
			m_highScore.text = Game.EndlessGetHighScore().ToString();
		}
	}
	public void Share(){
		// Endless mode shares s_score; other modes share s_level + 1, so level 2 is shared as 3.
		int value = MainCircle.s_score;
		if(MainCircle.s_playmode != Game.PlayMode.Endless){
			value = MainCircle.s_level + 1;
		}
		// If the user is not logged in, share starts a login instead of posting.
		FacebookManager.share(Game.GetStoreLink(), Game.s_gameName + " new score!", "Check it now",
			"I just got " + value + " score in " + Game.s_gameName + "! Think you can do better?.",
			string.Empty, null);
	}
	public void RateGame(){
		Game.RateGame();
	}
	public void LeaderBoard(){
		// For any other play mode nothing is shown.
		if(MainCircle.s_playmode == Game.PlayMode.Endless){
			GameCenter.EndlessShowLeaderBoard();
		}else if(MainCircle.s_playmode == Game.PlayMode.Normal){
			GameCenter.NormalShowLeaderBoard();
		}
	}
	/// <summary>
	/// Shows the leaderboard UI without an ID.
	/// </summary>
	public void ShowLeaderBoard(){
		GameCenter.Instance.ShowLeaderBoard();
	}
}

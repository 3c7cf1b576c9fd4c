/*
 * Holds shared game data: the play mode enum, the game name, and the Endless high score kept in
 * PlayerPrefs. It also opens the store page for rating, and its Update quits the app on Escape,
 * which is the Android back button.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public enum PlayMode
    {
        Normal = 0,
        Endless
    }

    public static string s_gameName = "Shoot The Circle";
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public static void EndlessUpdateHighScore(int value)
    {
        // Saves only when the new score is strictly higher; an equal score writes nothing.
        if (EndlessGetHighScore() < value)
        {
            PlayerPrefs.SetInt("EndlessHighScore", value);
            PlayerPrefs.Save();
        }
    }
    public static int EndlessGetHighScore()
    {
        // Returns 0 when no high score has been stored yet.
        if (PlayerPrefs.HasKey("EndlessHighScore"))
        {
            return PlayerPrefs.GetInt("EndlessHighScore");
        }
        return 0;
    }
    public static string GetStoreLink(){
        return "https://play.google.com/store/apps/details?id=com.garlenor.shootthecircle";
    }
    public static string GetGamePic(){
        return "https://media.example/shootthecircle.png";
    }
    public static void RateGame(){
        Application.OpenURL ("market://details?id=com.garlenor.shootthecircle");
    }
}

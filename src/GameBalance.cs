using UnityEngine;

public class GameBalance : MonoBehaviour
{

    

    public Color[] m_clor;
    static GameBalance m_instance;
    private float m_time;
    private static int m_balloon_endless = 8;
    private static int MAX_WIND = 50;
    public static int m_wind = 0;
    /// <summary>
    /// Levels are grouped in threes; balloon count and the speed table row advance every 3 levels.
    /// </summary>
    private static int m_sub_level = 3;// is for each level, we change the main balloon speed (width  of tunnel) and balloon color
    // balloon: level
    private static int m_start_balloon = 3;
    private static int m_max_balloon = 15;
    // speed is int % (100f. set to value --> 10f means 10% speed
    private static int[] m_balloon_speed  = {
        10, 30, 50,
        -20,0, 70,
        90, 70, 100,
        0, 90, 120,
        0, 90, 130,
        130, 0, 90,
        -10,0,-20,
        30, 30, 100,
        50, 120, 50,
        70, 70, 120,
        90, 90, 150,
        100, 140, 0,
        100, 10, 100,
        10, -30, 150,
        110, 120, 160
    }; // is used when play level from 1. Because each 3 lavels, we have the same balloon
       // after reach the end, we random a value from 0-> m_balloon_speed.lenght / m_sub_level;
     // addition speed make ball move faster. it will be set to 0 after win or lost. it is used to avoid score is cheated?
     // it is not used now.
    private static int m_addition_speed = 0;
    // the less value --> the faster
    private static int[] m_balloon_direction_value ={80,70,60,50,40,30};
    /// <summary>
    /// Indexed by endless score band. A hit on the random roll must exceed the value, so lower
    /// values mean more frequent speed-ups.
    /// </summary>
    private static int[] m_balloon_speed_value = {80,70,60,50,40,30};// it is used to add from 10-30 speed when change speed of balloon
    private static int m_direction = 1;// change direction of ball, this is used for game, loop from 0f to 1f move :)
    /// <summary>
    /// Called at round start. It shows the wind and picks the spin direction, each way with a 50%
    /// chance.
    /// </summary>
    public static void Init(){
        Canvas.UpdateWind(m_wind);
        m_direction = 1;
        if (Random.Range(0, 100) < 50)
            m_direction = -1;
        m_addition_speed = 0;

    }
	// Use this for initialization
	void Start () {
        m_instance = this;
	}
	
	// Update is called once per frame
	void Update () {

        m_time += Time.deltaTime;
	}
    public static bool is_crazy_move(){
        if (MainCircle.s_playmode == Game.PlayMode.Endless)
        {
            Debug.Log(MainCircle.s_score % 10);
            // Endless scores ending in 7, 8 or 9 use crazy move; for example, 17 does and 16 does
            // not.
            return MainCircle.s_score % 10 > 6;
        }
        int l = MainCircle.s_level % m_sub_level;
        Debug.Log(l);
        // Every third level (3, 6, 9, ...) uses crazy move.
        return l == 0;
    }
    public static float get_crazy_speed()
    {
        return Random.Range(0.5f, 2.5f);
    }
    public static int GetBalloon(int level){
        int value = 0;
        if (MainCircle.s_playmode == Game.PlayMode.Endless)
        {
            value = m_balloon_endless;
        }else{
            // For example, level 7 gives 3 + 7/3 = 5 balloons. Both modes are capped at 15.
            value = m_start_balloon + level / m_sub_level;
        }
        if (value > m_max_balloon)
            value = m_max_balloon;
        return value;
    }
	public static float MainCircleSpeed(){
        float value = 50;// default start at 50
        if (MainCircle.s_playmode == Game.PlayMode.Endless)
        {
            value += MainCircle.s_score;
        }
        else
        {
            // Level 1 gives l = 0 and s = 0, so index 0 adds 10 for a speed of 60. The table holds
            // 15 groups of 3; past that, the group is picked at random from 0 to 13.
            int l = (MainCircle.s_level - 1) % m_sub_level;
            int s = (MainCircle.s_level - 1 )/ m_sub_level;
            if (s >= m_balloon_speed.Length / m_sub_level)
                s = Random.Range(0, m_balloon_speed.Length / m_sub_level - 1);
            // shuffle after few times
            value += m_balloon_speed[l + (s) * m_sub_level];
        }
        // The cap of 150 applies before wind is added, so wind can push the speed past it.
        if (value > 150)
            value = 150;
        value += m_wind;
        return value;
	}
    public static int Direction()
    {
        return m_direction;
    }
    public static void ChangeDirection(){

        // Flips direction on rolls of 61 to 99, about a 39% chance.
        if (Random.Range(0,100) > 60)
        {
            m_direction = -m_direction;
        }
    }
    public static void ChangeBalloonSpeed(){
        if (MainCircle.s_playmode == Game.PlayMode.Endless)
        {
            if (MainCircle.s_score < 10)
                return;
            // Scores 10–19 use index 0 (threshold 80, about a 19% chance). Scores of 60 and up
            // stay on the last entry, 30.
            int m = (MainCircle.s_score - 10) / 10;
            if (m >= m_balloon_speed_value.Length)
                m = m_balloon_speed_value.Length  - 1;
            if (Random.Range(0, 100) > m_balloon_speed_value[m])
            {
                m_addition_speed = Random.Range(10, 30);
            }
        }
        else
        {
            
            if (Random.Range(0, 100) > 50)
            {
                m_addition_speed = Random.Range(10, 30);
            }
        }
    }
    public static int WindSpeed(){
        return m_wind;
    }
    public static Color GetColor()
    {
        // Relies on Start having set m_instance and on a non-empty colour array.
        return m_instance.m_clor[Random.Range(0, m_instance.m_clor.Length)];
    }
}

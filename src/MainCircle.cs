/*
 * Runs the spinning main circle that carries the balloon children. Game state (score, level, mode,
 * pause flag) is kept in static fields, and other scripts reach the scene object through the
 * instance stored in Awake. Reset, Next and Endless rebuild the balloons, reset the score and
 * start the timer. Update then spins the circle: the round is won when every child is gone and
 * lost when the timer runs out. OnTriggerEnter also ends the round on a bullet hit. A win or a
 * loss pauses the game, hides the timer and shows the banner.
 */
using UnityEngine;

public class MainCircle : MonoBehaviour {


	public static float R = 2f;
	private static MainCircle m_instance;
	public Transform childlist;
	public Transform circle;

	private static Transform text_score;
	static Transform s_light;
	static Transform s_bigCircle;

	public static int s_score = 0;
	public static int s_level = 0;
	public static Game.PlayMode s_playmode = Game.PlayMode.Normal;

	public static bool s_pause_game = true;
	static int nCircles = 3;

	public AudioClip m_sfxFail;


	void Awake () {
		m_instance = this;	
		text_score = transform.FindChild("Score");
		s_light = transform.FindChild("light");
		s_bigCircle = transform.FindChild("Circle");
	}

	void Start () {

		LevelUp ();
		foreach (Transform c in childlist)
			Destroy (c.gameObject);
		CreateCircle ();
		ResetScore ();
	}
	
	void Update () {
		if (!s_pause_game) {
			// The net z rotation is speed × deltaTime × Direction degrees, because d is negated
			// again inside Rotate; e.g. 90 × 0.02 × 1 gives 1.8° this frame.
			float d = -GameBalance.MainCircleSpeed () * Time.deltaTime * GameBalance.Direction ();
			transform.Rotate (0f, 0f, -d);

			// Sets the score text back to the identity rotation every frame, so it stays upright
			// while its parent spins.
			text_score.rotation = Quaternion.AngleAxis (0f, Vector3.down);

			// An empty child list wins the round; LevelUp here makes the next CreateCircle read
			// the following level's balloon count.
			if (GetChildCount () == 0) {
				Canvas.Win ();
				GetAnim ().SetTrigger ("Win");
				LevelUp ();

				s_pause_game = true;
				Timer.Show (false);

				GoogleMobileAdsScript.Instance.ShowBanner ();
			} else if (Timer.IsOver ()) {
				Lose ();
			}
		}
	}

	public static Transform GetTransform() {
		return m_instance.transform;
	}

	public void CreateCircle() {
		GameBalance.Init ();

		ChangeLight (Color.white);
		foreach (Transform c in childlist)
			Destroy (c.gameObject);
		
		// GetBalloon is indexed from zero, while s_level is already 1 after the first LevelUp in
		// Start, hence s_level - 1.
		nCircles = GameBalance.GetBalloon (s_level - 1);

		// Integer division: 3 children are spaced 120° apart (0, 120, 240), while 7 get 51° each,
		// which leaves a 54° last gap.
		int gap = 360 / nCircles;

		for (int i= 0; i<nCircles; i++) {

			Vector3 pos = transform.position;
			pos = Vector3.right * R + pos;
			// Each child starts R units to the right of the centre and is then swung about the
			// centre by gap × i degrees around z.
			pos = RotatePointAroundPivot (pos, transform.position, new Vector3 (0, 0, gap * i));

			Transform tmp = (Transform)Instantiate (circle, pos, Quaternion.identity);
			tmp.parent = childlist.transform;
		}

		float speed = GameBalance.get_crazy_speed ();

		if (s_playmode == Game.PlayMode.Normal && GameBalance.is_crazy_move ()) {
			MoveChild ();
		}
	}

	public void MoveChild() {
		
		float speed = GameBalance.get_crazy_speed ();

		// Half the time every child moves at the one speed read above; otherwise get_crazy_speed
		// is called again for each child.
		int m = Random.Range (0, 100);
		bool sync = m < 50;

		foreach (Transform c in childlist) {
			
			if (sync) {
				c.GetComponent<ChildCircle> ().Move (speed);
			} else {
				c.GetComponent<ChildCircle> ().Move (GameBalance.get_crazy_speed ());
			}

		}
	}

	public void StopChild() {
		foreach (Transform c in childlist)
			c.GetComponent<ChildCircle> ().Stop ();
	}

	public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
	{
		Vector3 dir = point - pivot; // get point direction relative to pivot
		dir = Quaternion.Euler(angles) * dir; // rotate it
		point = dir + pivot; // calculate rotated point

		return point; // return it
	}

	private void OnTriggerEnter(Collider other)
	{
		// Nothing happens while paused; only a collider tagged Bullet ends the round, and any
		// other trigger just plays the hit animation.
		if (!s_pause_game) {

			if (other.tag.Equals ("Bullet")) {
				Lose ();

			} else {
				GetAnim ().SetTrigger ("hit");
			}
		}
	}

	public void Lose() {
		GetAnim ().SetTrigger ("Lost");

		// An endless round ends by reporting the score it reached rather than a plain loss.
		if (s_playmode == Game.PlayMode.Endless) {
			Canvas.WinEndless	 (s_score);
		} else
			Canvas.Lost ();

		s_pause_game = true;
		Timer.Show (false);

		AudioManager.PlaySFX (m_sfxFail);

		// Losses are counted across rounds, so the interstitial appears on every third one (3, 6,
		// 9…) while the banner shows every time.
		s_play_counter++;
		if (s_play_counter % 3 == 0) {
			GoogleMobileAdsScript.Instance.ShowInterstitial ();
		}
		GoogleMobileAdsScript.Instance.ShowBanner ();
	}

	public static int GetChildCount() {
		return m_instance.childlist.childCount;
	}

	public static int s_play_counter = 0;

	public static void AddScore(int value) {
		s_score += value;
		m_instance.GetScoreAnim ().SetTrigger ("GetScore");

		m_instance.UpdateScore (s_score);
		GameBalance.ChangeDirection ();
		GameBalance.ChangeBalloonSpeed ();

		if (s_playmode == Game.PlayMode.Endless) {
			if (GameBalance.is_crazy_move ()) {
				m_instance.MoveChild ();
			} else {
				m_instance.StopChild ();
			}
		}
	}

	public static int GetLevel() {
		return s_level;
	}

	public static void LevelUp() {
		s_level += 1;
		Canvas.UpdateLevel (s_level);
	}

	public static void ResetScore() {
		s_score = 0;
		m_instance.UpdateScore (s_score);
	}

	public void UpdateScore(int value) {
		int score = value;

		if (s_playmode == Game.PlayMode.Normal) {
			// Normal mode shows the balloons left rather than points: with 5 children and a score
			// of 2, the text reads 3.
			score = nCircles - value;
		}

		text_score.GetComponent<TextMesh>().text = score.ToString ();
	}

	/// <summary>
	/// Restarts in the current mode; CreateCircle runs before ResetScore so that the remainder
	/// shown uses the new nCircles.
	/// </summary>
	static public void Reset() {
		m_instance.CreateCircle ();
		ResetScore ();

		m_instance.GetAnim ().SetTrigger ("Init");
		Timer.Show (true);

		s_pause_game = false;

		GoogleMobileAdsScript.Instance.HideBanner ();
	}

	public static void Next() {
		// The mode is set first because CreateCircle and UpdateScore both read s_playmode.
		s_playmode = Game.PlayMode.Normal;

		m_instance.CreateCircle ();
		ResetScore ();

		m_instance.GetAnim ().SetTrigger ("Init");
		Timer.Show (true);

		s_pause_game = false;

		GoogleMobileAdsScript.Instance.HideBanner ();
	}

	public static void Endless() {
		s_playmode = Game.PlayMode.Endless;

		m_instance.CreateCircle ();
		ResetScore ();

		m_instance.GetAnim ().SetTrigger ("Init");
		Timer.Show (true);

		s_pause_game = false;

		GoogleMobileAdsScript.Instance.HideBanner ();
	}

	public static void Disable(bool value) {
	}
		
	public Animator GetAnim() {
		return GetComponent<Animator> ();
	}

	public Animator GetScoreAnim() {
		return text_score.GetComponent<Animator> ();
	}

	public static void ChangeLight(Color c) {
		// Alpha is forced to 0.8 whatever colour is passed.
		c.a = 0.8f;
		s_light.GetComponent<SpriteRenderer> ().material.color = c;
	}
}

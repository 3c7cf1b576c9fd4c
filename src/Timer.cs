/*
 * Counts down a round's time and shows it as a bar whose full sprite shrinks with the time left.
 * MainCircle shows, hides and polls the timer through static methods that use the instance set in
 * Start. Hiding deactivates the object, which stops Update and so pauses the countdown.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	float TIME_ENDLESS = 4.0f;
	float TIME_NORMAL = 6.0f;

	Vector3 m_progress = new Vector3(1f,1f,1f);
	Transform m_empty;
	Transform m_full;
	SpriteRenderer m_emptySprite;
	float m_time;

	static Timer m_instance;
	int m_counter;

	// Use this for initialization
	void Start () {
		m_instance = this;

		m_empty = transform.FindChild ("empty");
		m_full = transform.FindChild ("full");
		m_emptySprite = m_empty.GetComponent<SpriteRenderer> ();

		transform.position = Camera.main.ScreenToWorldPoint (new Vector3 ((Screen.width >> 1), Screen.height - 10, 10));
		Show (false);
	}

	// Update is called once per frame
	void Update () {
		m_counter++;
		// Time drains at half real speed, so 6 units last 12 seconds and 4 units last 8.
		m_time -= Time.deltaTime / 2f;

		if (m_time < 0) {
			m_time = 0;
		}

		if (MainCircle.s_playmode == Game.PlayMode.Endless) {
			m_progress.x = m_time / TIME_ENDLESS;
		} else {
			m_progress.x = m_time / TIME_NORMAL;
		}

		m_full.localScale = m_progress;

		// Once less than 40% is left, the empty sprite flashes red for 5 frames out of every 10.
		if (m_progress.x < 0.4 && m_counter % 10 < 5) {
			m_emptySprite.material.color = Color.red;
		} else {
			m_emptySprite.material.color = Color.white;
		}
	}

	public void Warning() {
		
	}

	public void ResetTimer() {
		if (MainCircle.s_playmode == Game.PlayMode.Endless) {
			m_time = TIME_ENDLESS;
		} else {
			m_time = TIME_NORMAL;
		}
		m_counter = 0;
	}

	public bool TimerIsOver() {
		return m_time <= 0;
	}

	public static void Show(bool value) {

		m_instance.gameObject.SetActive (value);
		// Showing always restarts the countdown from the full time for the current mode.
		if (value)
			m_instance.ResetTimer ();
	}

	public static void Reset() {
		m_instance.ResetTimer ();
	}

	public static bool IsOver() {
		return m_instance.TimerIsOver();
	}
}

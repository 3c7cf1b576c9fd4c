/*
 * Fires a bullet from the center point at each left-click press while the game is unpaused, with a
 * fire animation and sound.
 */
using UnityEngine;

public class gun : MonoBehaviour {

	public Transform bullet;
	public Transform center;
	public float angle = 45;
	public Vector3 dir;

	private Animator anim;

	public static gun instance;

	public AudioClip sound_fire;

	void Start () {
		instance = this;
		anim = GetComponent<Animator> ();

		// dir is the up vector turned by angle degrees about z; e.g. 45 gives a diagonal pointing
		// up-left.
		dir = Quaternion.Euler (new Vector3 (0, 0, angle)) * Vector3.up;

		transform.Rotate (Quaternion.AngleAxis (angle, new Vector3 (0, 0, 1)).eulerAngles);
	}
	
	void Update () {
		if (!MainCircle.s_pause_game) {
			if (Input.GetMouseButtonDown (0)) {
				shoot ();
			}
		}
	}

	void shoot() {
		Instantiate (bullet, center.position, Quaternion.identity);
		anim.SetTrigger ("Fire");

		AudioManager.PlaySFX (sound_fire);
	}
}

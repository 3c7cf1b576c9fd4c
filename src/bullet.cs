using UnityEngine;

/// <summary>
/// A shot from the gun. It takes a colour from GameBalance, flies along the gun's direction and is
/// gone when it touches a balloon or the center. ChildCircle reads its color on a hit.
/// </summary>
public class bullet : MonoBehaviour {

	public float speed = 15f;
	public Color color;

	private Vector3 dir;

	void Awake () {
		color = GameBalance.GetColor ();
		GetComponent<MeshRenderer> ().material.color = color;
		dir = gun.instance.dir;
	}

	void Update () {
		transform.position = transform.position + dir * speed * Time.deltaTime;
	}

	void OnTriggerEnter (Collider other) {
		Destroy (gameObject);
	}
}

/*
 * Drives one balloon tied to the main circle by a line. After Move, it swings in and out along its
 * own direction from the centre until Stop takes effect. When a "Bullet" collider hits it, it adds
 * a point and resets Timer. In Endless mode it takes the bullet's colour; in other modes it turns
 * clear, drifts to the main circle's start position and destroys itself once its particles stop.
 */
using UnityEngine;

public class ChildCircle : MonoBehaviour
{
    private LineRenderer line;
    private ParticleSystem particle;
    private bool isDestroy;
    /// <summary>
    /// Main circle position captured once in Start; destroyed balloons drift toward this point, not
    /// toward where the circle is later.
    /// </summary>
    private Vector3 MainChildPos;
    public AudioClip sound_balloon_explosion;
    private bool m_is_move = false;
    /// <summary>
    /// When set, movement ends at the next point where the counter passes R.
    /// </summary>
    private bool m_is_stop_move = false;//crazy move
    private float m_crazy_move_speed = 2;
    /// <summary>
    /// True while heading inward toward the half-radius point, false while heading out to the rim.
    /// </summary>
    private bool m_crazy_move_dir = true;
    /// <summary>
    /// Counter for the swing, separate from the real distance; it starts at R and turns the
    /// direction around at R/3 and R.
    /// </summary>
    private float m_curent_pos = MainCircle.R;
    // Use this for initialization
    void Start()
    {
        particle = GetComponent<ParticleSystem>();
        MainChildPos = MainCircle.GetTransform().position;
        line = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

        if (m_is_move)
        {
            // move ball to circle
            Vector3 v = transform.position - MainCircle.GetTransform().position;
            v.Normalize();
            // pos is on the rim at distance R along the balloon's current direction; pos2 is
            // halfway, at R/2.
            Vector3 pos = MainCircle.GetTransform().position + MainCircle.R * v.normalized;

            Vector3 pos2 = MainCircle.GetTransform().position + MainCircle.R * v.normalized / 2.0f;
            Vector3 newPos;
            if (m_crazy_move_dir)
            {
                newPos = Vector3.Lerp(transform.position, pos2, m_crazy_move_speed * Time.deltaTime);
            }
            else
            {
                newPos = Vector3.Lerp(transform.position, pos, m_crazy_move_speed * Time.deltaTime);
            }
            // The counter moves by speed times deltaTime; with speed 2 and deltaTime 0.02 it
            // changes by 0.04 per frame, down while inward and up while outward.
            m_curent_pos += m_crazy_move_speed * Time.deltaTime * (m_crazy_move_dir ? -1 : 1);
            // Stop only ends movement on an outward leg, once the counter exceeds R, so the
            // balloon comes to rest near the rim.
            if (m_is_stop_move && m_curent_pos > MainCircle.R)
            {
                m_is_move = false;
            }
            // change direction
            if (m_curent_pos < MainCircle.R / 3.0f || m_curent_pos > MainCircle.R)
            {
                m_crazy_move_dir = !m_crazy_move_dir;
            }
            transform.position = newPos;
        }
        // The line is redrawn every frame, even when still, so it follows the main circle.
        line.SetPosition(0, MainCircle.GetTransform().position);
        line.SetPosition(1, transform.position);
        if (isDestroy)
        {
            // The object is only destroyed after the explosion particles finish, so the effect
            // plays out first.
            transform.position = Vector3.Lerp(transform.position, MainChildPos, 2.0f * Time.deltaTime);
            if (particle.isStopped)
                Destroy(gameObject);
        }
    }
    public void Move(float speed)
    {
        m_is_move = true;
        // Calling Move again restarts motion with the new speed and cancels a pending Stop.
        m_crazy_move_speed = speed;
        m_is_stop_move = false;
    }
    public void Stop()
    {
        m_is_stop_move = true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Bullet"))
        {
            // Every bullet hit resets Timer and scores one point, in either mode.
            Timer.Reset();
            MainCircle.AddScore(1);
            Color color = other.GetComponent<bullet>().color;
            // In Endless mode the balloon survives and is recoloured; in other modes it becomes
            // invisible and is marked for destruction.
            if (MainCircle.s_playmode == Game.PlayMode.Endless)
            {
                GetComponent<MeshRenderer>().material.color = color; // change color
                line.material.color = color; // change color line
                particle.startColor = color; // change color particle
            }
            else
            {
                isDestroy = true;
                GetComponent<MeshRenderer>().material.color = Color.clear; // change color
            }
            MainCircle.ChangeLight(color); // change color light
            particle.Play();
            AudioManager.PlaySFX(sound_balloon_explosion);
        }
    }
    void OnCollisionEnter(Collision collision)
    {
    }
    public static void SetIndex(int value)
    {
    }
}

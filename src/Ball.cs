/*
 * Moves the ball between free physics play, being held at a hand while inCatching is set, and an
 * impulse throw toward the opponent's side. During GamePlay, crossing GameManager's horizontal
 * limits switches the game to OutOfBound. Reset puts the ball back at its spawn point, frozen, and
 * Begin restores physics a second later.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public bool inCatching;
    public Team teamCatching;

    private Rigidbody2D m_Rigidbody;
    private CircleCollider2D m_Collider;
    private Vector3 m_StartPos;
    private Transform m_HandCatch;

    void Awake()
    {
        m_Rigidbody = GetComponent<Rigidbody2D>();
        m_Collider = GetComponent<CircleCollider2D>();
        m_StartPos = transform.position;
        inCatching = false;
    }

    public void Reset()
    {
        transform.position = m_StartPos;
        // Kinematic holds the ball still at the spawn point until Begin runs one second later.
        m_Rigidbody.isKinematic = true;

        Invoke("Begin", 1f);
    }

    private void Begin()
    {
        m_Rigidbody.isKinematic = false;
        m_Rigidbody.velocity = Vector2.zero;
        teamCatching = Team.None;
    }

    void Update()
    {
        if (GameManager.Instance.gamestate == GameState.GamePlay)
        {
            if (transform.position.x > GameManager.LIMIT_RIGHT || transform.position.x < GameManager.LIMIT_LEFT)
            {
                GameManager.Instance.ChangeGameState(GameState.OutOfBound, GameMode.OnePlayer);
            }
        }

        UpdateInCatching();
    }

    void UpdateInCatching()
    {
        if (inCatching == false) return;

        transform.position = m_HandCatch.position;
    }

    public Vector3 Position()
    {
        return transform.position;
    }

    public void OnCatch(Transform hand, Team team)
    {
        // As a trigger with no gravity, the held ball neither collides nor falls while Update pins
        // it to the hand.
        m_Collider.isTrigger = true;
        m_Rigidbody.gravityScale = 0;
        m_Rigidbody.velocity = Vector2.zero;
        m_Rigidbody.angularVelocity = 0;

        transform.position = hand.position;
        m_HandCatch = hand;
        inCatching = true;
        teamCatching = team;
    }

    public void OnThrow(Team team)
    {
        inCatching = false;

        Vector3 dir = Vector3.zero;
        float x = Random.Range(0.3f, 0.7f);
        float force = 9f;

        // Left throws toward positive x and any other team toward negative x; from more than 2
        // units into its own side, the force rises from 9 to 12.
        if (team == Team.Left)
        {
            dir = new Vector3(x, 1f, 0);
            if (transform.position.x < -2f)
            {
                force = 12f; 
            }
        }
        else
        {
            dir = new Vector3(-x, 1f, 0);
            if (transform.position.x > 2f)
            {
                force = 12f;
            }
        }

        m_Rigidbody.velocity = Vector2.zero;
        m_Rigidbody.angularVelocity = 0;
        m_Rigidbody.gravityScale = 1;

        // With x = 0.5, (0.5, 1) normalizes to about (0.447, 0.894); scaling by mass makes the
        // impulse a velocity change of exactly force along dir.
        dir.Normalize();
        m_Rigidbody.AddForce(force * dir * m_Rigidbody.mass, ForceMode2D.Impulse);

        Invoke("TurnOffTrigger", 0.2f);
    }

    void TurnOffTrigger()
    {
        m_Collider.isTrigger = false;
    }
}

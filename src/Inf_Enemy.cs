/*
 * Swings an enemy along alternating arcs while the game runs. Each physics step it turns by
 * RotatingSpeed degrees and moves MovingSpeed units along its up direction. It reverses the turn
 * each time Timer reaches Limit seconds.
 */
using UnityEngine;

public class Inf_Enemy : MonoBehaviour
{
    public bool GoingLeft;
    public float MovingSpeed;
    public float RotatingSpeed;
    private Player player;
    private Rigidbody2D EnemyBody;
    public float Timer; 
    public float Limit;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        EnemyBody = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (player.GameRunning)
        {
            Timer += Time.deltaTime;
            if (!GoingLeft)
            {
                transform.Rotate(0f, 0f, RotatingSpeed, Space.World);
                // The move is a fixed distance per step, not scaled by time. For example,
                // MovingSpeed 0.05 at 50 steps a second covers 2.5 units a second.
                EnemyBody.MovePosition(transform.position + (transform.up * MovingSpeed));
                if (Timer >= Limit)
                {
                    GoingLeft = true;
                    Timer = 0;
                    EnemyBody.velocity = Vector3.zero;
                }
            }
            else if (GoingLeft)
            {
                transform.Rotate(0f, 0f, -RotatingSpeed, Space.World);
                EnemyBody.MovePosition(transform.position + (transform.up * MovingSpeed));
                if (Timer >= Limit)
                {
                    GoingLeft = false;
                    Timer = 0;
                    EnemyBody.velocity = Vector3.zero;
                }
            }
        }
        else {
            // Timer keeps its value while stopped, so the arc picks up where it paused.
            EnemyBody.velocity = Vector3.zero;
        }
    }
}

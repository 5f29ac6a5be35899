/*
 * Moves an enemy vertically at MovingSpeed while a Light trigger overlaps it and the game runs:
 * down if Down is set, otherwise up. Only the y velocity is replaced, so any x velocity stays.
 */
using UnityEngine;

public class DownUpEnemy : MonoBehaviour
{
    public float MovingSpeed;
    public float UpDownDistance;
    private Player player;
    private Rigidbody2D EnemyBody;
    private Vector3 startingPosition;
    public bool Down;
    private bool Activated;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        EnemyBody = GetComponent<Rigidbody2D>();
        startingPosition = transform.position;
        Activated = false;
    }

    void FixedUpdate()
    {
        if (Down && player.GameRunning && Activated)
        {
            var velocity = EnemyBody.velocity;
            velocity.y = -MovingSpeed;
            EnemyBody.velocity = velocity;
        }
        else if (!Down && player.GameRunning && Activated)
        {
            var velocity = EnemyBody.velocity;
            velocity.y = MovingSpeed;
            EnemyBody.velocity = velocity;
        }

        else if (!player.GameRunning || !Activated)
        {
            // This branch is reached only when GameRunning or Activated is false, and it zeroes
            // both axes.
            EnemyBody.velocity = Vector3.zero;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Light")
        {
            Activated = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Light")
        {
            Activated = false;
        }
    }
}

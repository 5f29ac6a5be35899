/*
 * Patrols an enemy horizontally. Each frame while the game runs, it sets the x velocity to
 * MovingSpeed in the current direction and mirrors the object through localScale. A collision with
 * a wall or Obstacle flips the direction. A Teleport trigger returns it to its position at Start.
 */
using UnityEngine;

public class LeftRightEnemy : MonoBehaviour
{
    public bool GoingLeft;
    public float MovingSpeed;
    private Player player;
    private Rigidbody2D EnemyBody;
    private Vector3 startingPosition;
    public float LeftDistance;
    public float RightDistance;

    void Start()
    {
        startingPosition = transform.position;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        EnemyBody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (player.GameRunning)
        {
            if (GoingLeft)
            {
            var velocity = EnemyBody.velocity;
            velocity.x = -MovingSpeed;
            EnemyBody.velocity = velocity;
                // An x scale of -1 mirrors the object to face left. It also resets any other scale
                // set in the scene to 1.
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (!GoingLeft)
            {
            var velocity = EnemyBody.velocity;
            velocity.x = MovingSpeed;
            EnemyBody.velocity = velocity;
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else if (!player.GameRunning)
        {
            EnemyBody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Both branches test the same tags, so each such hit just toggles GoingLeft. Hits on other
    /// tags leave the direction unchanged.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (GoingLeft)
        {
            if(coll.gameObject.tag == "LeftWall" || coll.gameObject.tag == "RightWall" || coll.gameObject.tag == "Obstacle")
            {
                GoingLeft = false;
            }
        }
        else if (!GoingLeft)
        {
            if (coll.gameObject.tag == "LeftWall" || coll.gameObject.tag == "RightWall" || coll.gameObject.tag == "Obstacle")
            {
                GoingLeft = true;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Teleport")
        {
            // Only the transform moves; the body keeps its velocity and direction.
            this.transform.position = startingPosition;
        }
    }
}

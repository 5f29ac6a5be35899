/*
 * Steers an enemy while a Light trigger overlaps it and the game runs, then steers it toward the
 * world origin once its time runs out. Light triggers turn Activated on and off, and hitting an
 * Obstacle turns it off.
 */
using UnityEngine;

public class ChaserEnemy : MonoBehaviour
{
    public float MovingSpeed;
    public float RotatingSpeed;
    public float Distance;
    /// <summary>
    /// CurrentDistance counts seconds of active chasing, not distance. Once it reaches Distance,
    /// the origin branch runs every step and overrides the zeroing above, whatever Activated or
    /// GameRunning say.
    /// </summary>
    public float CurrentDistance;
    private GameObject Target;
    private Player player;
    private bool Activated;
    private Rigidbody2D EnemyBody;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        Target = player.gameObject;
        EnemyBody = GetComponent<Rigidbody2D>();
        Activated = false;

    }

    void FixedUpdate()
    {
        if (player.GameRunning && Activated && CurrentDistance < Distance)
        {
            // The cross product's z, taken between the target-to-enemy direction and the facing
            // (transform.right), gives a signed turn amount. The body always moves along its
            // facing.
            Vector2 vectorToTarget = transform.position - Target.transform.position;
            vectorToTarget.Normalize();
            float rotateAmount = Vector3.Cross(vectorToTarget, transform.right).z;
            EnemyBody.angularVelocity = RotatingSpeed * rotateAmount;
            EnemyBody.velocity = transform.right * MovingSpeed;
            CurrentDistance += Time.deltaTime;
        }
        if (!player.GameRunning || !Activated)
        {
            EnemyBody.velocity = Vector3.zero;
        }
        if (CurrentDistance >= Distance)
        {
            Vector2 vectorToTarget = transform.position - new Vector3(0, 0);
            vectorToTarget.Normalize();
            float rotateAmount = Vector3.Cross(vectorToTarget, transform.right).z;
            EnemyBody.angularVelocity = RotatingSpeed * rotateAmount;
            EnemyBody.velocity = transform.right * MovingSpeed;

        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Obstacle")
        {
            Activated = false;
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

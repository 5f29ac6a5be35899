/*
 * Destroys any object tagged Enemy, Obstacle, Money or ObstacleOpen that reaches it. Trigger
 * colliders and solid collisions are handled the same way.
 */
using UnityEngine;

public class Collector : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Enemy" || target.tag == "Obstacle" || target.tag == "Money" || target.tag == "ObstacleOpen") 
        {
            Destroy(target.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Money" || col.gameObject.tag == "ObstacleOpen")
        {
            Destroy(col.gameObject);
        }
    }
}

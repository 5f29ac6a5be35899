using UnityEngine;

public class RotateEnemy : MonoBehaviour
{
	public bool GoingLeft;
	public float MovingSpeed, RotatingSpeed;
	Player player;

	Rigidbody2D EnemyBody;

	void Start ()
	{
	
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		EnemyBody = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate(){

		if (player.GameRunning) {

			if (!GoingLeft) {
				

				// Turning RotatingSpeed degrees a second and then moving along transform.up makes the
				// body trace a circle. The sign of the rotation decides which way it circles.
				transform.Rotate (0, 0, -Time.deltaTime * RotatingSpeed);
				EnemyBody.MovePosition (transform.position + transform.up * MovingSpeed * Time.deltaTime);

			} else {
			
				transform.Rotate (0, 0, Time.deltaTime * RotatingSpeed);
				EnemyBody.MovePosition (transform.position + transform.up * MovingSpeed * Time.deltaTime);
			}

		} else {
			// This holds the enemy still while the game is not running.
			EnemyBody.velocity = Vector3.zero;
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
	}
}

/*
 * Moves an enemy in a two-axis patrol. While GameRunning is true it eases vertical speed towards
 * plus or minus MovingSpeed/2, turning after UpDownDistance from the start. It sets horizontal
 * speed to MovingSpeed, turning after LeftDistance or RightDistance and flipping localScale.x to
 * face that way. When the game stops its velocity is zeroed, and collisions with walls or
 * obstacles reverse a direction before the distance limit is reached.
 */
using UnityEngine;

public class ZigZagEnemy : MonoBehaviour
{
	public bool GoingLeft;
	public float MovingSpeed;
	public bool Down;
	Player player;

	Rigidbody2D EnemyBody;
	Vector3 startingPosition;
	public float LeftDistance, RightDistance, UpDownDistance;
	

	void Start ()
	{
	
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		EnemyBody = GetComponent<Rigidbody2D> ();
		// Turn points are measured from this position, which is taken once at Start.
		startingPosition = transform.position;
	}

	void FixedUpdate(){

		//enemy going down-up
		if (Down && player.GameRunning) {

			Vector2 velocity = EnemyBody.velocity;
			float yVelocity = velocity.y;

			// Each fixed step closes 20 percent of the gap: from 0 towards -3 (MovingSpeed 6) the
			// speed becomes -0.6, then -1.08.
			yVelocity = Mathf.Lerp (yVelocity, -MovingSpeed/2, .2f);
			velocity.y = yVelocity;
			EnemyBody.velocity = velocity;

			float yPosition = transform.position.y;
			
			if (yPosition <= startingPosition.y - UpDownDistance) {

				Down = false;
			}

		} else if (!Down && player.GameRunning) {

			Vector2 velocity = EnemyBody.velocity;
			float yVelocity = velocity.y;

			yVelocity = Mathf.Lerp (yVelocity, +MovingSpeed / 2, .2f);
			velocity.y = yVelocity;
			EnemyBody.velocity = velocity;

			float yPosition = transform.position.y;
			
			if(yPosition >= startingPosition.y + UpDownDistance){
				
				Down = true;
			}

		}

		//enemy goin left-right
		if (GoingLeft && player.GameRunning) {


			Vector2 velocity = EnemyBody.velocity;
			velocity.x = -MovingSpeed;
			EnemyBody.velocity = velocity;

			float xPosition = transform.position.x;
			transform.localScale = new Vector3(-1, 1, 1);

			if (xPosition <= startingPosition.x - LeftDistance) {
				
				GoingLeft = false;
			}

		} else if(!GoingLeft && player.GameRunning){

			Vector2 velocity = EnemyBody.velocity;
			velocity.x = MovingSpeed;
			EnemyBody.velocity = velocity;

			float xPosition = transform.position.x;
			transform.localScale = new Vector3(1, 1, 1);

			if (xPosition >= startingPosition.x + RightDistance) {
				
				GoingLeft = true;
			}

		} else if(!player.GameRunning){
			// Both axes stop together here, since the vertical branches also require GameRunning.
			EnemyBody.velocity = Vector3.zero;
		}

	}

	void OnCollisionEnter2D(Collision2D coll){

		if(coll.gameObject.tag == "LeftWall"){
			
			GoingLeft = false;
			
		} 
		if (coll.gameObject.tag == "RightWall"){
			
			GoingLeft = true;
			
		}
		if (coll.gameObject.tag == "Obstacle" && Down == true) {

			Down = false;

		} else if (coll.gameObject.tag == "Obstacle" && Down == false) {

			Down = true;

		}
	}

}

/*
 * Moves the camera vertically every physics step. It follows the player downward with smoothing
 * and shakes around its starting x while ShakeTimer runs. When ResetCameraB is set, it glides back
 * up toward y 3 and then calls Player.ResetStats. Following happens only while CameraIsMoving is
 * set, MainMenuController.MC is not paused and the player reports GameRunning.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float amount = 1.0F;

    private float speed = 0.0F;
    private float acceleration = 0.0F;

    private Vector3 CameraPosition;
    
    public bool CameraIsMoving;
    public bool ResetCameraB;

    /// <summary>
    /// SmoothDamp uses this as its running rate, and only its y is used.
    /// </summary>
    Vector3 velocity = Vector3.zero;

    public Player Player;

    public float ShakeTimer = 0;
    public float ShakeAmount = 0;

    private float PosY;

    private Rigidbody2D thisbody;

    public bool Shark;

    void Start()
    {
        CameraIsMoving = true;
        ResetCameraB = false;
        PosY = transform.position.y;
        CameraPosition = transform.position;
        thisbody = this.gameObject.GetComponent<Rigidbody2D>();
        Shark = false;
    }

    void FixedUpdate()
    {
        if (ShakeTimer > 0)
        {
            Vector2 ShakePos = Random.insideUnitCircle * ShakeAmount; 

            transform.position = new Vector3(CameraPosition.x + ShakePos.x, 
                                             transform.position.y + ShakePos.y/4, transform.position.z);
            // Sideways the shake is taken about the starting x, to which the last step returns.
            ShakeTimer -= Time.deltaTime;
            if (ShakeTimer <= 0) transform.position = new Vector3(CameraPosition.x, transform.position.y, transform.position.z);
        }

        if (CameraIsMoving && !MainMenuController.MC.GamePaused && Player.GameRunning)
        {
            MoveCamera();
        } 

        if (ResetCameraB)
        {
            ResetCamera();
        }
        // After each step the body's velocity replaces the rate that SmoothDamp wrote back, so the
        // next SmoothDamp starts from it.
        velocity = thisbody.velocity;
    }

    public void SetTimer(float time)
    {
        ShakeTimer = time;
        // One step's delta is taken off at once. For example, SetTimer(0.5f) with 0.02 s steps
        // leaves 0.48.
        ShakeTimer -= Time.deltaTime;
    }

    public void MoveCamera() {
        if (!Shark)
        {
           // Normal mode keeps the player 4 units above the camera's centre with 0.1 s smoothing;
           // Shark mode uses 1 unit and 0.2 s.
           PosY = Mathf.SmoothDamp(transform.position.y, Player.transform.position.y - 4f, ref velocity.y, 0.1f);
        }
        else if (Shark)
        {
            PosY = Mathf.SmoothDamp(transform.position.y, Player.transform.position.y - 1f, ref velocity.y, 0.2f);
        }
        
        transform.position = new Vector3(transform.position.x, PosY, transform.position.z);
    }

    public void ResetCamera()
    {
        PosY = Mathf.SmoothDamp(transform.position.y, 3 , ref velocity.y, 0.12f);
        transform.position = new Vector3(transform.position.x, PosY, transform.position.z);
        // SmoothDamp slows as it nears 3, so the reset ends once y passes 2.58. Clearing the flag
        // makes ResetStats run once per reset.
        if (transform.position.y > 2.58)
        {
            ResetCameraB = false;
            Player.ResetStats();
        }
    }
}

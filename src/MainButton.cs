/*
 * Turns device input into player steering and drives an on-screen joystick knob. Each frame it
 * eases the player back upright while depth, the negated y, is under 3. Below that depth it either
 * reads tilt, when the saved control mode is "Tilt", or rotates the player toward the first touch.
 * The knob offset X, Y persists across frames and is eased toward the touch or back to centre.
 * Trigger contacts with Shark-tagged colliders set the camera script's Shark flag and play a
 * sound.
 */
using UnityEngine;

public class MainButton : MonoBehaviour
{

    public Player playerscript;
    public Transform Player;
    public CameraMovement CameraScript;
    public Vector3 PlayerRotation;
    public GameObject button;
    public RectTransform follow;
    /// <summary>
    /// The knob's current anchored offset in UI units, kept within ±50 on each axis.
    /// </summary>
    float X;
    float Y;
    private Vector2 touchOrigin = -Vector2.one;
    private Vector2 mouseOrigin = -Vector2.one;
    void Start()
    {
        // Requires an object tagged Player that carries a Player component.
        playerscript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

    }

    void FixedUpdate()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Shark")
        {
            CameraScript.Shark = true;
            SoundManager.instance.SharkSound();
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Shark")
        {
            CameraScript.Shark = false;
        }
    }

    void MoveToPoint()
    {

    }

    void Update()
    {
        PlayerRotation = playerscript.Rotation;
        // At y = -2 the depth is 2, so the player turns toward zero rotation. The lerp factor
        // scales with CurrentSpeed / StartingSpeed, so at half speed it turns half as fast.
        if((-playerscript.transform.position.y) < 3)
        {
            playerscript.playerTransform.rotation = Quaternion.Lerp(playerscript.playerTransform.rotation, Quaternion.Euler(0, 0, 0), 2.5f * Time.deltaTime * (playerscript.CurrentSpeed / playerscript.StartingSpeed));
        }
        if (GameManager.GM.Controls == "Tilt") {
            // Accelerometer x within ±0.12 stops the player. A reading of exactly ±0.12 matches no
            // branch, so the last command stays in force.
            if ((-playerscript.transform.position.y) > 3)
            {
                Vector3 inputAcceleration = Input.acceleration;
                if (inputAcceleration.x > 0.12)
                {
                    playerscript.MoveRight();

                }
                else if (inputAcceleration.x < -0.12)
                {
                    playerscript.MoveLeft();
                }
                else if (inputAcceleration.x > -0.12 && inputAcceleration.x < 0.12)
                {
                    playerscript.Stop();
                }
            }
        }
        // Only the first touch steers; any other fingers are ignored.
        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.touches[0];
            if (myTouch.phase == TouchPhase.Began)
            {
                touchOrigin = myTouch.position;
            }
            if (myTouch.phase == TouchPhase.Moved)
            {
                if ((-playerscript.transform.position.y) > 3)
                {
                    // This is the direction from the joystick button to the touch in world space.
                    // Atan2 gives its angle, and 90 degrees is added before easing. A touch
                    // straight to the right gives 0°, so the target is 90° about z.
                    Vector3 screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(myTouch.position) - button.transform.position;
                    screenToWorldPointPosition.Normalize();

                    /* Atan2 returns the angle in radians, so converting it to degrees */
                    float Zangle = Mathf.Atan2(screenToWorldPointPosition.y, screenToWorldPointPosition.x) * Mathf.Rad2Deg;

                    playerscript.playerTransform.rotation = Quaternion.Lerp(playerscript.playerTransform.rotation, Quaternion.Euler(0, 0, Zangle + 90), 6 * Time.deltaTime * (playerscript.CurrentSpeed / playerscript.StartingSpeed));
                    // The knob follows the touch's offset from the horizontal screen centre and
                    // from a ninth of the screen height, moving 30% of the way each frame, then
                    // clamped. A touch 200 pixels right of centre, starting from X = 0, gives 60,
                    // which clamps to 50.
                    X = Mathf.Lerp(X, (myTouch.position.x - Screen.width / 2), 0.3f);
                    Y = Mathf.Lerp(Y, (myTouch.position.y - Screen.height / 9), 0.3f);
                    Y = Mathf.Clamp(Y, -50, 50);
                    X = Mathf.Clamp(X, -50, 50);
                    follow.anchoredPosition3D = new Vector3(X, Y, 0);
                }
            }
            // This repeats the Moved handling, so a finger held still keeps turning the player
            // toward it.
            if (myTouch.phase == TouchPhase.Stationary)
            {
                if ((-playerscript.transform.position.y) > 3)
                {
                    Vector3 screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(myTouch.position) - button.transform.position;
                    screenToWorldPointPosition.Normalize();

                    /* Atan2 returns the angle in radians, so converting it to degrees */
                    float Zangle = Mathf.Atan2(screenToWorldPointPosition.y, screenToWorldPointPosition.x) * Mathf.Rad2Deg;
                    playerscript.playerTransform.rotation = Quaternion.Lerp(playerscript.playerTransform.rotation, Quaternion.Euler(0, 0, Zangle + 90), 6 * Time.deltaTime * (playerscript.CurrentSpeed / playerscript.StartingSpeed));
                    X = Mathf.Lerp(X, (myTouch.position.x - Screen.width / 2), 0.3f);
                    Y = Mathf.Lerp(Y, (myTouch.position.y - Screen.height / 9), 0.3f);
                    Y = Mathf.Clamp(Y, -50, 50);
                    X = Mathf.Clamp(X, -50, 50);
                    follow.anchoredPosition3D = new Vector3(X, Y, 0);
                }
            }
            // Lifting the finger stops the player. Only one 30% return step of the knob happens
            // here; the no-touch branch finishes it on later frames.
            if (myTouch.phase == TouchPhase.Ended)
            {
                playerscript.Stop();
                X = Mathf.Lerp(X, 0, 0.3f);
                Y = Mathf.Lerp(Y, 0, 0.3f);
                Y = Mathf.Clamp(Y, -50, 50);
                X = Mathf.Clamp(X, -50, 50);
                follow.anchoredPosition3D = new Vector3(X, Y, 0);
            }
        }else
        {
            // With no touch the knob shrinks by 30% per frame: 50, 35, 24.5, and so on toward
            // zero.
            X = Mathf.Lerp(X, 0, 0.3f);
            Y = Mathf.Lerp(Y, 0, 0.3f);
            Y = Mathf.Clamp(Y, -50, 50);
            X = Mathf.Clamp(X, -50, 50);
            follow.anchoredPosition3D = new Vector3(X, Y, 0);
        }

        }
}

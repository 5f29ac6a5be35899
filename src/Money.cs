/*
 * A money pickup that lights its child Light only while it overlaps a trigger tagged Light. When
 * Attract is set, it drifts each frame toward a point just above the player. Awake makes the
 * latest pickup Instance and copies MoneyVal into MoneyInBag.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    [HideInInspector] public static Money Instance;

    [HideInInspector] public int MoneyInBag = 0;

    private Light Spot;
    public int MoneyVal;

    private Player player;

    [HideInInspector] public Vector3 PlayerPosition;

    [HideInInspector] public Vector3 MoneyPosition;

    [HideInInspector] public Vector3 Trajectory;

    private bool Attract;


    private void Awake()
    {
        Instance = this;
        MoneyInBag = MoneyVal;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // GetComponentInChildren also searches this object itself. A pickup with no Light throws
        // on the next line.
        Spot = this.gameObject.GetComponentInChildren<Light>();
        Spot.enabled = false;
    }

    private void Update()
    {
        PlayerPosition = player.transform.position;
        if (Attract)
        {
            Trajectory = PlayerPosition - this.gameObject.transform.position;
            // Each frame covers a tenth of the remaining gap, scaled by timeScale so it stops when
            // time is frozen. For example, a 5-unit gap moves 0.5.
            this.gameObject.transform.Translate((Trajectory.x) * (0.1f * Time.timeScale), 
                                                (Trajectory.y + 0.7f) * (0.1f * Time.timeScale), 0f);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Light")
        {
            Spot.enabled = true;
        }
    }
    /// <summary>
    /// Stay turns the light back on every physics step, so an exit from one Light while another
    /// still overlaps is undone on the next step.
    /// </summary>
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.tag == "Light")
        {
            Spot.enabled = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Light")
        {
            Spot.enabled = false;
        }
    }
}

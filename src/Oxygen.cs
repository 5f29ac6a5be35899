/*
 * Holds an O2Val for an oxygen pickup. On Awake it sets itself as Instance and finds the object
 * tagged Player; its update and trigger handlers are empty.
 */
using UnityEngine;

public class Oxygen : MonoBehaviour
{
    [HideInInspector] public static Oxygen Instance;

    public int O2Val;

    private Player player;

    [HideInInspector] public Vector3 PlayerPosition;

    [HideInInspector] public Vector3 MoneyPosition;

    [HideInInspector] public Vector3 Trajectory;

    private bool Attract;


    private void Awake()
    {
        Instance = this;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {

    }

    private void OnTriggerExit2D(Collider2D coll)
    {

    }
}

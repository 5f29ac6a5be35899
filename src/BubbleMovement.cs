/*
 * Drifts a bubble upward in local space while swaying it sideways between two x limits. Once its
 * lifetime runs out it snaps back to the local origin, so one object loops as an endless stream of
 * bubbles.
 */
using UnityEngine;

public class BubbleMovement : MonoBehaviour {

    public float Timer;
    public float LifeTime;

    private float transY;
    private float transX;
    private bool GoingLeft;
    private bool GoingRight;
	// Use this for initialization
	void Start () {
        Timer = 0;
        transY = transform.localPosition.y;
        transX = transform.localPosition.x;
        GoingRight = true;
	}
	
	// Update is called once per frame
	void Update () {
        // The rise is per frame, not per second, so speed follows frame rate: 0.02 per frame at 60
        // fps is 1.2 units a second.
        transY += 0.02f;

        // Direction flips only after the actual x reaches ±0.04. Stepping 0.01 from 0, x runs 0.01
        // up to 0.04, and then the bubble turns left.
        if(transform.localPosition.x <= -0.04)
        {
            GoingRight = true;
            GoingLeft = false;
        }else if(transform.localPosition.x >= 0.04)
        {
            GoingLeft = true;
            GoingRight = false;
        }

        if (GoingLeft == true)
        {
            transX -= 0.01f;
            GoingRight = false;
        }else if (GoingRight == true)
        {
            transX += 0.01f;
            GoingLeft = false;
        }

        transform.localPosition = new Vector3(transX, transY, -9);

        Timer += Time.deltaTime;

        if(Timer > LifeTime)
        {
            transform.localPosition = new Vector3(0, 0, -9);
            Timer = 0;
            transY = 0;
            transX = 0;
        }
	}
}

/*
 * Each frame moves this object to the head transform's x and y, with z fixed at 0.
 */
using UnityEngine;

public class BubbleHolder : MonoBehaviour {

    public Transform playerHead;

	// Use this for initialization
	void Start () {
		
	}
    private void Update()
    {
        transform.position = new Vector3(playerHead.transform.position.x, playerHead.transform.position.y, 0);
    }
}

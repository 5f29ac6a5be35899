/*
 * Moves this object within its parent to one of three fixed local offsets, chosen each frame from
 * the parent Player's Right and Left flags, with Right checked first.
 */
using UnityEngine;

public class HeadPosition : MonoBehaviour {

    Player playerscript;

	void Start () {
        playerscript = GetComponentInParent<Player>();
    }
	
	void Update () {
		if(playerscript.Right == true)
        {
            transform.localPosition = new Vector3(0.67f, -2.14f, 0);
        }
        else if (playerscript.Left == true)
        {
            transform.localPosition = new Vector3(-1.22f, -1.44f, 0);
        }
        else
        {
            transform.localPosition = new Vector3(-0.376f, -1.762f, 0);
        }
	}
}

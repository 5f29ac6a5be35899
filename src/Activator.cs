/*
 * Switches on the first child of any object tagged Level when it enters this trigger.
 */
using UnityEngine;

public class Activator : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Level") 
        {
            target.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}

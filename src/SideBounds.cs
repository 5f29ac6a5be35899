/*
 * Keeps this object level with the assigned camera each frame, keeping its own x and setting z to
 * 0.
 */
using UnityEngine;

public class SideBounds : MonoBehaviour
{
    public GameObject Camera;

    private float TransformY = 0;
    void Start()
    {
        TransformY = gameObject.transform.position.y;
    }

    void Update()
    {
        TransformY = Camera.transform.position.y;
        transform.position = new Vector3(transform.position.x, TransformY, 0);
    }
}

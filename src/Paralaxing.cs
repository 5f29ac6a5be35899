/*
 * Scrolls background layers horizontally against the camera's movement, each by a factor equal to
 * its negated z, and eases each toward its target by smoothing times frame time.
 */
using UnityEngine;

public class Paralaxing : MonoBehaviour {

    public Transform[] background;
    private float[] parallaxScales;
    public float smoothing = 1f;

    private Transform cam;
    private Vector3 prevCamPos;

    void Awake()
    {
        cam = Camera.main.transform;
    }
	// Use this for initialization
	void Start ()
    {
        prevCamPos = cam.position;

        parallaxScales = new float[background.Length];
        for (int i = 0; i < background.Length; i++)
        {
            // A layer at z = -2 gets scale 2: when the camera moves 1 unit right, its target
            // shifts 2 units left. A layer at z = 0 does not move.
            parallaxScales[i] = background[i].position.z * -1;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        for (int i = 0; i < background.Length; i++)
        {
            float parallax = (prevCamPos.x - cam.position.x) * parallaxScales[i];
            float backgroundTargetPosX = background[i].position.x + parallax;
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, background[i].position.y, background[i].position.z);
            background[i].position = Vector3.Lerp(background[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }

        // Stored after the loop so that the next frame measures only that frame's camera motion.
        prevCamPos = cam.position;
	}
}

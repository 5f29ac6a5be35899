using UnityEngine;

public class LightManager : MonoBehaviour {

	Player playerScript;
	Light thislight;

	float Intensity = 1.37f;

	void Awake(){

		playerScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		thislight = gameObject.GetComponent<Light>();
		Intensity = Mathf.Clamp (Intensity, 0f, 1.37f);
	}


	// Update is called once per frame
	void Update () {

		// Intensity falls linearly with depth. For example, at y = -1000 the intensity is 1.37 -
		// 0.685 = 0.685, and it reaches 0 at y = -2000 and stays there below that.
		float LightIntensity = Intensity + playerScript.transform.position.y / 2000 * Intensity;
		thislight.intensity = Mathf.Clamp (LightIntensity, 0f, 1.37f);
	}
}

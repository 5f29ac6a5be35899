/*
 * Keeps one persistent instance reachable through OS; a later copy destroys itself when its Start
 * runs.
 */
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour {

    GameObject BackgroundParent;

    public static ObstacleSpawner OS;

	void Start () {
        MakeSingleton();
        BackgroundParent = gameObject;
	}

    void MakeSingleton()
    {
        if (OS != null)
        {
            Destroy(gameObject);
        }
        else
        {
            OS = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}

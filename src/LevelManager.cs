/*
 * Holds inspector references to five level objects; its Awake and FixedUpdate bodies are empty.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject Level1;
    public GameObject Level2;
    public GameObject Level3;
    public GameObject Level4;
    public GameObject Level5;

    void Awake()
    {

    }

    void FixedUpdate()
    {

    }
}

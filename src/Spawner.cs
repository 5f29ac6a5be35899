using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject[] Backgrounds;
    public float LastY;

    void Start()
    {
        // Backgrounds is set in the scene, inactive ones included, which a search by tag would
        // not find; it needs at least one, or indexing element 0 throws.
        // LastY tracks the lowest background, which sits at the bottom of the descent.
        LastY = Backgrounds[0].transform.position.y;
        for (int i = 1; i < Backgrounds.Length; i++)
        {
            if (LastY > Backgrounds[i].transform.position.y)
            {
                LastY = Backgrounds[i].transform.position.y;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Background")
        {
            // Exact float equality holds only because LastY was copied from this same position.
            if (target.transform.position.y == LastY)
            {
                Vector3 pos = target.transform.position;
                float height = ((BoxCollider2D)target).size.y;
                // Index 0 is never moved, and each inactive background is stacked one collider
                // height lower, so LastY ends at the new bottom.
                for (int i = 1; i < Backgrounds.Length; i++)
                {
                    if (!Backgrounds[i].activeInHierarchy)
                    {
                        pos.y -= height;
                        LastY = pos.y;
                        Backgrounds[i].transform.position = pos;
                        Backgrounds[i].SetActive(true);
                    }
                }
            }
        }
    }
}

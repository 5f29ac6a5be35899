/*
 * Stretches this sprite once on wake to fill the main orthographic camera's view, scaling x and y
 * independently.
 */
using UnityEngine;
public class ScaleBG : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        float width = spriteRenderer.sprite.bounds.size.x;
        float height = spriteRenderer.sprite.bounds.size.y;

        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        // Width follows the screen aspect: size 5 on 1920x1080 gives 10 tall by about 17.78 wide.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        Vector3 newScale = transform.localScale;
        newScale.x = worldScreenWidth / width;
        newScale.y = worldScreenHeight / height;
        transform.localScale = newScale;
    }

    void Update()
    {
           
    }

}

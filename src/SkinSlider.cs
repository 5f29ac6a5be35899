/*
 * Lets the player cycle the Player's outfit index from 0 to 4 with next and previous buttons or
 * horizontal swipes, calling ChangeSkin after each step. NextOutfit and PrevOutfit wrap around at
 * the ends, while Update hides the Previous button at 0 and the Next button at 4, so only swipes
 * can wrap. Swipes are judged on the first touch, between its start and its end.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SkinSlider : MonoBehaviour
{
    [HideInInspector] public Player playerscript;

    /// <summary>
    /// Holds the start of the current touch; it starts at (-1, -1) until a touch begins.
    /// </summary>
    private Vector2 touchOrigin = -Vector2.one;
    private float mouseOrigin;
    private float mouseFinish;

    public GameObject NextButton;
    public GameObject PreviousButton;

    // Use this for initialization
    void Start()
    {
        // Finds the Player through the object tagged Player; Update relies on this reference being
        // set.
        playerscript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    /// <summary>
    /// Past index 4 the outfit wraps to 0; an index above 4 is left unchanged.
    /// </summary>
    public void NextOutfit()
    {
        if(playerscript.CurrentOutfit < 4)
        {
            playerscript.CurrentOutfit++;
            playerscript.ChangeSkin(playerscript.CurrentOutfit);
        }
        else if(playerscript.CurrentOutfit == 4)
        {
            playerscript.CurrentOutfit = 0;
            playerscript.ChangeSkin(playerscript.CurrentOutfit);
        }
    }

    /// <summary>
    /// Below index 0 the outfit wraps to 4; a negative index is left unchanged.
    /// </summary>
    public void PrevOutfit()
    {
        if(playerscript.CurrentOutfit > 0)
        {
            playerscript.CurrentOutfit--;
            playerscript.ChangeSkin(playerscript.CurrentOutfit);
        }
        else if(playerscript.CurrentOutfit == 0)
        {
            playerscript.CurrentOutfit = 4;
            playerscript.ChangeSkin(playerscript.CurrentOutfit);
        }
    }

    void Update()
    {
        // Rebuilds the button visibility every frame from the current index, so it follows changes
        // made by swipes or other code.
        switch (playerscript.CurrentOutfit)
        {
            case 0:
                PreviousButton.SetActive(false);
                NextButton.SetActive(true);
                break;
            case 1:
                PreviousButton.SetActive(true);
                NextButton.SetActive(true);
                break;
            case 2:
                PreviousButton.SetActive(true);
                NextButton.SetActive(true);
                break;
            case 3:
                PreviousButton.SetActive(true);
                NextButton.SetActive(true);
                break;
            case 4:
                PreviousButton.SetActive(true);
                NextButton.SetActive(false);
                break;
        }


        if (Input.touchCount > 0)
        {
            Touch myTouch = Input.touches[0];

            if (myTouch.phase == TouchPhase.Began)
            {
                touchOrigin = myTouch.position;
            }

            else if (myTouch.phase == TouchPhase.Moved)
            {
            }

            else if (myTouch.phase == TouchPhase.Ended)
            {
                Vector2 touchEnd = myTouch.position;

                float x = touchEnd.x - touchOrigin.x;
                float y = touchEnd.y - touchOrigin.y;

                // A move counts as a swipe only beyond 5 percent of the screen height on its main
                // axis; at a height of 1920 that is 96 pixels. Taps and vertical swipes do
                // nothing.
                if (Mathf.Abs(y) <= 0.05f * Screen.height && Mathf.Abs(x) <= 0.05f * Screen.height)
                {
                }
                else if (Mathf.Abs(y) > Mathf.Abs(x) && Mathf.Abs(y) > 0.05f * Screen.height)
                {
                    //Vertical                 
                    if (y >= 0.05f * Screen.height)
                    {
                        //Swipe Up
                    }
                    else if (y <= -0.05f * Screen.height)
                    {
                    }
                }

                else if (Mathf.Abs(x) > Mathf.Abs(y) && Mathf.Abs(x) > 0.05f * Screen.height)
                {
                    //Swipe
                    if (x > 0.05f * Screen.height)
                    {
                        //Right
                        NextOutfit();
                    }
                    else if (x < -0.05f * Screen.height)
                    {
                        //Left;
                        PrevOutfit();
                    }
                }
            }
        }
    }
}

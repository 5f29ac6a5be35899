using UnityEngine;
using UnityEngine.UI;

public class BestDistance : MonoBehaviour
{

    public int FontSize;


    Text BestDistanceText;



    void Awake()
    {
        
    }
    void Start()
    {

    }
 
    public void SetScore()
    {
        // The Text is looked up here, so SetFont fails if it runs before SetScore.
        BestDistanceText = gameObject.GetComponent<Text>();

        BestDistanceText.text = GameManager.GM.BestDistance + " m";
    }

    void SetFont()
    {
       
        // Both products are multiplied out before the integer division, so this is FontSize on
        // every screen.
        BestDistanceText.fontSize = Screen.width * Screen.height / (Screen.height * Screen.width) * FontSize;
    }
}

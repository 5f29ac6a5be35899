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
       
        // Integer division makes both ratios 0 unless width equals height, so the size usually
        // comes out 0 and at most FontSize.
        BestDistanceText.fontSize = Screen.width / Screen.height * (Screen.height / Screen.width) * FontSize;
    }
}

/*
 * Shows the live distance and the saved best distance. Awake writes the best value. Each frame,
 * while the player counts distance and the game runs, the count is shown; once the game stops, the
 * final count and the best value are rewritten every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceText : MonoBehaviour
{
    public int FontSize;

    public Text DistanceCountText;
    public Text BestDistanceText;

    int DistanceCountInt;
    int FinalDistance;

    public Transform Player;

    public Player playerscript;

    void Awake()
    {
        SetBestDistance();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (playerscript.countDistance && playerscript.GameRunning)
        {
            UpdateScore();
        }
        else if (!playerscript.GameRunning)
        {
            SaveScore();
            SetBestDistance();
        }
    }


    void UpdateScore()
    {
        DistanceCountText.text = " " + playerscript.DistanceCount;

            DistanceCountInt = playerscript.DistanceCount;

            // The second write replaces the first, so the label ends as the bare number, e.g.
            // "42".
            DistanceCountText.text = DistanceCountInt + "";
        
    }

    void SaveScore()
    {
       
        FinalDistance = playerscript.DistanceCount;
        DistanceCountText.text = FinalDistance + "";

    }

    void SetBestDistance()
    {
        BestDistanceText.text = GameManager.GM.BestDistance + "";
    }
}

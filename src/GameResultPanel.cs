using UnityEngine.UI;
using UnityEngine;

public class GameResultPanel : MonoBehaviour
{

	public Text GameResult;
	public Sprite[] ResultSprite;
	public Image ResultImg;
	public Player playerscript;
	
	void Start ()
	{

		
	}

	
	void Update ()
	{
		// This runs every frame for as long as the game is stopped.
		if (!playerscript.GameRunning) {
			GameOver ();
		}
	}

	void GameOver()
	{
		// A new record is a win, as Player.GameOver judges it; any other end of a run is a loss.
		if (playerscript.RecordText.activeSelf) {
			GameResult.text = "You Won!";
			ResultImg.sprite = ResultSprite [0];
		} else {
			GameResult.text = "You Lost!";
			ResultImg.sprite = ResultSprite [1];
		}

	}
}

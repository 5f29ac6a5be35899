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
		GameResult.text = "You Won!";
		ResultImg.sprite = ResultSprite [0];

	}
}

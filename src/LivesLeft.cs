/*
 * Shows the player's lives, AdditionalChance plus one, in its Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesLeft : MonoBehaviour
{
	Text text;
	public Player playerscript;
	

	void Start ()
	{
		text = this.gameObject.GetComponent<Text> ();
		SetValue ();
	}

	void Update ()
	{

		SetValue ();
	}

	void SetValue(){
		// For example, an AdditionalChance of 2 gives "3 LIVES LEFT".
		int lives = playerscript.AdditionalChance + 1;
		if (lives > 1) {
			
			text.text = lives + " LIVES LEFT";
		} else if (lives==1){
			text.text = lives + " LIFE LEFT";
		}
	}


}

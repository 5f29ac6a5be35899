/*
 * Holds the scene's pause and navigation handlers, reached through GMC or UI buttons. Pausing sets
 * Time.timeScale to 0 and shows PausePanel, and resuming or quitting sets it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameplayController : MonoBehaviour {

	public static GameplayController GMC;

	[SerializeField]
	private UnityEngine.UI.Text gameOverScore;

	[SerializeField]
	private GameObject PausePanel;

	public bool GamePaused;

	void Awake(){
		MakeInstance();
	}

	// Use this for initialization
	void Start () {
		// Time.timeScale carries over between scenes, so a scene loaded while paused would start
		// frozen without this reset.
		Time.timeScale = 1f;
		GamePaused = false;
	}

	void MakeInstance(){

		if (GMC == null) {
			GMC = this;
		}
	}

	public void ReadyToStart(){

		Time.timeScale = 1f;
	}

	public void PauseTheGame(){

		GamePaused = true;
		Time.timeScale = 0f;
		PausePanel.SetActive (true);
	}

	public void ResumeTheGame(){
		
		GamePaused = false;
		Time.timeScale = 1f;
		PausePanel.SetActive (false);
	}

	public void QuitTheGame(){
		GamePaused = false;
		Time.timeScale = 1f;
		SceneManager.LoadScene ("Map");
	}

	public void Upgrades(){
		SceneManager.LoadScene ("Upgrades");

	}

	public void Restart(){

		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

}

using UnityEngine;

public class UiManagerGameOver : MonoBehaviour {
	private string levelName;
	// Use this for initialization
	void Start () {
		// Set by the track's uiManager, so Restart reloads whichever track was played.
		levelName = PlayerPrefs.GetString ("PlayerLevel");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Restart() {
		Application.LoadLevel (levelName);
		// timeScale persists across scene loads, so it is reset here.
		Time.timeScale = 1;
	}
	
	public void Menu() {
		Application.LoadLevel ("Menu Scene");
	}
	
	public void Quit() {
		Application.Quit ();
	}
}

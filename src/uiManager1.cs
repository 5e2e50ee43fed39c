/*
 * Runs one play session's score, fuel, high score, pause, mute and scene changes. Start resets the
 * state, loads the high score saved under "High Score1", and records the current scene under
 * PlayerLevel so the game over screen can restart it. Three repeating timers add 1 to score and
 * take 1 from both fuel and the slider while the game is not over. Pickups can add 10 to fuel and
 * to the slider through fuelupdated and ValueUpdated. Update redraws the texts and triggers game
 * over when fuel or the slider reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiManager1 : MonoBehaviour {
	public Button [] buttons;
	public Text scoretext;
	public Text fueltext;
	public Text highestscore;
	private float fuel;
	private int score;
	private int highscore;
	private bool gameOver;
	public GameObject car;
	public GameObject carspawner;
	public GameObject fuelspawner;
	
	//Slider object
	public Slider slider;
	public AudioSource AS;
	public GameObject Ps;
	private bool soundPlaying;
	
	
	
	// Use this for initialization
	void Start ()
	{
		gameOver = false;
		score = 0;
		// Fuel and the slider both start at 200 and lose 1 every 0.5 seconds from t = 1. Without
		// pickups, the 200th tick at 1 + 0.5 × 199 = 100.5 seconds brings them to zero.
		fuel = 200.0f;
		
		slider.minValue = 0f;
		slider.maxValue = 200f;
		
		// 1 is the start of increment 
		InvokeRepeating ("scoreUpdate", 1, 0.5f);
		InvokeRepeating ("fuelUpdate", 1,  0.5f);
		InvokeRepeating ("ValueUpdate", 1, 0.5f);
		Time.timeScale = 1;
		AS.Play ();
		highscore= PlayerPrefs.GetInt("High Score1");
		PlayerPrefs.SetString ("PlayerLevel", Application.loadedLevelName);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		scoretext.text = "Score : " + score;
		
		
		// empty the Text but leaves the Sign
		fueltext.text = "Fuel : ";
		
		
		
		highestscore.text = "High Score : "+ highscore;
		
		
		// Once the live score passes the stored high score, highscore follows it, so the >= check
		// in the game over branch below still holds.
		if (score >= highscore)
			highscore = score;
		// if fuel is empty then do the below stuff
		if (fuel == 0.0f) {
			gameOverActivated ();
			foreach (Button btn in buttons) {
				btn.gameObject.SetActive (true);
			}
		}
		//If Point of fuel reaches 0 Game Over
		if(slider.value == 0.0f)
		{
			gameOverActivated();
			foreach(Button btn in buttons)
			{
				btn.gameObject.SetActive(true);
			}
		}
		
		// The record is written to PlayerPrefs only once the game is over and the score at least
		// ties the high score.
		if (gameOver && score  >= highscore) 
		{
			highscore = score;
			PlayerPrefs.SetInt ("High Score1", highscore);
			highestscore.text = "High Score : "+score;
		}
		
	}
	
	void scoreUpdate()
	{
		if (!gameOver) {
			score ++;		
		}
	}
	
	void fuelUpdate()
	{
		if (!gameOver) {
			fuel --;		
		}
	}
	
	void ValueUpdate()
	{
		
		
		// -1 is used to deduct val by 1 every 0.5 seconds (routine) as second parameter is 0.5f
		if (!gameOver) {
			// The Slider clamps its value to between 0 and 200, so the meter cannot go negative or
			// pass 200 after a pickup, while fuel itself can.
			slider.value -= 1.0f;		
		}
		
	}
	
	//--- More Fuel
	public void fuelupdated()
	{
		fuel += 10;
	}
	
	//Updated Fuel in Centeral Meter
	public void ValueUpdated()
	{
		slider.value += 10f;
	}
	
	/// <summary>
	/// Stops the music and loads the game over scene, so this session's objects are replaced.
	/// </summary>
	public void gameOverActivated()
	{
		gameOver = true;
		AS.Stop ();
		Application.LoadLevel ("GameOverScene");
	}
	
	public void play()
	{
		
		// A score that ties or beats the high score is saved first. Time is then reset to 1 so
		// that a paused game does not stay frozen in the new level.
		if (score >= highscore) {
			highscore = score;
			PlayerPrefs.SetInt ("High Score1", highscore);
			highestscore.text = "High Score : "+score;
		}
		
		
		Application.LoadLevel ("Level2");
		Time.timeScale = 1;
	}
	
	public void pause(){
		// The toggle is chosen by timeScale: 1 pauses and 0 resumes, and any other value does
		// nothing. Ps and the audio change inside the button loop, so with an empty buttons array
		// they stay as they are.
		if (Time.timeScale == 1.0f) {
			Time.timeScale = 0;
			foreach (Button btn in buttons) {
				btn.gameObject.SetActive (true);
				Ps.SetActive(true);
				AS.Pause();
			}
		} else if (Time.timeScale == 0) {
			Time.timeScale = 1;
			foreach (Button btn in buttons) {
				btn.gameObject.SetActive (false);
				Ps.SetActive(false);
				AS.UnPause ();
			}
		}
	}
	
	public void Menu() {
		if (score >= highscore) {
			highscore = score;
			PlayerPrefs.SetInt ("High Score1", highscore);
			highestscore.text = "High Score : "+score;
		}
		Application.LoadLevel ("Menu Scene");
	}
	
	public void Exit() {
		if (score >= highscore) {
			highscore = score;
			PlayerPrefs.SetInt ("High Score1", highscore);
			highestscore.text = "High Score : "+score;
		}
		Application.Quit ();
	}
	
	public void Sound() {
		// Mute toggles only while the source is playing. When it is stopped or paused, isPlaying
		// is false and nothing changes.
		soundPlaying = AS.isPlaying;
		Debug.Log (soundPlaying);
		if(soundPlaying == true && AS.mute == false)
		{
			AS.mute = true;
		}
		else if(soundPlaying == true && AS.mute == true)
		{
			AS.mute = false;
		}
	}
}

/*
 * Runs one play session: on start it clears the static game-over and pause flags, sets the
 * GameTimer's duration from saved preferences and starts it, and wires a restart dialog whose Yes
 * reloads the current scene and whose No loads scene 2. A game over pauses the timer and shows
 * that dialog, which OnGUI must draw each frame.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {

	public static bool isGameOver;
	public static bool isGamePaused;
	private GameTimer timer;
	private ConfirmationRestartDialog restartDialog;

	void Start () {
		isGameOver = false;
		isGamePaused = false;
		timer = GetComponent<GameTimer>();
		// Mode 1 gives 140 whatever MaxEarning holds; otherwise MaxEarning 2 gives 1000, and
		// anything else gives 600.
		if (PlayerPrefs.GetInt("Mode")==1)
			timer.SetTimeDuration(140);
		else if (PlayerPrefs.GetInt("MaxEarning")==2)
			timer.SetTimeDuration(1000);
		else
			timer.SetTimeDuration(600);
		timer.StartTime();
		restartDialog = new ConfirmationRestartDialog();
		restartDialog.Restart_Button_Yes_OnClick += Restart_Button_Yes_OnClick;
		restartDialog.Restart_Button_No_OnClick += Restart_Button_No_OnClick;
	}

	public void SetGameOverWithCrash(int state)
	{
		Debug.Log("Game over: " + state);
		isGameOver = true;
		timer.Pause();
		restartDialog.Show();
	}

	// Mode 1 gives each passenger its own time
	public void RestartPassengerTime()
	{
		timer.StartTime();
	}

	// traffic waits while a passenger gets in or out
	public void StopGameObjects(bool stop)
	{
		foreach (Movement car in FindObjectsOfType(typeof(Movement)))
			car.enabled = !stop;
	}

	void OnGUI()
	{
		restartDialog.OnGUI();
	}

	void Restart_Button_Yes_OnClick()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	void Restart_Button_No_OnClick()
	{
		Application.LoadLevel(2);
	}
}

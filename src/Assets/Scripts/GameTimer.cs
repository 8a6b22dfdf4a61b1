/*
 * Measures play time as Time.timeSinceLevelLoad minus a start mark and the summed pauses, and
 * shows whole seconds against a target chosen from the Mode and MaxEarning preferences. Callers
 * set the period with SetTimeDuration and begin with StartTime. Pause and Resume bracket paused
 * spans, and Increment or Decrement move the start mark. Each OnGUI pass calls IsTimeUp; once it
 * fires while the game is not over, the GamePlay-tagged object is sent SetGameOverWithCrash with
 * the time-over state.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	/// <summary>
	/// Written in OnGUI before IsTimeUp recomputes seconds, so it lags by one computation.
	/// </summary>
	public static int UniversalTime;
	double start;
	double startTime;
	double seconds;
	bool isStarted;
	double start_paused_seconds;
	double paused_seconds;
	public bool isPaused;
	float timeDelay;
	float offsetx;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	private Rect timebar_rect;
	public bool isComplete=true;
	public GUISkin TimerShow;
	
	void Awake(){
		texture_gameplay_timebar_clock = (Texture2D) Resources.Load ("GamePlay/timebar_clock",typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D) Resources.Load ("GamePlay/timebar",typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D) Resources.Load ("GamePlay/timebar_back",typeof(Texture2D));
		TimerShow = (GUISkin) Resources.Load ("GUISkins/Game Play/TimerSkin",typeof(GUISkin));
		timebar_rect = new Rect(Utils.getX(522),Utils.getY(22),Utils.getX(texture_gameplay_timebar.width),Utils.getX(texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width); 
	     start = Time.timeSinceLevelLoad;
	}

	void OnGUI()
	{
		GUI.depth = 2;
		GUI.skin = TimerShow;
		TimerShow.label.fontSize = (int)Utils.getX(21);
		
		UniversalTime = (int)seconds; 
		
		// isComplete goes false when time runs out, which hides the labels; MaxEarning 1 with a
		// Mode other than 1 draws no label at all.
		if (isComplete){
		if (PlayerPrefs.GetInt("Mode")==1){
		GUI.Label(new Rect(Utils.getX(690),Utils.getY(170),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/140");
		    GUI.Label(new Rect(Utils.getX(610),Utils.getY(170),Utils.getX(100),Utils.getY(60))," Time");
		}
		else
		{
			if (PlayerPrefs.GetInt("MaxEarning")==2)
			{
			GUI.Label(new Rect(Utils.getX(690),Utils.getY(170),Utils.getX(110),Utils.getY(60)),""+(int)seconds+"/1000");
			GUI.Label(new Rect(Utils.getX(610),Utils.getY(170),Utils.getX(100),Utils.getY(60))," Time");
			}
			
			if (PlayerPrefs.GetInt("MaxEarning")==0)
			{
				GUI.Label(new Rect(Utils.getX(690),Utils.getY(170),Utils.getX(100),Utils.getY(60)),""+(int)seconds+"/600");
			    GUI.Label(new Rect(Utils.getX(610),Utils.getY(170),Utils.getX(100),Utils.getY(60))," Time");
			}
		}
		
		}
		
		if (IsTimeUp() && !GamePlayScript.isGameOver) 
		{
			isComplete = false;
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",(int)GameOverState.L_Time_Over);
		}
	}
	
	public void reset()
	{
		ResetTime();	
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0; 
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime()
	{
		 reset();
		 startTime = 0;
		 start = Time.timeSinceLevelLoad;
	     isStarted = true;
	}
	
	public void Pause()
	{
		 start_paused_seconds = Time.timeSinceLevelLoad; 
	     isPaused = true;
	}
	
	public void Resume()
	{
	     isPaused = false;
	     // Adds the paused span so elapsed time skips it.
	     paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;	
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		// Bar width per second of duration: a bar 200 wide over 100 seconds gives 2.
		offsetx = texture_gameplay_timebar.width / timeDelay;
	}
	
	public void Increment(float t)
	{
		// A later start lowers elapsed time: with now at 50 and start at 10, Increment(45) gives
		// start 55, which is past now, so the timer resets.
		start += t;
		if (start >  Time.timeSinceLevelLoad)
			reset();
	}
	
	public void Decrement(float t)
	{
		start -= t;
		if (start < 0)
			reset();
	}
	
	public int GetElapsedTime()
	{
		if (!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	
	public bool IsTimeUp()
    {
		if (isPaused) return false;
		
		seconds = Time.timeSinceLevelLoad - start - paused_seconds;
		
        // Fires once per timeDelay because startTime moves to the current reading: with 60 it
        // fires near 60, then 120, and so on. A timeDelay still at 0 fires on the first unpaused
        // call.
        if (seconds - startTime >= timeDelay)
		{
			startTime = seconds;
            return true;
		}
		else return false;
	}
}

/*
 * Runs the drop-off half of a taxi trip. Each frame a short ray from this object looks for one of
 * the Endingpoints, and while it keeps hitting one, OnGUI drains a loading bar, waits, switches to
 * the outside camera and opens the car door. Opening the door sets startime, which hands control
 * to Update for a timed walk-out of the passenger figures and a door close. Update then calls
 * Reset and records the payout and passenger counts in PlayerPrefs. Detection supplies the
 * passenger index through setarrayvalue and marks a trip in progress with setbzy, and Reset
 * re-enables pickups by sending set(false) to the car's Detection.
 */
using UnityEngine;

public class Destination : MonoBehaviour {

	public bool startDetection;
	public float start;
	private Texture2D loading1;
	private Texture2D loading2;
	private Rect rect1;
	public bool displaybar=true;
	public bool hired;
	private GameObject car;
	public GameObject MoneyIndication;
	public GameObject rentmoney;
	private GameObject passenger;
	
	 private GameObject passengerEnd;
	
	
	/// <summary>
	/// Index of the carried passenger, written by Detection through setarrayvalue; Detection's
	/// Passengers index and this class's Endingpoints index are therefore paired.
	/// </summary>
	public  int previous;
	/// <summary>
	/// True from the end of a pickup (setbzy) until Reset; while set, Update re-activates
	/// Endingpoints[previous] every frame.
	/// </summary>
	private bool busy;
	int layerMask = 8;
	float speed = 2.5f;
	
	public GameObject indicate;
	/// <summary>
	/// Drop-off markers matched by collider name against the ray hit; each is expected to have at
	/// least five children, the figures moved during the walk-out.
	/// </summary>
	public GameObject[] Endingpoints;
	/// <summary>
	/// Copied into the "passengers" preference at Start; each drop-off decrements that preference,
	/// and reaching zero ends the level.
	/// </summary>
	public int totalpassengers;
	// Time to wait
	float timer = 2.0f;
	/// <summary>
	/// Seconds the empty bar waits before the door opens; counted down in OnGUI and restored to 2
	/// by Reset.
	/// </summary>
	float timeForDoor = 2.0f;
	/// <summary>
	/// Seconds the door-close clip plays after the walk-out; restored to 1 by Reset.
	/// </summary>
	float timeFordoorClose = 1.0f;
	bool timerFlag;
	/// <summary>
	/// Index of the Endingpoints entry the ray last matched; its children are the figures walked
	/// out.
	/// </summary>
	private int temp;
	/// <summary>
	/// insideCameraFlag is false only while OnGUI has switched to the outside camera, so Reset
	/// knows to switch back.
	/// </summary>
	bool startime,firstTimeDoorclose=true,insideCameraFlag = true;
	GameObject cam;
	int RemainingCustomer;
	RaycastHit hit;
	/// <summary>
	/// Latch so the door sound and opening clip fire once per stop, because OnGUI reaches that
	/// branch on every repaint after the wait; cleared by Reset.
	/// </summary>
	bool opengate;
	public GameObject pivot;
	
	public AudioClip DoorOpen;
	public Camera InsideCamera;
	public Camera OutsideCamera;
	// Use this for initialization
	void Start ()
	{
		// The car is looked up by the name stored in "selected_car", so that preference must exist
		// before this runs; the passenger counters seeded here are the ones the payout in Update
		// changes.
		cam = GameObject.Find ("Gameplay");
		passengerEnd = GameObject.Find("passengerEnd");
		startDetection=false;
		start = Time.time;
		loading1=(Texture2D)Resources.Load("GamePlay/loading1",typeof(Texture2D));
		loading2=(Texture2D)Resources.Load("GamePlay/loading2",typeof(Texture2D));
		// Bar rectangle centred horizontally; its width is what OnGUI drains and Update refills.
		rect1 = new Rect(Screen.width/2-((Utils.getX(116))/2),Utils.getY(100.0f),Utils.getX(116.0f),Utils.getY(20.0f));
		PlayerPrefs.SetInt("passengers",totalpassengers);
		PlayerPrefs.SetInt("RemainingCustomer",0);
		PlayerPrefs.Save();
		
		car = GameObject.Find (PlayerPrefs.GetString("selected_car"));
		hired = false;
	}
	void Update()
	{
		
		// fwd is the local left axis, so the ray below runs along the object's local right (-fwd)
		// for 5 units.
		Vector3 fwd = transform.TransformDirection (Vector3.left);
		// Cleared every frame, so the bar drains only while the ray keeps matching a destination;
		// a hit whose name matches no destination leaves it false without refilling the bar.
		startDetection = false;
		
		
		
		if (Physics.Raycast(transform.position, -fwd, out hit, 5) && !GamePlayScript.isGamePaused)
		{
			for(int i=0;i<Endingpoints.Length;i++)
			{
				// Matched by name, so any collider sharing a destination's name counts; if several
				// match, the last index wins.
				if(hit.collider.name==Endingpoints[i].gameObject.name)
				{
					startDetection = true;
					temp=i;
				}
				
			}
			
			
		}
		else if (hit.collider == null && !startDetection)
		{
			
			// A miss restarts the timestamp and refills the bar to its full width of
			// Utils.getX(116), so leaving a destination restarts the countdown.
			start = Time.time;
			rect1.width=Utils.getX(116.0f);
			startDetection=false;
		} else{
			
			// Reached when the game is paused while the ray still has a collider; the bar is
			// refilled the same way.
			start = Time.time;
			rect1.width=Utils.getX(116.0f);
			startDetection=false;
			
		}
		
	
		
		// Keeps the carried passenger's marker active between pickup and drop-off.
		if (busy) {
			Endingpoints[previous].SetActive(true);
						
		}
		
		
		// startime is set only by OnGUI once the door has opened, and cleared by Reset.
		if( startime && !GamePlayScript.isGamePaused)
		{
			//if the timer is above 0
			if(PlayerPrefs.GetInt ("Mode") == 1)
			{
				// Walk-out phase: for timer seconds (2 after Reset) the five figures walk forward
				// at 0.2 units per second, about 0.4 units in total, with StopGameObjects(true)
				// called each frame.
				if (timer > 0)
				{
					//decrease it over time
					timer -= Time.deltaTime;
					
					
					// The figures made visible belong to Endingpoints[previous], while those
					// animated below belong to Endingpoints[temp], the destination the ray
					// matched.
					Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(2).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(3).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(4).gameObject.SetActive(true);
					
					
					Endingpoints[temp].transform.GetChild(0).animation.Play ();
					Endingpoints[temp].transform.GetChild(0).animation["walking animation"].speed =4.5f;
					Endingpoints[temp].transform.GetChild(0).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(1).animation.Play ();
					Endingpoints[temp].transform.GetChild(1).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(2).animation.Play ();
					Endingpoints[temp].transform.GetChild(2).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(3).animation.Play ();
					Endingpoints[temp].transform.GetChild(3).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(4).animation.Play ();
					Endingpoints[temp].transform.GetChild(4).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					
					cam.GetComponent<GamePlayScript> ().StopGameObjects (true);
					
					
					
				}
				else
				{
					// Door-close phase: the car's "Take 001" clip plays backwards at half speed
					// for timeFordoorClose seconds.
					cam.GetComponent<GamePlayScript> ().StopGameObjects (false);
					
					//if DoorClose time is remaining than DoorsClose
					if(timeFordoorClose > 0)
					{
						
						//decrease it over time
						timeFordoorClose -= Time.deltaTime;
						car.gameObject.animation["Take 001"].speed =-0.5f;
						car.animation.Play ();
						
					}
					else
					{
						// Reset clears startime, so the payout below runs once, on the first frame
						// the door-close countdown reaches zero.
						Reset();
						
						//to restart the supply of passengers after every pickup
						GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("RestartPassengerTime");
						
						
						
						// Both branches add the same 15 to the stored rupees.
						if(PlayerPrefs.GetInt("rupees")==0)
						{
							PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") + 15);
							PlayerPrefs.Save();
						}	
						else
						{
							PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") + 15);
							PlayerPrefs.Save();
						}
						// Example: with totalpassengers 3, the third drop-off takes passengers
						// from 1 to 0 and RemainingCustomer from 2 to 3, which sends
						// SetGameOverWithCrash(1).
						PlayerPrefs.SetInt("passengers",PlayerPrefs.GetInt("passengers")-1);
						
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("RemainingCustomer",PlayerPrefs.GetInt("RemainingCustomer")+1);
						if(PlayerPrefs.GetInt("passengers")==0)
						{
							GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash",1);
						}
						
						
						// Hides the delivered passenger's marker; Reset cleared busy above, so
						// Update no longer re-activates it.
						Endingpoints[previous].SetActive(false);
						
					}
				}//timer end
			}
			else
			{
				// Same sequence as mode 1, but with walk animation speed 3.5, a 10-rupee payout
				// and no RestartPassengerTime message.
				if (timer > 0) {
					//decrease it over time
					timer -= Time.deltaTime;
					Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(2).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(3).gameObject.SetActive(true);
					Endingpoints[previous].transform.GetChild(4).gameObject.SetActive(true);
					
					
					Endingpoints[temp].transform.GetChild(0).animation.Play ();
					Endingpoints[temp].transform.GetChild(0).animation["walking animation"].speed =3.5f;
					Endingpoints[temp].transform.GetChild(0).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(1).animation.Play ();
					Endingpoints[temp].transform.GetChild(1).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(2).animation.Play ();
					Endingpoints[temp].transform.GetChild(2).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(3).animation.Play ();
					Endingpoints[temp].transform.GetChild(3).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					Endingpoints[temp].transform.GetChild(4).animation.Play ();
					Endingpoints[temp].transform.GetChild(4).transform.Translate (0, 0, 0.2f * Time.deltaTime);
					cam.GetComponent<GamePlayScript> ().StopGameObjects (true);
					
					
					
				}
				else
				{
					
					cam.GetComponent<GamePlayScript> ().StopGameObjects (false);
					
					//if DoorClose time is remaining than DoorsClose
					if(timeFordoorClose > 0)
					{
						
						//decrease it over time
						timeFordoorClose -= Time.deltaTime;
						car.gameObject.animation["Take 001"].speed =-0.5f;
						car.animation.Play ();
					}
					else
					{
						Reset();
						
						if(PlayerPrefs.GetInt("rupees")==0)
						{
							PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") + 10);
							PlayerPrefs.Save();
						}	
						else
						{
							PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") + 10);
							PlayerPrefs.Save();
						}
						PlayerPrefs.SetInt("passengers",PlayerPrefs.GetInt("passengers")-1);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("RemainingCustomer",PlayerPrefs.GetInt("RemainingCustomer")+1);
						if(PlayerPrefs.GetInt("passengers")==0)
						{
							// Only this mode records the Unlock preference when the last passenger
							// is delivered.
							PlayerPrefs.SetString("Unlock","yes");
							GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash",1);
						}
						
						
						Endingpoints[previous].SetActive(false);
					}
				}//timer end
				
				
			}//else techomode close
			
			
		}
		
	}
	
	//method invoked from attached script on the foot of the passenger's detector
	public void setarrayvalue(int val)
	{
		// Sent by Detection through SendMessage once a passenger is seated; the value is used as
		// an index into Endingpoints.
		this.previous = val;
	}
	
	/// <summary>
	/// Detection sends true after a pickup; only Reset sets busy back to false.
	/// </summary>
	public void setbzy(bool set)
	{
		this.busy = set;
	}
	
	/// <summary>
	/// Acts only on Repaint events and only while Update's raycast holds startDetection true, so
	/// the countdowns here advance once per repaint by the frame's Time.deltaTime.
	/// </summary>
	void OnGUI()
	{	
		if(startDetection && Event.current.type == EventType.Repaint)
		{
			
			
			
			if(rect1.width>0)
			{
				// Each repaint shrinks the bar by Utils.getX(0.5); the fill's texture-coordinate
				// width is rect1.width / Utils.getX(116), so a half-drained bar shows the left
				// half of loading2.
				rect1.width -=Utils.getX(0.5f);
				GUI.DrawTexture(new Rect(Screen.width/2-((Utils.getX(116))/2),Utils.getY(100.0f),Utils.getX(116.0f),Utils.getY(20.0f)),loading1);
				
				GUI.DrawTextureWithTexCoords(rect1,loading2,new Rect(0,0,(rect1.width/Utils.getX(116.0f)),1));
			}
			else
			{
				
				//time for door to open
				if (timeForDoor > 0) {
					//decrease it over time
					timeForDoor -= Time.deltaTime;
				}
				else
				{
					// The switch happens only if the inside camera is on, and insideCameraFlag
					// records it so Reset switches back.
					if(InsideCamera.gameObject.activeSelf)
					{
						OutsideCamera.gameObject.SetActive(true);
						InsideCamera.gameObject.SetActive(false);
						insideCameraFlag=false;
					}
					pivot.GetComponent<Pivotrotate> ().SetCameraSlightRight();
					
					if(!opengate)
					{
						opengate=true;
						audio.PlayOneShot(DoorOpen);
						car.gameObject.animation["Take 001"].speed =0.5f;
						car.animation.Play ();
						// Hands over to Update; from here the drop-off continues even if the ray
						// stops hitting.
						startime= true;
						
					}
					
				}
				
				
				
			}
		}
		
	}
	
	// reset all the values after a passenger is dropped off
	void Reset()
	{
		// Returns the camera, timers and latches to their starting values, re-enables pickup on
		// the car's Detection through set(false), clears busy and shows MoneyIndication.
		if(!insideCameraFlag)
		{
			insideCameraFlag=true;
			InsideCamera.gameObject.SetActive(true);
			OutsideCamera.gameObject.SetActive(false);
		}
		car.GetComponent("Detection").SendMessage("set",false);
		this.busy = false;
		timeFordoorClose = 1.0f;
		opengate=false;
		timeForDoor = 2.0f;
		startime= false;
		MoneyIndication.SetActive(true);
		timer = 2.0f;
		startDetection = false;
	}
	
}

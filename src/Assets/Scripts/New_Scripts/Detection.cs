/*
 * Handles the pickup half of a taxi trip. While no passenger is seated, a 3-unit ray from this
 * object looks for one of the Passengers, and as long as it keeps hitting one, OnGUI drains a
 * loading bar, waits, switches to the outside camera, opens the car door and sets starttime.
 * Update then walks the passenger toward the car, hides it, plays the door closing, sets IsSeated
 * and sends the passenger's index and a busy flag to the Destination component on the same
 * GameObject. Destination later sends set(false) to allow the next pickup.
 */
using UnityEngine;

public class Detection : MonoBehaviour {

	public bool startDetection;
	public float start;
	private Texture2D loading1;
	private Texture2D loading2;
	private Rect rect1;
	public bool displaybar=true;
	// Use this for initialization
	void Start () {
		startDetection=false;
		start = Time.time;
		loading1=(Texture2D)Resources.Load("GamePlay/loading1",typeof(Texture2D));
		loading2=(Texture2D)Resources.Load("GamePlay/loading2",typeof(Texture2D));
		rect1 = new Rect(Screen.width/2-((Utils.getX(116))/2),Utils.getY(100.0f),Utils.getX(116.0f),Utils.getY(20.0f));
		selectedCar = GameObject.Find (PlayerPrefs.GetString("selected_car"));
		gameplay = GameObject.Find ("Gameplay");
	    person = GameObject.Find ("person");
	}
	
	/// <summary>
	/// Pickup figures matched by reference against the hit collider's GameObject; each needs at
	/// least five children to animate.
	/// </summary>
	public GameObject[] Passengers;
	public GameObject indicate;
	public GameObject warning;
	public int timelimit;
	/// <summary>
	/// While true the pickup raycast is skipped, so no new pickup starts until set(false) arrives.
	/// </summary>
	private bool IsSeated;
	int layerMask = 8;
	public int temp;
	private GameObject selectedCar;
	private GameObject body;
	private GameObject person;	
	private Vector3 current;
	private GameObject gameplay;
	private Vector3 cuurentpo;
	float time = 2.0f;
	/// <summary>
	/// Static, so it is shared by every Detection instance; set by OnGUI after the door opens and
	/// cleared when boarding completes.
	/// </summary>
	public static bool starttime;
	// Time to wait
	bool gamepause = true ;
	bool opengate;
	public GameObject pivot;
	/// <summary>
	/// Door-open wait and door-close duration for pickups, both 3 seconds, restored after each
	/// boarding.
	/// </summary>
	float timeForDoor = 3.0f;
	float timeFordoorClose = 3.0f;
	bool firstTimeDoorclose=true,insideCameraFlag = true;
	public AudioClip doorOpenSound;
	public Camera InsideCamera;
	public Camera OutsideCamera;
	RaycastHit hit;
	void Update () 
	{
		// close the car door once at the start
		if(firstTimeDoorclose)
		{
			// Plays the car's door clip backwards once, on the first Update.
			selectedCar.gameObject.animation["Take 001"].speed =-0.5f;
			selectedCar.animation.Play ();
			firstTimeDoorclose= false;
		}
		
		Vector3 fwd = transform.TransformDirection (Vector3.left);
		startDetection = false;
		
		
		if (!IsSeated && !GamePlayScript.isGamePaused)
		{
			if (Physics.Raycast(transform.position, -fwd, out hit, 3))
			{
				Debug.DrawLine (transform.position, hit.point, Color.red);
				
				for(int i=0;i<Passengers.Length;i++)
				{
					
					if(hit.collider.gameObject==Passengers[i].gameObject)
					{
						temp=i;
						startDetection = true;
					}
				}
				
				
			}
			else if (hit.collider == null && !startDetection)
			{
				start = Time.time;
				rect1.width=Utils.getX(116.0f);
				startDetection=false;
				
			} else{
				start = Time.time;
				rect1.width=Utils.getX(116.0f);
				
				startDetection=false;
				
			}
		}
		
		if(starttime && !GamePlayScript.isGamePaused)
		{
			// this block is for passenger boarding
			if (time > 0)
			{
				//decrease it over time
				time -= Time.deltaTime;
				// Boarding walk: for 2 seconds the five figures move at 0.4 units per second,
				// about 0.8 units, with the first child's walking animation at speed 3.5.
				Passengers[temp].transform.GetChild(0).animation.Play ();
				Passengers[temp].transform.GetChild(0).animation["walking animation"].speed =3.5f;
				Passengers[temp].transform.GetChild(0).transform.Translate (0, 0, 0.4f * Time.deltaTime);
				Passengers[temp].transform.GetChild(1).animation.Play ();
				Passengers[temp].transform.GetChild(1).transform.Translate (0, 0, 0.4f * Time.deltaTime);
				Passengers[temp].transform.GetChild(2).animation.Play ();
				Passengers[temp].transform.GetChild(2).transform.Translate (0, 0, 0.4f * Time.deltaTime);
				Passengers[temp].transform.GetChild(3).animation.Play ();
				Passengers[temp].transform.GetChild(3).transform.Translate (0, 0, 0.4f * Time.deltaTime);
				Passengers[temp].transform.GetChild(4).animation.Play ();
				Passengers[temp].transform.GetChild(4).transform.Translate (0, 0, 0.4f * Time.deltaTime);
				gameplay.GetComponent<GamePlayScript> ().StopGameObjects (true);
				
				
				
			}
			else
			{
				//set passenger to False when he is going to bepicked
				Passengers[temp].SetActive(false);
				
				//if DoorClose time is remaining than DoorsClose
				if(timeFordoorClose > 0)
				{
					
					//decrease it over time
					timeFordoorClose -= Time.deltaTime;
					selectedCar.gameObject.animation["Take 001"].speed =-0.5f;
					selectedCar.animation.Play ();
					
				}
				else
				{
					// Boarding is complete: restore the inside camera if it was switched and reset
					// the countdowns for the next pickup.
					if(!insideCameraFlag)
					{
						insideCameraFlag=true;
						InsideCamera.gameObject.SetActive(true);
						OutsideCamera.gameObject.SetActive(false);
					}
					timeFordoorClose = 3.0f;
					timeForDoor = 3.0f;
					time = 2.0f;
					starttime = false;
					startDetection = false;
					
					// Setting IsSeated stops the raycast above, so startDetection stays false and
					// OnGUI stops drawing.
					IsSeated = true;
					opengate = false;
					// Destination uses this index to pick the matching entry in its Endingpoints.
					transform.GetComponent("Destination").SendMessage("setarrayvalue",temp);
					
					transform.GetComponent("Destination").SendMessage("setbzy",true);
					
					
				}
				// Called on every frame after the walk, including during the door close.
				gameplay.GetComponent<GamePlayScript> ().StopGameObjects (false);
				
			}//end passenger boarding
		}
		
		
		
		
	}
	
	/// <summary>
	/// Destination's Reset sends false here through SendMessage, reopening pickup detection.
	/// </summary>
	public void set(bool istart)
	{
		this.IsSeated = istart;
	}
	
	void OnGUI()
	{  
		if(startDetection && Event.current.type == EventType.Repaint)
		{
			
			if(rect1.width>0)
			{
				rect1.width -=Utils.getX(0.5f);
				
				
				GUI.DrawTexture(new Rect(Screen.width/2-((Utils.getX(116))/2),Utils.getY(100.0f),Utils.getX(116.0f),Utils.getY(20.0f)),loading1);
				
				GUI.DrawTextureWithTexCoords(rect1,loading2,new Rect(0,0,(rect1.width/Utils.getX(116.0f)),1));
			}	
			// this block is for the animation/opening of door 
			else{
				
				
				
				// In mode 1 this message goes out on every repaint while the bar is empty and the
				// ray still hits the passenger, not just once.
				if(PlayerPrefs.GetInt("Mode")==1){
					GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("RestartPassengerTime");
				}
				
				
				//time for door to open
				if (timeForDoor > 0) {
					//decrease it over time
					timeForDoor -= Time.deltaTime;
				}
				else
				{
					// starttime is set on every repaint after the wait, while opengate limits the
					// sound and opening clip to once per pickup.
					starttime=true;
					if(InsideCamera.gameObject.activeSelf)
					{
						OutsideCamera.gameObject.SetActive(true);
						InsideCamera.gameObject.SetActive(false);
						insideCameraFlag=false;
					}
					pivot.GetComponent<Pivotrotate> ().SetCameraSlightRight();
					
					if(!opengate)
					{
						audio.PlayOneShot(doorOpenSound);
						
						opengate=true;
						selectedCar.gameObject.animation["Take 001"].speed =0.5f;
						selectedCar.animation.Play ();
						
					}
					
				}
				
				
			}// end door animation
			
			
			
		}//end first check 
		
	}
	
}

/*
 * Main menu: Start wires platform dialogs, sign-in, background music, a rate-us prompt, skin
 * textures and button touch handlers. Update then handles raycast clicks on the driving-style
 * panel and the music toggle, plus the Android Escape key. disableButtons is a static flag set
 * while the rate-us dialog or the driving-style panel is open, and cleared when either closes. The
 * steering preference chosen here is 0 or 1, and the rateus preference holds 2 to request the
 * prompt and -1 once the player agrees to rate.
 */
using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {

    private RateUsDialog rateusDialog;
   
    public Texture2D background_mainMenu;
    public Texture2D mainMenu_logo;

    public GUISkin skin_mainmenu_music;
    public GUISkin skin_mainmenu_sound;
    public GUISkin skin_mainmenu_play;
    public GUISkin skin_mainmenu_coinshop;
    public GUISkin skin_mainmenu_help;
    public GUISkin skin_mainmenu_more;
    public GUISkin skin_mainmenu_topapps;
    public GUISkin skin_mainmenu_feedback;
	
	public AudioClip sound_touch;    
	private bool trig;
	private float time;
	public AudioSource mainmenuSource;
	public Texture2D light1;
	public AudioClip Menubackground;
	public AudioClip soundvocal;
	GameObject PlayButton;
	GameObject FeedbackButton;
	GameObject MoreButton;
	GameObject TopappsButton;
	GameObject leaderboard;
	public GameObject drivingstyle;
	public GameObject tilt;
	public GameObject steering;
	public GameObject settings;
	public GameObject MusicButton;
	public Sprite OffImage;
	public Sprite OnImage;
	bool SoundPlay;



    public static bool disableButtons; 
	
	#region JAVA Plugin - FOR QUIT DIALOG

	/// <summary>
	/// Set only on Android in Start; Update uses it under the same platform check.
	/// </summary>
	private AndroidJavaClass  exitClass;
	private AndroidJavaObject exitClassObject;

	#endregion

	private RaycastHit hit;
	
	void OnApplicationQuit() {
			
	}

	/// <summary>
	/// Writes levels 20, car1 through car4 as 1 and unlock_all 1, then saves so they persist even
	/// if the app stops before an automatic save.
	/// </summary>
	private void UnlockAll() 
	{
		PlayerPrefs.SetInt("levels", 20);

        for (int i = 1; i <= 4; i++)
	    PlayerPrefs.SetInt("car" + i, 1);
        
        PlayerPrefs.SetInt("unlock_all", 1);
        PlayerPrefs.Save();
	}
	
	void Start () {
		if (Application.platform == RuntimePlatform.Android)
		{
			exitClass =new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject=exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		if (PlayerPrefs.GetInt("steering")==0){
		PlayerPrefs.SetInt("steering",0);
		}
		if (PlayerPrefs.GetInt("steering")==1){
		PlayerPrefs.SetInt("steering",1);	
		}
		 // A new looping AudioSource gets the menu clip, while audio.Play() starts whichever
		 // AudioSource the audio property returns.
		 mainmenuSource= transform.gameObject.AddComponent<AudioSource>();
        mainmenuSource.clip = Menubackground;
        mainmenuSource.loop = true;
        mainmenuSource.playOnAwake = true;
        mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
        audio.Play();
		
		/* Events which are to be registered from android layer */
		GooglePlayCenterWrapper.onSignInSucceededEvent += this.onSignInSucceedEventListener;
		GooglePlayCenterWrapper.onSignInFailedEvent += this.onSignInFailedEventListener;
		GooglePlayCenterWrapper.hasSignInErrorEvent += this.hasSignInErrorEventListener;
		/* Events which are to be registered from android layer */
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			FlurryAgent.Instance.onStartSession(AdNetworkID_Android.FLURRY_ID);

			/* Pop up G+ login dialog if not already logged in*/
			if(!GooglePlayCenterWrapper.isSignedIn()){
				GooglePlayCenterWrapper.beginSignIn();
			}
		}


       
      

        disableButtons = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        //Rating us 
        rateusDialog = new RateUsDialog();
        rateusDialog.RateUs_Button_Later_OnClick += RateUs_Button_Later_OnClick;
        rateusDialog.RateUs_Button_Sure_OnClick += RateUs_Button_Sure_OnClick;

        // A stored 2 shows the prompt once, because the value is reset to 0 first. Buttons stay
        // disabled until one of the dialog's buttons clears the flag.
        if (PlayerPrefs.GetInt("rateus", 0) == 2 && PlayerPrefs.GetInt("rateus", 0) != -1)
        {
            PlayerPrefs.SetInt("rateus", 0);

            time = Time.time;
            rateusDialog.Show();
            disableButtons = true;
        }

        // Music and sound default to on (1) when the preference has never been written, and each
        // choice sets the normal and pressed textures to the same image.
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
		   skin_mainmenu_music.button.normal.background =(Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
           skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
        }
        else
        {
		   	   skin_mainmenu_music.button.normal.background =(Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
               skin_mainmenu_music.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
        }
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
		   skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
           skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load("Score Board/score_sound1", typeof(Texture2D));
        }
        else
        {
		   skin_mainmenu_sound.button.normal.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
           skin_mainmenu_sound.button.active.background = (Texture2D)Resources.Load(" MainMenu/sound1", typeof(Texture2D));
        }

		PlayerPrefs.SetInt("ads", 1);
		PlayerPrefs.Save();
		
		/* Register Widget Button Touch Down Event */
		GameObject.Find("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
		GameObject.Find("FeedbackButton").GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick;
		GameObject.Find("MoreButton").GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
		
        GameObject.Find("LeaderBoard").GetComponent<Button>().TouchDown_Click_Event += button_Leaderboard;
		PlayButton = GameObject.Find("PlayButton");
		FeedbackButton = GameObject.Find("FeedbackButton");
		MoreButton = GameObject.Find("MoreButton");
		TopappsButton = GameObject.Find("TopappsButton");
		leaderboard = GameObject.Find("LeaderBoard");
		
		// Fades the play button to half alpha over one second and back, repeating.
		iTween.FadeTo(PlayButton,iTween.Hash("alpha",0.5f , "time",1f,  "looptype",iTween.LoopType.pingPong));
		
		AdNetworkID_Android.LoadAdNetworks();
		AdNetworkID_Android.loadMainMenu();
	}
	
	public void f1()
	{
		// Rocks the play button toward a z rotation of 10 degrees over two seconds with a bouncing
		// ease, back and forth.
		iTween. RotateTo(PlayButton.transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,10), "time", 2f,"easetype", iTween.EaseType.easeInOutBounce,  "looptype", iTween.LoopType.pingPong));
	}
	
	private void Play_ButtonClick()
	{
		Play_ButtonClickSound ();
		Application.LoadLevel(1);	
	}
	
	private void Feedback_ButtonClick()
	{
		
		Play_ButtonClickSound ();
		Play_ButtonClickSound ();
								// Asks the Java email activity for its instance and passes
								// subject, package name, version and address to sendEmail; this
								// works only where that Android class exists.
								AndroidJavaObject jo;
									
                                AndroidJavaClass jc = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
								jo =jc.CallStatic<AndroidJavaObject>("instance");
								jo.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME, AdNetworkID_Android.EMAIL_VERSION, AdNetworkID_Android.EMAIL_ID);
	}
	
		private void button_Leaderboard ()
	{
		Play_ButtonClickSound ();
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
		
						// When not signed in, sign-in is started and showLeaderboard is called
						// right after, without waiting for the sign-in events.
						if (GooglePlayCenterWrapper.isSignedIn()) {
								GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.cashboard);
			
								Debug.Log (" Unity *** showLeaderboard   ");
						} else {
								// Signin first and then show leaderboard
								GooglePlayCenterWrapper.beginSignIn ();
								GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.cashboard);
			
								Debug.Log ("Unity ***  Signing In ");
						}
				} //end of if platform

	}
	
	private void More_ButtonClick()
	{
		Play_ButtonClickSound ();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);	
	}

	private void Store_ButtonClick()
	{
		
		Play_ButtonClickSound ();
		
		Application.LoadLevel(3);	
	}

	private void Topapps_ButtonClick()
	{
		Play_ButtonClickSound ();
		LeadBoltWrapper.LoadOfferWall();	
	}

	void Update () {

        Ray aRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray is cast every frame, and clicks are read only when it hits something.
		if (Physics.Raycast (aRay, out hit)){
        if (Input.GetMouseButtonDown(0))
          {
				// settings opens the driving-style panel. steering stores 0 and tilt stores 1, and
				// both close the panel and re-enable buttons.
				if (hit.collider.gameObject == settings){
					
					drivingstyle.SetActive(true);
				    disableButtons = true;
				}
				
				if (hit.collider.gameObject == steering){
				   PlayerPrefs.SetInt("steering",0);   
				   disableButtons = false ;
				   drivingstyle.SetActive(false);
				}
				if (hit.collider.gameObject == tilt){
				   PlayerPrefs.SetInt("steering",1);   
				   drivingstyle.SetActive(false);
				   disableButtons = false ;
				}
			
				
				if (hit.collider.gameObject == MusicButton)
				{
				  // SoundPlay starts false, so the first tap shows OnImage and mutes the first
				  // AudioSource on this object. The next tap restores full volume and OffImage.
				  if (!SoundPlay)
				  {
				   MusicButton.GetComponent<SpriteRenderer>().sprite = OnImage;
				   transform.GetComponent<AudioSource>().volume = 0.0f;
				   SoundPlay = true;
				  }else{
				   MusicButton.GetComponent<SpriteRenderer>().sprite = OffImage;
				    transform.GetComponent<AudioSource>().volume = 1.0f;
				   SoundPlay = false;
				  }
				}
          }
           
        }
		/* If key Escape is pressed, display ExitDialog */
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		   {
		   	 AdMob.showInterstitial();
			 exitClassObject.Call("ShowExitDialog");
		   }
	}

   public void onSignInSucceedEventListener(){
		Debug.Log("Success: onSignInSucceedEventListener");
	}
	
	public void onSignInFailedEventListener(){
		Debug.Log("Failed:  hasSignInFailedEventListener");
	}
	
	public void hasSignInErrorEventListener(){
		Debug.Log("ERROR:   hasSignInErrorEventListener");
	}
	
    void OnGUI()
    {
        // The rate-us dialog is drawn only while shown, with GUI left enabled.
        if (rateusDialog != null && rateusDialog.isShown) GUI.enabled = false;
        if (rateusDialog != null && rateusDialog.isShown) { GUI.enabled = true; rateusDialog.OnGUI(); }
    }
	
	private void Play_ButtonClickSound()
    {
        audio.PlayOneShot(sound_touch);
    }

    void RateUs_Button_Sure_OnClick()
    {

        // -1 stops the Start check from matching until the value becomes 2 again. Saving first
        // keeps it if the store link sends the app to the background.
        PlayerPrefs.SetInt("rateus", -1);
        PlayerPrefs.Save();
        rateusDialog.Hide();
        Play_ButtonClickSound();
        disableButtons = false;
        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
    }

    void RateUs_Button_Later_OnClick()
    {
        // Later only hides the dialog; the preference stays at the 0 that Start wrote, so the
        // prompt returns only once it is set to 2 again.
        rateusDialog.Hide();
        Play_ButtonClickSound();
        disableButtons = false;

    }
}

/*
 * Level-selection screen: each click or first-touch press casts a ray from the pointer. Depending
 * on which collider the ray hits, it plays a click, stores the Mode and MaxEarning preferences and
 * loads a scene, or shows a locked notice. Those preferences pick the target that GameTimer
 * displays. The LevelLockedDialog created in Start blocks all input while shown and is drawn from
 * OnGUI.
 */
using System;
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {

	private LevelLockedDialog dialog;
	public AudioClip sound_touch;
	private RaycastHit hit;
	public GameObject FivePassenger;
	public GameObject tenpassenger;
	public GameObject backButton;
	public GameObject loading;
	public GameObject MaxEarnig;
	public GameObject LevelLockedMessage;
	public GameObject OkButton;
	void Start () {
	 LeadBoltWrapper.LoadAlert();
   dialog = new LevelLockedDialog();
   dialog.sound_click += sound_click;
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	void Update () {
		Ray aRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		 if (dialog.isShown == false)
		 {
          // Only touch index 0 is checked, and the ray always comes from Input.mousePosition.
          if (Input.GetMouseButtonDown(0) || isTouchDown())
          {
              
				if (Physics.Raycast (aRay, out hit)) {
						if (hit.collider.gameObject == backButton) {
							Play_ButtonClickSound ();
							Application.LoadLevel (1);	
						}
						if(Physics.Raycast (aRay, out hit)){
						if (hit.collider.gameObject == FivePassenger){
					       Play_ButtonClickSound ();
						   PlayerPrefs.SetInt("Mode",0);
						   PlayerPrefs.SetInt("MaxEarning",0);
						   loading.SetActive(true);
						   Application.LoadLevel(3);	
				        }
						if(Physics.Raycast (aRay, out hit))
						if (hit.collider.gameObject == tenpassenger){
						   // The ten-passenger level needs UnlockedCars set to 1; otherwise the
						   // locked dialog opens instead.
						   if(PlayerPrefs.GetInt("UnlockedCars")==1){
					        Play_ButtonClickSound ();
							PlayerPrefs.SetInt("Mode",0);
							PlayerPrefs.SetInt("MaxEarning",2);
							loading.SetActive(true);
							Application.LoadLevel(4);	
						   }
						   else
						   {
						    dialog.Show();
						   }
						}	
						// MaxEarning 1 leaves Mode as stored. When Unlock is not "yes", only the
						// sprite message appears, and OkButton dismisses it.
						if(hit.collider.gameObject == MaxEarnig){
							if(PlayerPrefs.GetString("Unlock") == "yes"){
								
					        Play_ButtonClickSound ();
							PlayerPrefs.SetInt("MaxEarning",1);
							loading.SetActive(true);
							Application.LoadLevel(5);	
							}else{
							  Play_ButtonClickSound ();
							  LevelLockedMessage.SetActive(true);
							}
						}
						if(hit.collider.gameObject == OkButton){
							Play_ButtonClickSound ();
							LevelLockedMessage.SetActive(false);
						}
					}
				}
       		}
   		 }
	}
	
   public void sound_click()
   {
       audio.PlayOneShot(sound_touch);
   }

    void OnGUI()
   {
       // The dialog is drawn only while shown, and GUI ends enabled either way.
       if (dialog.isShown)  GUI.enabled = false;
       if (dialog.isShown) { GUI.enabled = true; dialog.OnGUI(); }
   }

	private float getX(float valX){  
    // Maps an 800-wide reference coordinate to screen pixels: 400 on a 1280-wide screen gives 640.
    float val = (valX/800)*100;
	return (val/100) * Screen.width; 
    }

    private float getY(float valY){
        // Same mapping against a 480-high reference: 240 on a 720-high screen gives 360.
        float val = (valY/480)*100;
		return (val/100) * Screen.height;
    }
	
	 private bool isTouchDown()
    {
        if( Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            return true;
        }
        return false;
    }

    private bool isTouchMoved()
    {
        if( Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            return true;
        }
        return false;
    }

    private bool isTouchEnded()
    {
        if( Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            return true;
        }
        return false;
    }

    private void Play_ButtonClickSound()
    {
        audio.PlayOneShot(sound_touch);
    }
}

/*
 * Draws a rate-us dialog texture centred on the screen, with two image buttons that raise the Sure
 * and Later events, but only while isShown is set. It is not a MonoBehaviour, so it draws only
 * when its owner calls OnGUI, and Show and Hide switch it on and off.
 */
using UnityEngine;

public class RateUsDialog {
	
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	public bool isShown;
	private Rect rect;
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;
	
	public RateUsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_RateUs",typeof(Texture2D));
		
		button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No",typeof(GUISkin));
		
		// Sizes are scaled from the 800×480 design through Utils; for example, a 400-wide dialog
		// on an 800-wide screen spans x 200 to 600.
		rect  = new Rect ((Screen.width/2) - (Utils.getX (dialog.width)/2), (Screen.height/2)- (Utils.getY(dialog.height)/2), Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public void Show()
	{
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture (rect,dialog);
			GUI.skin = button_yes;
			if (GUI.Button ( new Rect (Utils.getX (240), Utils.getY (280), Utils.getX(button_yes.button.active.background.width),  Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				RateUs_Button_Sure_OnClick ();
			}
			GUI.skin = button_no;
			if (GUI.Button ( new Rect (Utils.getX (430), Utils.getY (280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), string.Empty)) {
				RateUs_Button_Later_OnClick ();
			}
		}
	}

	public delegate void OnClickEvent();
}

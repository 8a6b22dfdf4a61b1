/*
 * A dialog drawn in OnGUI: after Show, each call draws a texture centred on the screen and an OK
 * button, and pressing that button raises sound_click and hides the dialog.
 */
using UnityEngine;

public class LevelLockedDialog {
	
	private GUISkin button_ok;
	private Texture2D dialog;
	public bool isShown;
	private Rect rect;
	public event System.Action sound_click;
	
	public LevelLockedDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_LevelLocked",typeof(Texture2D));
		
		button_ok = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
		
		// Centres the box: with a screen 800 wide and Utils.getX(dialog.width) at 400, x = 400 −
		// 200 = 200.
		rect  = new Rect ((Screen.width/2) - (Utils.getX (dialog.width)/2), (Screen.height/2)- (Utils.getY(dialog.height)/2), Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public void Show()
	{
		isShown = true;
	}
	
	public void OnGUI()
	{
		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture (rect,dialog);
			GUI.skin = button_ok;
			if (GUI.Button ( new Rect (Utils.getX (340), Utils.getY (280), Utils.getX(button_ok.button.active.background.width),  Utils.getY(button_ok.button.active.background.height)), string.Empty)) {
				sound_click ();
				isShown = false;
			}
		}
	}
}

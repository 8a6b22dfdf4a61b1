/*
 * Raises TouchDown_Click_Event on a left-button press whose ray from the main camera hits this
 * object's collider first, unless MainMenuSceneScript.disableButtons is set.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public event OnClickEvent TouchDown_Click_Event;
	private RaycastHit hit;

	void Update () {
		if (Input.GetMouseButtonDown(0) && !MainMenuSceneScript.disableButtons && TouchDown_Click_Event != null)
		{
			if (Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject)
				TouchDown_Click_Event ();
		}
	}

	public delegate void OnClickEvent();
}

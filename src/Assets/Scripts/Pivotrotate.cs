using UnityEngine;

public class Pivotrotate : MonoBehaviour {

	// called every frame while a door opens: a fixed angle, not a further turn
	public void SetCameraSlightRight()
	{
		// Sets the yaw to 20 degrees in the parent's frame and resets pitch and roll to zero.
		transform.localEulerAngles = new Vector3(0, 20, 0);
	}
}

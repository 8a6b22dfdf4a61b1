/*
 * Walks a passenger toward a scene object picked at startup while the game runs unpaused, and
 * holds it `height` above the ground below.
 */
using UnityEngine;

public class PassengerWalker : MonoBehaviour {
	 
	public GameObject Target;
	RaycastHit hit;
	public float height;
	
	public enum Passengertargets
	{
		door1, door2, Passengerlook1, passengerlook2
	}
	public Passengertargets  pts = Passengertargets.door1 ;
	
	void Start () {
		// Target is looked up by name only once, here, and Update reads it every frame.
		switch(pts)
		{
		case Passengertargets.door1:
				Target = GameObject.Find ("door1" );
				break;
		case Passengertargets.door2:
				Target = GameObject.Find ("door2" );
				break;
		case Passengertargets.Passengerlook1:
				Target = GameObject.Find ("zlook1" );
				break;
		case Passengertargets.passengerlook2:
				Target = GameObject.Find ("zlook2" );
				break;
		}

	}
	
	void Update () {
	
		if(!GamePlayScript.isGameOver&&!GamePlayScript.isGamePaused)
		{
		
		// Uses the passenger's own y, so LookAt turns it only about the vertical axis.
		Vector3 LookTarget = new Vector3 (Target.transform.position.x, transform.position.y, Target.transform.position.z);
		if (Physics.Raycast (transform.position, -Vector3.up, out hit, 20)) 
		{
			if (hit.collider) 
			{
				// Snaps onto ground found within 20 units below, then steps toward the target at
				// 0.9 units per second.
				transform.position = hit.point + height * Vector3.up;
				transform.position = Vector3.MoveTowards (transform.position, Target.transform.position,0.9f*Time.deltaTime);
			}
			transform.LookAt (LookTarget);
		} 
		}
	}
}

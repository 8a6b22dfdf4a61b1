/*
 * Applies the same 480/800-times-aspect factor as MultiResGameObject to local x scale and x
 * position in Start, always both, and forces landscape. It reads a SpriteRenderer from the same
 * object. MultiScaleX repeats the position step on any object passed in.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	public float x = 0;
	
	public float y = 0;
	
	SpriteRenderer render;
	// Use this for initialization
	void Start () {
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	render = gameObject.GetComponent<SpriteRenderer>();
	Vector3 pos=Camera.main.WorldToScreenPoint(render.transform.localScale);
		
	float screenWidth=Screen.width;
	float screenHeight=Screen.height;
	float scalex=this.transform.localScale.x;
	float scaledX=((scalex*480)/800)*(screenWidth/screenHeight);
	this.transform.localScale=new Vector3(scaledX, this.transform.localScale.y, this.transform.localScale.z);
	
	float position=this.transform.localPosition.x;
	float newPosition=((((position)*480)/800)*(screenWidth/screenHeight));
	this.transform.localPosition=new Vector3(newPosition,this.transform.localPosition.y, this.transform.localPosition.z);
	}
	
	/// <summary>
	/// Each call multiplies again: an x of 100 at 1280x720 becomes about 106.7, then 113.8.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
	float position=obj.transform.localPosition.x;
	float newPosition=((position*480)/800)*Screen.width/Screen.height;
	obj.transform.localPosition=new Vector3(newPosition,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}

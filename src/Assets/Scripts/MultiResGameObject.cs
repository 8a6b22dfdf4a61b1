/*
 * Runs once in Start and multiplies the local x scale and x position by 480/800 times the screen
 * aspect. At 1280x720 that factor is 0.6 × 1.778 ≈ 1.067, and at 800x480 it is 1. Each flag
 * switches one adjustment off.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {

	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	
	void Start () {
	
		float screenWidth=Screen.width;
		float screenHeight=Screen.height;
		float scalex=this.transform.localScale.x;
		float scaledX=((scalex*480)/800)*(screenWidth/screenHeight);
		
		if (MultiresScale)
		this.transform.localScale=new Vector3(scaledX, this.transform.localScale.y, this.transform.localScale.z);
		
		if (MultiresPosition)
		{
		float position=this.transform.localPosition.x;
		float newPosition=((((position)*480)/800)*(screenWidth/screenHeight));
		this.transform.localPosition=new Vector3(newPosition,this.transform.localPosition.y, this.transform.localPosition.z);
		} 
	}
}

using UnityEngine;

public class PassengerAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Fades to half opacity over half a second and back, without end.
	iTween.FadeTo(transform.gameObject,iTween.Hash("alpha",0.5f,"time",0.5f,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

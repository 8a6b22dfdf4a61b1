/*
 * Toggles the signal colliders on and off forever: two coroutines each wait their delay, set every
 * collider, then start the other.
 */
using UnityEngine;
using System.Collections;

public class TDS : MonoBehaviour {

	public BoxCollider[] TrafficSignals;
	public float ActiveDelay,Disbaledelay;

	void Start () {
		StartCoroutine ("ActiveSignal");
	}
	

	IEnumerator ActiveSignal(){		
		yield return new WaitForSeconds (ActiveDelay);
		foreach (var item in TrafficSignals) {
			item.enabled = true;
		}
		StartCoroutine ("DisableSignal");
	}

	IEnumerator DisableSignal(){		
		yield return new WaitForSeconds (Disbaledelay);
		foreach (var item in TrafficSignals) {
			item.enabled = false;
		}
		StartCoroutine ("ActiveSignal");
	}

}

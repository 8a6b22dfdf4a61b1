/*
 * Warns of a signal ahead and fines the player for driving through it. A forward ray shows the
 * light when a TDS-tagged collider is within 10 units. Entering that same collider with at least
 * 10 rupees deducts 10 from PlayerPrefs, shows a ticket for one second and blocks further fines
 * for five seconds.
 */
using UnityEngine;
using System.Collections;

public class TrafficChallan : MonoBehaviour {

	RaycastHit hit;
	bool fined;
	public GameObject ticketObject,trafficLight;
	GameObject signalAhead;


	void Start () {
		fined = false;
	}


void Update () {
		if (Physics.Raycast (transform.position, transform.forward, out hit, 10)) 
		{
			Debug.DrawRay (transform.position, hit.point - transform.position, Color.red);
			if(hit.collider.tag == "TDS")
			{				
				trafficLight.SetActive(true);
				// Remembered so that only the signal last seen ahead can trigger a fine.
				signalAhead = hit.collider.gameObject;
			}
			else
			{
				
				trafficLight.SetActive(false);
			}
		}
		else
		{
			trafficLight.SetActive(false);
		}
	}


	void OnTriggerEnter(Collider col){

		if(col.collider.tag == "TDS" && !fined && PlayerPrefs.GetInt ("rupees") >= 10 && col.collider.gameObject == signalAhead){
			
			Debug.Log ("Money detection");
			fined = true;
			PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") - 10);
			ticketObject.SetActive (true);
			StartCoroutine ("WaitforTrue");
			StartCoroutine ("WaitForChallan");
		}
	}

	IEnumerator WaitforTrue(){

		yield return new WaitForSeconds (5);
		fined = false;
	}

	IEnumerator WaitForChallan(){

		yield return new WaitForSeconds (1);
		ticketObject.SetActive (false);
	}


}

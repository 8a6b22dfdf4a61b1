using UnityEngine;
using System.Collections;

public class TrafficChallan : MonoBehaviour {

	RaycastHit hit;
	bool flag;
	public GameObject ticketObject,trafficLight;
	GameObject temp;


	void Start () {
		flag = false;
	}


void Update () {
		if (Physics.Raycast (transform.position, transform.forward, out hit, 10)) 
		{
			Debug.DrawRay (transform.position, hit.point - transform.position, Color.red);
			if(hit.collider.tag == "TDS")
			{				
				trafficLight.SetActive(true);
				temp = hit.collider.gameObject;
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

		if(col.collider.tag == "TDS" && !flag && PlayerPrefs.GetInt ("rupees") >= 10 && col.collider.gameObject == temp){
			
			Debug.Log ("Money detection");
			flag = true;
			PlayerPrefs.SetInt ("rupees", PlayerPrefs.GetInt ("rupees") - 10);
			ticketObject.SetActive (true);
			StartCoroutine ("WaitforTrue");
			StartCoroutine ("WaitForChallan");
		}
	}

	IEnumerator WaitforTrue(){

		yield return new WaitForSeconds (5);
		flag = false;
	}

	IEnumerator WaitForChallan(){

		yield return new WaitForSeconds (1);
		ticketObject.SetActive (false);
	}


}

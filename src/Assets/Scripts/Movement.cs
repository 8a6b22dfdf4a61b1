/*
 * Moves a traffic object forward 0.1 units per frame while three parallel 8-unit rays ahead hit
 * nothing, and reports blocked or clear to the Traffic component on Main Camera. A hit tagged
 * Collider reports false, and a hit tagged destroy or any trigger entry removes the object.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	 private RaycastHit raycast;
	 private GameObject obj;
	 private  Traffic traffic;
	 private bool control;
	// Use this for initialization
	void Start () {
	
	 obj=GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
	traffic=obj.GetComponent<Traffic>();
	  // The ray offsets are added in world space along z, so they do not turn with the object,
	  // while the rays themselves point along its local forward.
	  Vector3 forward = (transform.TransformDirection(Vector3.forward));

	  control=true;
	  if (Physics.Raycast(transform.position+new Vector3(0,0,0.4f),forward, out raycast, 8))
	  {
	   control=false;
	   if (raycast.collider.tag == "Collider") 
	    {
		   Debug.DrawLine (transform.position+new Vector3(0,0,0.4f),raycast.point, Color.red);
      	       traffic.SetCondition(false);
      	    }
	   if (raycast.collider.tag == "destroy") 
	    {
		   Destroy(transform.gameObject);
      	    }
	  }
	   if (Physics.Raycast(transform.position+new Vector3(0,0,0),forward, out raycast, 8))
	  {
	   control=false;
	   if (raycast.collider.tag == "Collider") 
	    {
		   Debug.DrawLine (transform.position+new Vector3(0,0,0),raycast.point, Color.red);
      	       traffic.SetCondition(false);
      	    }
	     if (raycast.collider.tag == "destroy") 
	    {
		   Destroy(transform.gameObject);
      	    }
	  }
	   if (Physics.Raycast(transform.position+new Vector3(0,0,-0.4f),forward, out raycast, 8))
	  {
	  control=false;
	   if (raycast.collider.tag == "Collider") 
	    {
		   Debug.DrawLine (transform.position+new Vector3(0,0,-0.4f),raycast.point, Color.red);
      	      traffic.SetCondition(false);
      }
	    if (raycast.collider.tag == "destroy") 
	    {
		   Destroy(transform.gameObject);
      	    }
	 }
	 else if(control==true){
	  traffic.SetCondition(true);
	  transform.Translate (0, 0, 0.1f);
	 }
	}
	 void OnTriggerEnter(Collider c) 
	 {
	  Debug.Log("Enter"+c.gameObject.name);
	  Destroy(transform.gameObject);
	 }
}

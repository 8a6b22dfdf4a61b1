using UnityEngine;

public class MoneyMove : MonoBehaviour {

	public AudioClip cashsound;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Remove(){
	
	// The object is deactivated, not destroyed, so it can be shown again.
	gameObject.SetActive(false);
	
	}
	public void Soundplay(){
	audio.PlayOneShot(cashsound);
	}
}

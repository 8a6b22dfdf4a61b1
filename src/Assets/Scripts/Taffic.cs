using UnityEngine;

public class Taffic : MonoBehaviour {

	// whether the traffic's way is clear, as each traffic car reports it
	public bool condition = true;

	public void notcondition(bool clear)
	{
		condition = clear;
	}
}

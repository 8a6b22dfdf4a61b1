using UnityEngine;

public class Traffic : MonoBehaviour {

	// whether the traffic's way is clear, as each traffic car reports it
	public bool condition = true;

	public void SetCondition(bool clear)
	{
		// The last report wins; nothing combines reports from several cars.
		condition = clear;
	}
}

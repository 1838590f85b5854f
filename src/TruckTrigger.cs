/*
 * Activates the assigned Truck object when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class TruckTrigger : MonoBehaviour {

	public GameObject Truck;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player"){
			Truck.SetActive(true);
		}
	}
}

/*
 * Trigger volume that times how long a rigidbody named "Car" or "Carrier" stays inside, keeping
 * the last such entrant in hitObject and zeroing the time when one leaves.
 */
using UnityEngine;

public class StopCube : MonoBehaviour {
	public float time;
	public GameObject hitObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(time > 0.0f && time <= 2.0f){
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			hitObject = other.attachedRigidbody.gameObject;
		}
	}

	void OnTriggerStay(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			// Adds one fixed step per stay callback, so time counts seconds of contact.
			time += Time.fixedDeltaTime;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			time = 0.0f;
		}
	}
}

/*
 * Freezes this rigidbody while GameData.isStop is set by saving its linear and angular velocity
 * and making it kinematic, then restores both when the flag clears; hasSave limits each switch to
 * one frame.
 */
using UnityEngine;

public class physicStop : MonoBehaviour {
	Vector3 saveVelocity;
	Vector3 saveAngleVelocity;
	private bool hasSave;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameData.isStop && !hasSave){
			hasSave = true;
			saveVelocity = rigidbody.velocity;
			saveAngleVelocity = rigidbody.angularVelocity;
			rigidbody.isKinematic = true;
			Debug.Log("dsfsdfd");
		}
		if(!GameData.isStop && hasSave){
			rigidbody.isKinematic = false;
			hasSave = false;
			rigidbody.velocity = saveVelocity;
			rigidbody.angularVelocity = saveAngleVelocity;
		}
	}
	
	
	void FixUpdate () {
		
	}
}

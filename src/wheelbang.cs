/*
 * Places and spins a wheel model to follow a WheelCollider: each frame it raycasts down from the
 * collider centre over suspension plus radius, setting the wheel one radius above the hit, or at
 * full suspension drop when nothing is hit.
 */
using UnityEngine;

public class wheelbang : MonoBehaviour {
	private float rotationValue;
	public WheelCollider CorrespondingCollider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit = new RaycastHit();
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(  CorrespondingCollider.center );
		
		if(Physics.Raycast(ColliderCenterPoint,-CorrespondingCollider.transform.up,out hit,(CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))){
		   transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius );
		}else{
		   transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(rotationValue,CorrespondingCollider.steerAngle,90);
		// rpm times 6 gives degrees per second (360 / 60), so 100 rpm advances the spin 600
		// degrees each second.
		rotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
	}
}

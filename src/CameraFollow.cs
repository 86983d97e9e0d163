using UnityEngine;

/// <summary>
/// The god-view camera: while isGod it eases toward godPoint, which rides above and behind the car.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public GameObject target;
	public Transform godPoint;
	public float changeValue;
	public bool isGod;

	void LateUpdate () {
		if(isGod)
		{
			transform.position=Vector3.Lerp(transform.position,godPoint.position,changeValue*Time.deltaTime);
			transform.rotation=Quaternion.Slerp(transform.rotation,godPoint.rotation,changeValue*Time.deltaTime);
		}
	}

	/// <summary>
	/// Puts the camera at godPoint at once.
	/// </summary>
	public void SetIn()
	{
		transform.position=godPoint.position;
		transform.rotation=godPoint.rotation;
	}
}

using UnityEngine;

/// <summary>
/// The player's car on the object named "Car": GameMain drives its wheels, lights and engine sound.
/// All values come from the scene.
/// </summary>
public class Car : MonoBehaviour {
	public WheelCollider wfl;
	public WheelCollider wfr;
	public WheelCollider wbl;
	public WheelCollider wbr;

	public float maxMoto;
	public float maxSteer;
	public float carBreakToque;
	public float nowCarBreakToque;

	public AudioSource motoSound;
	public Camera fistCamera;
	public Transform godPoint;
	public Light leftLight;
	public Light rightLight;
}

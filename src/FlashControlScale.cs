/*
 * Stores the object's starting local scale on Start and defines coroutines that log at
 * deltaTime-second intervals. loop repeats forever, waiting deltaTime before each call to flash.
 */
using UnityEngine;
using System.Collections;

public class FlashControlScale : MonoBehaviour {
	public Vector3 localScale;
	private int i=5;
	public int flashSpeed=10;
	public float scale=0.8f;
	public float deltaTime=0.5f;

	void Start () {
		localScale=gameObject.transform.localScale;
	}
	
	void Update () {
	
	}

	IEnumerator loop()
	{
		while(true)
		{
			yield return new WaitForSeconds(deltaTime);
			Debug.Log("Loop");
			flash();
		}
	}

	IEnumerator flash()
	{
		Debug.Log("scale");
		yield return new WaitForSeconds(deltaTime);
		Debug.Log("Local");
		yield return new WaitForSeconds(deltaTime);
	}
}

using UnityEngine;

public class FlashControl : MonoBehaviour {
	private int i=5;
	public int FlashSpeed=10;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Blinks the renderer: with FlashSpeed 10 it is off for frames 0-4 and on for frames 5-9,
		// so one cycle is 10 frames.
		if( i== 0)
		{
			gameObject.renderer.enabled=false;
		}else if(i == FlashSpeed/2)
		{
			gameObject.renderer.enabled = true;
		}
		i++;
		// FlashSpeed must be above 0, or this modulo throws.
		i=i%FlashSpeed;
	}
}

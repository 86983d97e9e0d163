/*
 * Starts the loading indicator's three sprite animations at once: the first plays Dot, the others
 * right.
 */
using UnityEngine;

public class LoadingWidgetControl : MonoBehaviour {
	
	public tk2dSpriteAnimator animation1;
	public tk2dSpriteAnimator animation2;
	public tk2dSpriteAnimator animation3;
	
	
	void Start () 
	{
		Debug.Log("Start Loading");
		animation1.Play("Dot");
		animation2.Play("right");
		animation3.Play("right");
	}
	
	
	void Update () 
	{
	
	}
	void OnGUI () 
	{
		
	}
}

using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no runtime effect.
/// </summary>
public class SetEnglishVersion : MonoBehaviour {
	private tk2dSprite sprite;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	
	void Update () 
	{

	}
}

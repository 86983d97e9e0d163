using UnityEngine;
using System.Collections;

public class SplashImageControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(wait());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows the splash for time seconds (2 by default), then loads the start screen.
	/// </summary>
	IEnumerator wait(float time=2)
    {
        yield return new WaitForSeconds(time);       
       	GameData.LoadStartSurface();
    }
}

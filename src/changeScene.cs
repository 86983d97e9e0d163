using UnityEngine;
using System.Collections;

public class changeScene : MonoBehaviour {
	private AsyncOperation async;
	public static string changeSceneName = "sad";
	public tk2dTextMesh text;
	// Use this for initialization
	void Start () {
		StartCoroutine(loadScene());
	}
	
	IEnumerator loadScene(){
		// The target scene must be set in changeSceneName before this scene loads.
		async = Application.LoadLevelAsync(changeSceneName);
		yield return async;
	}
 
 	// Update is called once per frame
	void Update () {
		// Update may run before Start has begun the load, when async is still null.
		text.text = "" + async.progress ;
		text.Commit();
	}
	
}

using UnityEngine;

public class LoadingWidgetInstance : MonoBehaviour {
	public GameObject loadingPlayerPrefs;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Logs once per frame for as long as the component is enabled.
		Debug.Log("Update Instantiate");
	}
}

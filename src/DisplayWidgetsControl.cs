/*
 * Shows a one-time tutorial overlay. A PlayerPrefs "Display" value of 1 destroys it at start;
 * otherwise the flag is set so later runs skip it. Only the first widget starts visible. Each
 * button hides the current widget and scales in the next over half a second, in order: wheel,
 * accelerator, brake, shift knob, camera view. The fifth button removes the overlay.
 */
using UnityEngine;

public class DisplayWidgetsControl : MonoBehaviour {

	public GameObject[] widgets;
	public tk2dUIItem[] buttons;
	// Use this for initialization
	
    private float time=0.5f;
	void OnEnable()
	{
		// buttons needs at least five entries, matched by index to widgets 0 to 4.
		buttons[0].OnClick += OnClickWheel;	
		buttons[1].OnClick += OnClickAccelerograph;	
		buttons[2].OnClick += OnClickBrake;	
		buttons[3].OnClick += OnClickShiftKnob;	
		buttons[4].OnClick += OnClickCameraView;	
	}
	void OnDisable()
	{
		buttons[0].OnClick -= OnClickWheel;	
		buttons[1].OnClick -= OnClickAccelerograph;	
		buttons[2].OnClick -= OnClickBrake;	
		buttons[3].OnClick -= OnClickShiftKnob;	
		buttons[4].OnClick -= OnClickCameraView;	
	}
	void Start () {
		if(PlayerPrefs.GetInt("Display",-1)==1)
		{
			// Destroy takes effect at the end of the frame, so the hiding loop below still runs
			// this frame.
			Destroy(gameObject);
		}else{
			PlayerPrefs.SetInt("Display",1);
		}
		for(int i=1;i<widgets.Length;i++)
		{
			widgets[i].transform.localScale=new Vector3(0,0,0);
		}
	}
	
	// Update is called once per frame
	void Update () {

		
	}
	void OnGUI()
	{
	}

	void OnClickWheel()
	{
		widgets[0].transform.localScale=new Vector3(0,0,0);
        iTween.ScaleTo(widgets[1],new Vector3(1,1,1),time);
	}
	void OnClickAccelerograph()
	{
		widgets[1].transform.localScale=new Vector3(0,0,0);
        iTween.ScaleTo(widgets[2], new Vector3(1,1,1), time);
	}
	void OnClickBrake()
	{
		widgets[2].transform.localScale=new Vector3(0,0,0);
        iTween.ScaleTo(widgets[3], new Vector3(1, 1, 1), time);
	}
	void OnClickShiftKnob()
	{
		widgets[3].transform.localScale=new Vector3(0,0,0);
        iTween.ScaleTo(widgets[4], new Vector3(1, 1, 1), time);
	}
	void OnClickCameraView()
	{
		Destroy(gameObject);
	}
	void OnClickParkingSpace()
	{
		Destroy(gameObject);
	}
	
}

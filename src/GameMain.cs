/*
 * Runs a driving level. The on-screen gas, brake, view and pause controls are wired to handlers
 * that set the car's wheel torques, and keyboard keys are mirrored onto the same handlers. Each
 * frame counts down GameData.gameTime on screen, steers the front wheels, and drives the brake and
 * turn lights and the engine sound. Start copies this level's time and medal values into GameData
 * and resets the round flags. isGasOn and isMotoSoundPlaying are shared between the handlers and
 * Update so gas and sound stay consistent when keys and buttons interleave.
 */
using UnityEngine;

public class GameMain : MonoBehaviour {


	public Car carTarget;
	
	public tk2dTextMesh Timetext;
	public tk2dButton  gasButton;
	public tk2dButton  breakeButton;
	public tk2dUIToggleButton TierodButton;
	public tk2dUIToggleButton changeViewButton;
	public tk2dUIToggleButton stopButton;
	public tk2dUIManager uiManager;
	public GameObject winMenu;
	public StopMenu stopMenu;

	public Camera fistCamera;
	public CameraFollow godCamera;
    
	public AudioSource bgmSound;

	public PanCtrl pan;
	bool isGasOn;

	public GameObject loadingPlayerPrefs;
	
	public float time=100;
	public int winGold=20;
	public int winGilver=10;
	public int winCopper=5;
	// Use this for initialization
	void Start () {
		carTarget=GameObject.Find("Car").GetComponent<Car>();
		// Lowers the centre of mass to local y = -1, keeping x and z, to steady the car against
		// rolling.
		carTarget.rigidbody.centerOfMass=new Vector3(carTarget.rigidbody.centerOfMass.x,-1,carTarget.rigidbody.centerOfMass.z);
		gasButton.ButtonUpEvent+=OnGasUp;
		gasButton.ButtonDownEvent+=OnGasDown;
		breakeButton.ButtonUpEvent+=OnBreakUp;
		breakeButton.ButtonDownEvent+=OnBreakDown;
		changeViewButton.OnToggle+=ChangeView;
		stopButton.OnToggle+=StopGame;

		// Idle buttons are drawn at 60% alpha. Pressing sets full alpha and release restores 0.6.
		gasButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);
		breakeButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);
		TierodButton.offStateGO.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);
		TierodButton.onStateGO.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);

		godCamera.target=carTarget.gameObject;
		godCamera.godPoint=carTarget.godPoint;
		godCamera.changeValue=5;
		godCamera.isGod=true;
		godCamera.SetIn();
		// The first-person camera comes from the car. The god camera starts active and the
		// first-person one disabled; ChangeView swaps them.
		fistCamera =  carTarget.fistCamera;
		godCamera.enabled=true;
		fistCamera.enabled=false;

		if(GameData.isOnBgm)
		{
			bgmSound.volume=GameData.bgmValue;
            bgmSound.loop = true;
            bgmSound.Play();
		}
		GameData.gameTime=time;
		if(carTarget.rightLight!=null)
		{
			carTarget.rightLight.enabled=false;
			carTarget.leftLight.enabled=false;
		}
		GameData.winGold=winGold;
		GameData.winGilver=winGilver;
		GameData.winCopper=winCopper;
		GameData.Reset();
		GameData.loadingPlayerPrefs=loadingPlayerPrefs;
	
	}

	void StopGame(tk2dUIToggleButton obj)
	{

		// IsOn true means play is running, since Update handles driving keys only then. Turning it
		// off shows the stop menu.
		if(!stopButton.IsOn)
		{
			stopMenu.Show();
		}else{
			stopMenu.Hide();
		}

	
	}
	void ChangeView(tk2dUIToggleButton obj)
	{
		if(godCamera.enabled)
		{
			godCamera.enabled=false;
			fistCamera.enabled=true;
			fistCamera.gameObject.active=true;
			godCamera.gameObject.active=false;
		}else
		{
			godCamera.enabled=true;
			fistCamera.enabled=false;
			fistCamera.gameObject.active=false;
			godCamera.gameObject.active=true;
		}

	}
	void OnGasDown(tk2dButton soure)
	{
		isGasOn = true;
		gasButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		int direction = 1;
		// The Tierod toggle picks direction: on drives forward, off reverses. Example: maxMoto 50
		// with the toggle off gives -50 on both front wheels.
		if(!TierodButton.IsOn)
		{
			direction = -1;
		}
		carTarget.wfr.motorTorque = direction*carTarget.maxMoto;
		carTarget.wfl.motorTorque = direction*carTarget.maxMoto;
        
        // The flag stops Play from restarting the clip on each press. Update clears it once the
        // sound has faded out.
        if(!isMotoSoundPlaying)
		{
            carTarget.motoSound.Play();
			isMotoSoundPlaying=true;
		}
	}
	void OnGasUp(tk2dButton soure)
	{
		gasButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);
		carTarget.wfr.motorTorque=0;
		carTarget.wfl.motorTorque=0;
		isGasOn=false;

	}
	void OnBreakDown(tk2dButton soure)
	{
		// Update lights the brake lights only when this value is exactly 100, so the two must stay
		// equal.
		carTarget.nowCarBreakToque=100;
		breakeButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
	}
	void OnBreakUp(tk2dButton soure)
	{
		carTarget.nowCarBreakToque=carTarget.carBreakToque;
		breakeButton.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.6f);
	}
	
	// Update is called once per frame
	bool isMotoSoundPlaying=false;
	void Update () {

		if(GameData.isGameOver)
		{
			bgmSound.Stop();
		}
		if(GameData.isWin)
		{
			bgmSound.Stop();
		}

		if(!GameData.isGameOver&&!GameData.isWin)
		{
			if(Input.GetKeyDown(KeyCode.P))
			{
				stopButton.IsOn = !stopButton.IsOn;
			}
			if(stopButton.IsOn){

				if(Input.GetKeyDown(KeyCode.I))
				{
					// Gas is released before the direction flips and pressed again after, so held
					// gas takes on the new torque sign.
					bool wasGasOn=isGasOn;
					if(wasGasOn)
						OnGasUp(gasButton);
					TierodButton.IsOn=!TierodButton.IsOn;
					if(wasGasOn)
						OnGasDown(gasButton);
				}
				if(Input.GetKeyDown(KeyCode.L))
				{
					changeViewButton.IsOn = !changeViewButton.IsOn;
				}
				if(Input.GetKeyDown(KeyCode.K))
				{
					OnGasDown(gasButton);
				}
				if(Input.GetKeyUp(KeyCode.K))
				{
					OnGasUp(gasButton);
				}

				if(Input.GetKeyDown(KeyCode.J))
				{
					// Gas must be released for braking to work, because Update applies wheel brake
					// torque only while front-right motor torque is zero. When J is released, gas
					// resumes if K is still held.
					if(isGasOn)
						OnGasUp(gasButton);
					OnBreakDown(breakeButton);
				}
				if(Input.GetKeyUp(KeyCode.J))
				{
					OnBreakUp(breakeButton);
					if(Input.GetKey(KeyCode.K))
						OnGasDown(gasButton);
				}


			}
		}else{

			// After the round ends, any held gas is released so the wheels stop being driven.
			if(isGasOn)
				OnGasUp(gasButton);
		}
		if(!GameData.isStop)
		{
			// Time runs down by frame time unless paused. The display truncates and clamps at
			// zero: 12.7 shows "Time:12s", and -0.3 shows "Time:0s".
			GameData.gameTime-=Time.deltaTime;
            int gameTime = (int)GameData.gameTime;
			if(gameTime<0)
			{
                gameTime=0;
			}
			Timetext.text="Time:"+gameTime.ToString()+"s";
			Timetext.Commit();
		}

		// The pan angle maps to a fraction of a full turn. Example: angle 90 with maxSteer 30
		// gives -7.5 degrees. On PC the horizontal axis, from -1 to 1, overrides this.
		carTarget.wfl.steerAngle=-(pan.angle/360)* carTarget.maxSteer;
		carTarget.wfr.steerAngle=-(pan.angle/360)* carTarget.maxSteer;
		if(GameData.isPC)
        {
            carTarget.wfl.steerAngle = Input.GetAxis("Horizontal") * carTarget.maxSteer;
            carTarget.wfr.steerAngle = Input.GetAxis("Horizontal") * carTarget.maxSteer;
        }

       
		// Lights are on while braking. Under forward torque, steering past 5 degrees either way
		// overrides them to light one side only, the right side for positive angles.
		if(carTarget.leftLight!=null)
		{
		if(carTarget.nowCarBreakToque==100)
		{
			carTarget.leftLight.enabled=true;
			carTarget.rightLight.enabled=true;
		}else
		{
			carTarget.leftLight.enabled=false;
			carTarget.rightLight.enabled=false;
		}
		if(carTarget.wfl.motorTorque>0)
		{
			if(carTarget.wfl.steerAngle>5)
			{
				carTarget.rightLight.enabled=true;
				carTarget.leftLight.enabled=false;
			}if(carTarget.wfl.steerAngle<-5)
			{
				carTarget.rightLight.enabled=false;
				carTarget.leftLight.enabled=true;
			}
		}
		}

		// With no drive torque, every wheel gets the current brake torque, and engine pitch and
		// volume fall by 0.01 per frame toward 0.5 and 0 until the sound stops. With any torque,
		// including reverse, the brakes release and pitch and volume climb toward 0.95 and the
		// sound setting. Only OnGasDown starts the sound.
		if( carTarget.wfr.motorTorque==0)
		{
			carTarget.wfl.brakeTorque= carTarget.nowCarBreakToque;
			carTarget.wfr.brakeTorque= carTarget.nowCarBreakToque;
			carTarget.wbl.brakeTorque= carTarget.nowCarBreakToque;
			carTarget.wbr.brakeTorque= carTarget.nowCarBreakToque;
            if (carTarget.motoSound.pitch > 0.5f)
            {
                carTarget.motoSound.pitch -= 0.01f;
            }
            if (carTarget.motoSound.volume > 0.01f)
            {
                carTarget.motoSound.volume -= 0.01f;
            }
			else
			{
                carTarget.motoSound.volume = 0;
				isMotoSoundPlaying = false;
                carTarget.motoSound.Stop();
			}
		}else{
			carTarget.wfl.brakeTorque= 0;
			carTarget.wfr.brakeTorque= 0;
			carTarget.wbl.brakeTorque= 0;
			carTarget.wbr.brakeTorque= 0;
			if(carTarget.motoSound.pitch<0.95f)
			{
                carTarget.motoSound.pitch+=0.01f;
			}
			if(carTarget.motoSound.volume<GameData.soundValue)
			{
                carTarget.motoSound.volume += 0.01f;
			}
		}

	}

	/// <summary>
	/// Spawns a copy of the time text 2 units lower and 1 unit back in z, keeping its rotation.
	/// </summary>
	public void DecreateTime()
	{
		Instantiate(
			Timetext.gameObject,
			new Vector3(Timetext.transform.position.x,Timetext.transform.position.y-2,Timetext.transform.position.z-1), 
			Timetext.transform.localRotation);
	}

}

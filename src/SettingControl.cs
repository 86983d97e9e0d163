/*
 * Runs the settings screen. On and off buttons set the sound-effect and music flags in GameData,
 * turn a pointer sprite to 0 degrees for on or 225 for off, mute the camera's music source to
 * match, and save the setting to PlayerPrefs. The back button, and Escape on Android, return to
 * StartSurface.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour {
	public tk2dUIItem soundOn;
	public tk2dUIItem soundOff;
	public tk2dSprite soundPointer;
	


	
	public tk2dUIItem BgmOn;
	public tk2dUIItem BgmOff;
	public tk2dSprite bgmPointer;
	
	Vector2 begin;
	public tk2dUIItem b_Goback;
	
	private void OnEnable(){
		b_Goback.OnClick+=StartSuiface;
		soundOn.OnClick+=SetSoundStateOn;
		soundOff.OnClick+=SetSoundStateOff;
		BgmOn.OnClick+=SetBGMStateOn;
		BgmOff.OnClick+=SetBGMStateOff;
	}
	private void OnDisable(){
		b_Goback.OnClick-=StartSuiface;
		soundOn.OnClick-=SetSoundStateOn;
		soundOff.OnClick-=SetSoundStateOff;
		BgmOn.OnClick-=SetBGMStateOn;
		BgmOff.OnClick-=SetBGMStateOff;
	}
	
	
	void Start () {
		SetPointer(true);
		SetPointer(false);
		// Music volume is forced to full here, replacing the camera volume that SetPointer(false)
		// set one line earlier.
		GameData.bgmValue=1f;
		Camera.main.audio.mute=!GameData.isOnBgm;
		Camera.main.audio.volume=GameData.bgmValue;
	}
	
	
	void Update () 
	{
		// Escape is checked on key release, and only on Android.
		if(Application.platform==RuntimePlatform.Android){
			if (Input.GetKeyUp (KeyCode.Escape)) 
			{
				Application.LoadLevel("StartSurface");

			}
			if(Input.GetKeyUp(KeyCode.Menu)){
				
			}
			if(Input.touchCount>0){
				
			}
		}
	}
	void OnGUI () 
	{ 
		
	}
	
	/// <summary>
	/// Only the music branch touches audio, applying the mute flag and volume to the main camera's
	/// source; the sound branch only turns its pointer.
	/// </summary>
	private void SetPointer(bool isSound){
		
		if(isSound){
			if(GameData.isOnSound){
				soundPointer.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
			}else{
				soundPointer.transform.localRotation=Quaternion.Euler(new Vector3(0,0,225));
			}
		}else{
			if(GameData.isOnBgm){
				bgmPointer.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
			}else{
				bgmPointer.transform.localRotation=Quaternion.Euler(new Vector3(0,0,225));
			}
			Camera.main.audio.mute=!GameData.isOnBgm;
			Camera.main.audio.volume=GameData.bgmValue;
		}

	}
	private void IncreaseSound(){
		if(!GameData.isOnSound){
			SetSoundState();			
		}
		if(GameData.soundValue<0.801){
			GameData.soundValue+=0.2f;
			SetPointer(true);
			SaveSoundSetting();
		}
	}
	private void DecreaseSound(){
		if(!GameData.isOnSound){
			SetSoundState();			
		}
		if(GameData.soundValue>0.4){
			GameData.soundValue-=0.2f;
			SetPointer(true);
			SaveSoundSetting();
		}
	}
	
	private void IncreaseBGM(){
		if(!GameData.isOnBgm){
			SetBGMState();			
		}
		if(GameData.bgmValue<0.801){
			GameData.bgmValue+=0.2f;
			SetPointer(false);
			Camera.main.audio.volume=GameData.bgmValue;
			SaveBgmSetting();
		}
	}
	private void DecreaseBGM(){
		if(!GameData.isOnBgm){
			SetBGMState();			
		}
		if(GameData.bgmValue>0.4){
			GameData.bgmValue-=0.2f;
			SetPointer(false);
			Camera.main.audio.volume=GameData.bgmValue;
			SaveBgmSetting();
		}
	}
	/// <summary>
	/// The on flag is folded into the saved number by adding 1: music on at 0.6 saves 1.6, and
	/// music off at 0.6 saves 0.6.
	/// </summary>
	private void SaveBgmSetting(){
		if(GameData.isOnBgm){
			PlayerPrefs.SetFloat("BgmValue",GameData.bgmValue+1f);
		}else{
			PlayerPrefs.SetFloat("BgmValue",GameData.bgmValue);
		}
	}
	private void SaveSoundSetting(){
		if(GameData.isOnSound){
			PlayerPrefs.SetFloat("SoundValue",GameData.soundValue+1f);
		}else{
			PlayerPrefs.SetFloat("SoundValue",GameData.soundValue);
		}
	}
	
	private void StartSuiface(){
		Application.LoadLevel ("StartSurface");
	}
		
	private void SetSoundState(){
		GameData.SetSound(!GameData.isOnSound);
		SetPointer(true);
		SaveSoundSetting();
	}
	
	private void SetSoundStateOn(){
		// Sound goes through GameData.SetSound rather than assigning the flag here, unlike the
		// music handlers below.
		GameData.SetSound(true);
		SetPointer(true);
		SaveSoundSetting();
	}
	private void SetSoundStateOff(){
		GameData.SetSound(false);
		SetPointer(true);
		SaveSoundSetting();
	}
	
	private void SetBGMState(){
		GameData.isOnBgm=!GameData.isOnBgm;
		Camera.main.audio.mute=!GameData.isOnBgm;
		SetPointer(false);
		SaveBgmSetting();
	}
	
	/// <summary>
	/// Order matters: the flag is set before the mute and the pointer read it, and saving last
	/// stores the new state.
	/// </summary>
	private void SetBGMStateOn(){
		GameData.isOnBgm=true;
		Camera.main.audio.mute=!GameData.isOnBgm;
		SetPointer(false);
		SaveBgmSetting();
	}
	private void SetBGMStateOff(){
		GameData.isOnBgm=false;
		Camera.main.audio.mute=!GameData.isOnBgm;
		SetPointer(false);
		SaveBgmSetting();
	}
}

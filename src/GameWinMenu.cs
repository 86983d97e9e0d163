/*
 * Runs the level-complete screen: Start turns the finish time into zero to three stars, pops them
 * in 0.8 seconds apart with a rising chime each, then grows the five buttons and plays the win
 * jingle. The best grade per level is saved to PlayerPrefs. Once the buttons show, arrow keys
 * cycle a focus over them and Enter runs the focused action.
 */
using UnityEngine;
public class GameWinMenu : MonoBehaviour{
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public tk2dUIItem nextButton;
	public tk2dUIItem resetButton;
	
	public tk2dUIItem chooseButton;
	public tk2dUIItem backButton;
	public tk2dUIItem moreGames;
	public float showtime;
	public AudioSource starSound;
	public AudioSource winSound;
	private bool isShow=false;
	
	/// <summary>
	/// Focus slots: 0 next, 1 reset, 2 choose, 3 back, 4 more games. At -1 nothing is focused and
	/// Enter does nothing; the first Down gives 0, and the first Up wraps to 4.
	/// </summary>
	private int focusIndex=-1;
	private float focusScale=1.2f;
	public GameObject loadingPlayerPrefs;
	void OnEnable(){
		chooseButton.OnClick+=GameData.LoadChooseLevel;
		backButton.OnClick+=GameData.LoadStartSurface;
		moreGames.OnClick+=GameData.MoreGames;
	}
	void OnDisable(){
		chooseButton.OnClick-=GameData.LoadChooseLevel;
		backButton.OnClick-=GameData.LoadStartSurface;
		moreGames.OnClick-=GameData.MoreGames;	
	}
	/// <summary>
	/// Thresholds are checked best first, so a gameTime at or above winGold gives 3. A grade is
	/// stored only if it is higher than the saved one. The default of -1 lets even a first grade-0
	/// finish be saved, which level buttons show as unlocked with no stars.
	/// </summary>
	private void SaveGrade(){
		int grade=0;
		if(GameData.gameTime>=GameData.winGold){
			grade=3;
		}else if(GameData.gameTime>=GameData.winGilver){
			grade=2;
		}else if(GameData.gameTime>=GameData.winCopper){
			grade=1;
		}else{
			grade=0;
		}
		if(GameData.isDebugVersioin){
			if(grade>PlayerPrefs.GetInt("DebugLevel"+GameData.currentLevel,-1)){
				PlayerPrefs.SetInt("DebugLevel"+GameData.currentLevel,grade);
			}
		}else{
			if(grade>PlayerPrefs.GetInt("Level"+GameData.currentLevel,-1)){
				PlayerPrefs.SetInt("Level"+GameData.currentLevel,grade);
			}
		}
	}
	
	void Start () 
	{
		// Stars and buttons start at zero scale so the tweens below can grow them.
		resetButton.OnClick+=this.OnReset;
		nextButton.OnClick+=this.OnNextLevel;
		s1.transform.localScale=new Vector3(0,0,1);
		s2.transform.localScale=new Vector3(0,0,1);
		s3.transform.localScale=new Vector3(0,0,1);
		nextButton.transform.localScale=new Vector3(0,0,1);
		backButton.transform.localScale=new Vector3(0,0,1);
		resetButton.transform.localScale=new Vector3(0,0,1);
		moreGames.transform.localScale=new Vector3(0,0,1);
		chooseButton.transform.localScale=new Vector3(0,0,1);
		if(GameData.gameTime>=GameData.winGold){
			showtime=2.4f;
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			iTween.ScaleTo(s2.gameObject,iTween.Hash("delay",1.6,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			iTween.ScaleTo(s3.gameObject,iTween.Hash("delay",2.4,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			// A zero-length move with a delay works as a timer: iTween calls the named method on
			// this object when it ends, so each chime fires as its star starts growing.
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",1.6,"time",0,"oncomplete","Play2"));
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",2.4,"time",0,"oncomplete","Play3"));
		}else if(GameData.gameTime>=GameData.winGilver){
			showtime=1.6f;
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			iTween.ScaleTo(s2.gameObject,iTween.Hash("delay",1.6,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",1.6,"time",0,"oncomplete","Play2"));
		}else if(GameData.gameTime>=GameData.winCopper){
			showtime=0.8f;
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
			iTween.MoveTo(this.gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
		}else{
			showtime=0;
		}
		// showtime is the last star's delay, so the buttons grow as that star does, or at once
		// when there are no stars. With no x or y given, this tween serves only for its oncomplete
		// call.
		iTween.ScaleTo(this.gameObject,iTween.Hash("delay",showtime,"oncomplete","ShowButton"));
		
		SaveGrade();
	}
	
	public void ShowButton(){
		iTween.ScaleTo(nextButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
		iTween.ScaleTo(resetButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
		iTween.ScaleTo(backButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
		iTween.ScaleTo(chooseButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
		iTween.ScaleTo(moreGames.gameObject,iTween.Hash("time",0.2,"x",1,"y",1,"EaseType","easeOutBack"));
		if(GameData.isOnBgm){
			winSound.volume=GameData.bgmValue;
			winSound.Play();
		}
		// Keyboard input in Update is ignored until this point.
		isShow=true;

	}
	
	public void OnNextLevel(){
		// The level is advanced before the loader runs, so the coroutine, started on this
		// component, loads the next level after one second.
		GameData.currentLevel++;
		GameData.InstantiateLoading();
		StartCoroutine(GameData.WaitAndLoadLevel(1f));
	}
	
	public void Play1(){
		if(GameData.isOnSound){
			starSound.pitch=1f;
			starSound.volume=GameData.soundValue;
			// Pitch rises per star: 1, 1.2 and 1.6 in Play1 to Play3. Stopping first makes a chime
			// that is still playing restart.
			starSound.Stop();
			starSound.Play();
		}
	}
	public void Play2(){
		if(GameData.isOnSound){
			starSound.pitch=1.2f;
			starSound.volume=GameData.soundValue;
			starSound.Stop();
			starSound.Play();
		}
	}
	public void Play3(){
		if(GameData.isOnSound){
			starSound.pitch=1.6f;
			starSound.volume=GameData.soundValue;
			starSound.Stop();
			starSound.Play();
		}
	}
	private void OnReset(){
		GameData.Reset();
		Application.LoadLevel(Application.loadedLevelName);
	}
	
		
	void Update () 
	{
		if(isShow){
			if(Input.GetKeyDown(KeyCode.UpArrow)){
				MoveFocus(false);
			}
			if(Input.GetKeyDown(KeyCode.DownArrow)){			
				MoveFocus(true);
			}
			if(Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.KeypadEnter)){	
				OnKeypadEnter();
			}
		}
	}
	private void OnKeypadEnter(){
		switch(focusIndex){
			case 0:
				OnNextLevel();
			break;
			case 1:
				OnReset();
			break;
			case 2:
				GameData.LoadChooseLevel();
			break;
			case 3:
				GameData.LoadStartSurface();
			break;
			case 4:
				GameData.MoreGames();
			break;
			default:
			break;
		}
	}
	/// <summary>
	/// Returns the old focused button to scale 1 before enlarging the new one to focusScale. The
	/// index wraps, so Down from 4 gives 0 and Up from 0 gives 4.
	/// </summary>
	private void MoveFocus(bool isDown){
		switch(focusIndex){
			case 0:
				nextButton.transform.localScale=new Vector3(1,1,1);
			break;
			case 1:
				resetButton.transform.localScale=new Vector3(1,1,1);
			break;
			case 2:
				chooseButton.transform.localScale=new Vector3(1,1,1);
			break;
			case 3:
				backButton.transform.localScale=new Vector3(1,1,1);
			break;
			case 4:
				moreGames.transform.localScale=new Vector3(1,1,1);
			break;
		}
		if(isDown){
			focusIndex++;
			if(focusIndex>4){
				focusIndex=0;
			}
		}else{
			focusIndex--;
			if(focusIndex<0){
				focusIndex=4;
			}
		}
		switch(focusIndex){
			case 0:
				nextButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
			case 1:
				resetButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
			case 2:
				chooseButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
			case 3:
				backButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
			case 4:
				moreGames.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
		}
		
	}
}

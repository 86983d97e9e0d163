/*
 * Pause menu: Start collapses and deactivates it, Show scales it in and sets GameData.isStop, and
 * Hide stops that tween, clears isStop and deactivates it. While the stop toggle is off, arrow
 * keys cycle focus over five buttons by enlarging one, and Enter runs the focused button's action.
 */
using UnityEngine;

public class StopMenu : MonoBehaviour {
	public tk2dUIItem continueButton;
	public tk2dUIItem retryButton;
	public tk2dUIItem chooseButton;
	public tk2dUIItem backButton;
	public tk2dUIItem moreGames;
	public tk2dSprite textSprite;
	public tk2dUIToggleButton stopButton;
	
	/// <summary>
	/// -1 means no focus; from it the first Down selects continue (0) and the first Up wraps to
	/// more games (4).
	/// </summary>
	private int focusIndex = -1;
	private float focusScale = 1.2f;
	
	
	private void OnEnable ()
	{
		backButton.OnClick += GameData.LoadStartSurface;
		chooseButton.OnClick += GameData.LoadChooseLevel;
		moreGames.OnClick += GameData.MoreGames;
	}
	
	private void OnDisable ()
	{
		backButton.OnClick -= GameData.LoadStartSurface;
		chooseButton.OnClick -= GameData.LoadChooseLevel;
		moreGames.OnClick -= GameData.MoreGames;
	}
	
	

	private void ContinueGame(){
		// Update reads menu keys only while this toggle is off, so setting it on ends keyboard
		// handling here.
		stopButton.IsOn=true;
	}
	
	// Use this for initialization
	void Start () {
		continueButton.OnClick += ContinueGame;
		retryButton.OnClick += OnReset;
		// Deactivating fires OnDisable, so the back, choose and more-games handlers are live only
		// while the menu is shown.
		this.transform.localScale = new Vector3(0, 0, 1.0f);
		this.gameObject.active = false;
	}

	// Update is called once per frame
	void Update () {
		if(!stopButton.IsOn){
			if( Input.GetKeyDown(KeyCode.UpArrow) ){
				MoveFocus(false);
			}
			if( Input.GetKeyDown(KeyCode.DownArrow) ){
				MoveFocus(true);
			}
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)){
				OnKeypadEnter();
			}
		}
	}

	/// <summary>
	/// Restores the old focused button to scale 1, steps the index with wrap-around in 0..4, then
	/// enlarges the new one by focusScale; Down from 4 gives 0.
	/// </summary>
	void MoveFocus(bool isDown){
		switch(focusIndex){
			case 0:
				continueButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 1:
				retryButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 2:
				chooseButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 3:
				backButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 4:
				moreGames.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
		}
	
		if(isDown){
			focusIndex++;
			if(focusIndex > 4){
				focusIndex = 0;
			}
		}else{
			focusIndex--;
			if(focusIndex < 0){
                focusIndex = 4;
			}
		}
		switch(focusIndex){
			case 0:
				continueButton.transform.localScale = new Vector3(focusScale, focusScale, focusScale);
				break;
			case 1:
				retryButton.transform.localScale = new Vector3(focusScale, focusScale, focusScale);
				break;
			case 2:
				chooseButton.transform.localScale = new Vector3(focusScale, focusScale, focusScale);
				break;
			case 3:
				backButton.transform.localScale = new Vector3(focusScale, focusScale, focusScale);
				break;
			case 4:
				moreGames.transform.localScale = new Vector3(focusScale, focusScale, focusScale);
				break;
		}
	}
	
	private void OnKeypadEnter(){
		switch(focusIndex){
			case 0:
				ContinueGame();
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
		}
	}
	
	void OnReset(){
        GameData.Reset();
		// Restarts the level by reloading the scene currently loaded, after GameData.Reset.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Show(){
		this.gameObject.active = true;
		this.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
		GameData.isStop = true;
		// The tween is named so Hide can stop it before it finishes.
		iTween.ScaleTo(this.gameObject, iTween.Hash("name", "stopmenu", "time", 0.3, "x", 1, "y", 1, "EaseType", "easeOutBack"));
		focusIndex = -1;
	}
	
	public void Hide(){
		iTween.StopByName("stopmenu");
		this.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
		GameData.isStop = false;
		this.gameObject.active = false;
		// Show only resets the index, so the focused button is returned to normal size here or it
		// would stay enlarged next time.
		switch(focusIndex){
			case 0:
				continueButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 1:
				retryButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 2:
				chooseButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 3:
				backButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
			case 4:
				moreGames.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				break;
		}
	}
}

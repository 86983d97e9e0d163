/*
 * Shows the game-over panel once, when GameData.isGameOver is set or gameTime runs out. It scales
 * the panel in with iTween and pauses the timer through GameData.isStop. When music is on, a named
 * half-second iTween on the object ends by calling PlayGameOverSound through its oncomplete
 * callback. Buttons load scenes through GameData. While game over holds, the arrow keys move a
 * highlighted focus among the four buttons and Enter triggers the focused one.
 */
using UnityEngine;




public class GameOverMenu : MonoBehaviour {

	public tk2dUIItem chooseButton;
	public tk2dUIItem retryButton;
	public tk2dUIItem backButton;
	public tk2dUIItem moreGames;
	public tk2dSprite textSprit;
	public  AudioSource gameOverSound;

	public bool isOn=false;

	/// <summary>
	/// Focus steps through the four buttons, 0 to 3, with wrap-around.
	/// </summary>
	int focusIndex = -1;//-1,eat nothing;0:retry;1:chooseLevel;2:mainMenu;3:moreGame;
	float focusScale=1.2f;
	void OnEnable()
	{
		backButton	.OnClick+=GameData.LoadStartSurface;
		chooseButton.OnClick+=GameData.LoadChooseLevel;
        moreGames.OnClick += GameData.MoreGames;
	}
	void OnDisable()
	{
		backButton	.OnClick-=GameData.LoadStartSurface;
		chooseButton.OnClick-=GameData.LoadChooseLevel;
        moreGames.OnClick -= GameData.MoreGames;
	}
	// Use this for initialization
	void Start () {
		// The panel starts collapsed in x and y. Retry is subscribed here rather than in OnEnable.
		transform.localScale=new Vector3(0,0,1);
		retryButton.OnClick+=OnReSet;
	}
	void OnReSet()
	{
		GameData.Reset();
		// Reloads the current scene after clearing the round flags. GameMain.Start then sets time
		// and medals again.
		Application.LoadLevel(Application.loadedLevelName);
	}
	// Update is called once per frame
	void Update () {
		if(GameData.isGameOver &&!isOn)
		{
			Show();
			isOn = true;
			if(GameData.isOnBgm)
			{
				iTween.MoveTo(gameObject,iTween.Hash("name","playGameOverSound","time",0.5,"oncomplete","PlayGameOverSound"));
			}
		}
		// The timeout path also sets isGameOver, which turns on the keyboard focus handling below.
		// isOn keeps Show from running again every frame.
		if(GameData.gameTime<=0 &&!isOn)
		{
			Show();
			isOn = true;
            GameData.isGameOver = true;
			if(GameData.isOnBgm)
			{
				iTween.MoveTo(gameObject,iTween.Hash("name","playGameOverSound","time",0.5,"oncomplete","PlayGameOverSound"));
			}
		}

		if(GameData.isGameOver)
		{

			if(Input.GetKeyDown(KeyCode.UpArrow))
			{
				MoveFocus(false);
			}
			if(Input.GetKeyDown(KeyCode.DownArrow))
			{
				MoveFocus(true);
			}
			if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				OnKeypadEnter();
			}
		}


	}
	void MoveFocus(bool isDown)
	{
		// Unscales the old focus first. From the initial -1 nothing matches, so the first Down
		// lands on retry (0) and the first Up on more games (3).
		switch(focusIndex)
		{
		case 0:
			retryButton.transform.localScale=new Vector3(1,1,1);
			break;
		case 1:
			chooseButton.transform.localScale=new Vector3(1,1,1);
			break;
		case 2:
			backButton.transform.localScale=new Vector3(1,1,1);
			break;
		case 3:
			moreGames.transform.localScale=new Vector3(1,1,1);
			break;



		}
		if(isDown)
		{
			focusIndex++;
			if(focusIndex>3)
			{
				focusIndex=0;
			}
		}else
		{
			focusIndex--;
			if(focusIndex<0)
			{
				focusIndex=3;
			}
		}
		switch(focusIndex)
		{
		case 0:
			retryButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
		case 1:
			chooseButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
		case 2:
			backButton.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
		case 3:
			moreGames.transform.localScale=new Vector3(focusScale,focusScale,focusScale);
			break;
			
			
			
		}
	}
	/// <summary>
	/// With no focus yet (-1), Enter matches no case and does nothing.
	/// </summary>
	void OnKeypadEnter()
	{
		switch(focusIndex)
		{
		case 0:
			OnReSet();
			break;
		case 1:
			GameData.LoadChooseLevel();
			break;
		case 2:
			GameData.LoadStartSurface();
			break;
		case 3:
			GameData.MoreGames();
			break;
			
			
			
		}
	}
	public void PlayGameOverSound()
	{
		// Plays once at the music volume rather than the sound volume.
		gameOverSound.volume=GameData.bgmValue;
        gameOverSound.loop = false;
		gameOverSound.Play();
	}
	
	public void Show()
	{

		// Resetting to zero before easing in with overshooting easeOutBack makes repeated calls
		// restart the animation. Hide stops the named tween so it cannot grow the panel after it
		// collapses.
		transform.localScale=new Vector3(0,0,1);
		GameData.isStop=true;
		iTween.ScaleTo(gameObject,iTween.Hash("name","gameovermenu","time",0.5,"x",1,"y",1,"EaseType","easeOutBack"));
	}
	public void Hide()
	{
		iTween.StopByName("gameovermenu");
		transform.localScale=new Vector3(0,0,1);
		GameData.isStop=false;
	}
}

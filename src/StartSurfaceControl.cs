/*
 * Drives the start screen: on Start it hands its loading object to shared GameData, reads sound
 * and music settings from PlayerPrefs into GameData, and slides three buttons in. Clicks are wired
 * in OnEnable and unwired in OnDisable, leading to the choose-level, setting or help scenes or to
 * GameData.MoreGames; on the Windows player, Escape quits.
 */
using UnityEngine;
using System.Collections;

public class StartSurfaceControl : MonoBehaviour {
    
	public tk2dUIItem b_StartGame;
	public tk2dUIItem b_MoreGame;
	public tk2dUIItem b_Setting;
	public tk2dUIItem b_Help;
    public GameObject loadingPlayerPrefs;
	// Use this for initialization
	void Start () {
        GameData.loadingPlayerPrefs = this.loadingPlayerPrefs;
        ReadPlayerPrefs();
		StartCoroutine(ShowMovie());
	}
	
	// Update is called once per frame
	void Update () {
        if ((Application.platform == RuntimePlatform.WindowsPlayer) && Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
	
	private void OnEnable ()
	{
		// OnDisable removes these same delegates, so re-enabling the object does not stack
		// duplicate handlers.
		b_StartGame.OnClick += StartGame;
        b_MoreGame.OnClick += GameData.MoreGames;
        b_Setting.OnClick += Setting;
        b_Help.OnClick += OnHelp;
	}
	
	private void OnDisable ()
	{
		b_StartGame.OnClick -= StartGame;
        b_MoreGame.OnClick -= GameData.MoreGames;
        b_Setting.OnClick -= Setting;
        b_Help.OnClick -= OnHelp;
	}

    private void StartGame()
    {
        // With sound on, the music stops and the click sound gets 1.5 s to play before the scene
        // loads; with sound off the load follows a zero-second wait.
        if(GameData.isOnSound){
			Camera.main.audio.Stop();
			b_StartGame.audio.volume = GameData.soundValue;
			b_StartGame.audio.Play();
			StartCoroutine(WaitAndLoadChooseLevel(1.5f));
		}else{
			StartCoroutine(WaitAndLoadChooseLevel(0));
		}
        
    }

	public IEnumerator WaitAndLoadChooseLevel(float sec){
		yield return new WaitForSeconds(sec);
        Application.LoadLevel("ChooseLevel");
	}
	
	private void Setting()
	{
		Application.LoadLevel("Setting");
		Debug.Log("Setting");
	
	}

    private void OnHelp()
    {
        Debug.Log("Help");
        Application.LoadLevel("Help");
    }


    //讀取設定
	private void ReadPlayerPrefs()
    {

        //判斷是否使用PC
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameData.isPC = true;
        }
        if (Application.systemLanguage == SystemLanguage.English)
        {
            GameData.isEnglisgVersion = true;
        }

		//設定音效
		float soundValue = PlayerPrefs.GetFloat("SoundValue", 2);
		if(soundValue > 1.001f){
			GameData.isOnSound = true;
		}else{
			GameData.isOnSound = false;
		}
		GameData.soundValue = 1.0f;
		
		//設定背景音
		float bgmValue = PlayerPrefs.GetFloat("BgmValue", 2);
		if(bgmValue > 1.001f){
			GameData.isOnBgm = true;
		}else{
			GameData.isOnBgm = false;
		}
		GameData.bgmValue = 1.0f;
		Camera.main.audio.mute = !GameData.isOnBgm;
		Camera.main.audio.volume = GameData.bgmValue;
		
    }

    IEnumerator ShowMovie()
    {
        float m_time = 1.0f;
		// MoveFrom starts each button at the given point and moves it back to its placed position
		// over one second; x of 2, 4 and 6 makes the three arrive from different distances.
		iTween.MoveFrom(b_StartGame.gameObject, new Vector3(2.0f, b_StartGame.transform.position.y - 4.0f, b_StartGame.transform.position.z), m_time);
        iTween.MoveFrom(b_Help.gameObject, new Vector3(4.0f, b_Help.transform.position.y - 6.0f, b_Help.transform.position.z), m_time);
        iTween.MoveFrom(b_MoreGame.gameObject, new Vector3(6.0f, b_MoreGame.transform.position.y - 8.0f, b_MoreGame.transform.position.z), m_time);

	

        yield return new WaitForSeconds(0);
    }

    
}

/*
 * Holds game-wide state as static fields shared across scenes: pause, game-over and win flags,
 * audio settings, remaining time, medal values and the current level. Scripts read and write these
 * fields directly. The static methods load scenes by name. Because the fields are static, values
 * survive scene loads until overwritten, which is why Reset exists for the round flags.
 */
using UnityEngine;
using System.Collections;

public class GameData : MonoBehaviour {

	public static bool isStop=false;
	public static bool isGameOver=false;
	public static bool isWin=false;

	public static bool isDebugVersioin=false;
	public static bool isEnglisgVersion=false;
	public static bool isOnSound=true;
	public static bool isOnBgm=true;

	public static float soundValue=1;
	public static float bgmValue=1;

	public static bool isPC = false;

	public static float gameTime=30;

	public static int winGold=20;
	public static int winGilver=10;
	public static int winCopper=5;

	public static GameObject loadingPlayerPrefs ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Clears only the round flags. gameTime and the medal values are set again by GameMain.Start.
	/// </summary>
	public static void Reset()
	{
		isGameOver=false;
		isStop=false;
		isWin=false;
	}

	public static int currentLevel = 1;

	public static void SetSound(bool isOn)
	{
		isOnSound = isOn;
		tk2dUIAudioManager.Instance.SetSound(isOn);
	}

	/// <summary>
	/// Must run through StartCoroutine. After waitTime seconds it loads a scene named from
	/// currentLevel; for example, 3 loads "Level3".
	/// </summary>
	public static System.Collections.IEnumerator WaitAndLoadLevel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("Level"+currentLevel.ToString());
	}

	public static System.Collections.IEnumerator Wait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
	}
	public static void InstantiateLoading()
	{
		GameObject.Instantiate(loadingPlayerPrefs);
	}
	public static void MoreGames()
	{
        Debug.Log("MoreGame");
	}
	public static void LoadChooseLevel()
	{
		Application.LoadLevel("ChooseLevel");
	}
	public static void LoadStartSurface()
	{
		Application.LoadLevel("StartSurface");
	}
}

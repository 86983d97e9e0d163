/*
 * Sets up one level-select button from its saved grade: it shows 0 to 3 lit stars, or a lock with
 * no number when the level is unplayed and still locked. Debug builds read their own grade keys
 * and unlock every button.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour {
	public tk2dUIItem button;
	public tk2dTextMesh levelNum;
	public tk2dSprite lockLevel;
	public tk2dSprite star1;
	public tk2dSprite star2;
	public tk2dSprite star3;
	private int level=-1;
	private int grade=-1;

	void OnEnable(){
		// Everything from the eighth character of the button's name on must be an integer. A
		// seven-character prefix followed by 12 gives level 12, and a non-numeric tail makes
		// ToInt32 throw.
		level=System.Convert.ToInt32(button.name.Substring(7));//get the level by button's name
		if(GameData.isDebugVersioin){
			grade=PlayerPrefs.GetInt("DebugLevel"+level.ToString(),-1);//get grade 
		}else{
			grade=PlayerPrefs.GetInt("Level"+level.ToString(),-1);//get grade 
		}
		switch(grade){
			case -1:
				star1.spriteId=star1.GetSpriteIdByName("DarkStar");
				star2.spriteId=star2.GetSpriteIdByName("DarkStar");
				star3.spriteId=star3.GetSpriteIdByName("DarkStar");
				// An unplayed level opens if it is level 1 or if the previous level has at least
				// one star under its non-debug key. A grade of 0 there keeps this one locked.
				if(level==1||PlayerPrefs.GetInt("Level"+(level-1).ToString(),-1)>0){
					levelNum.text=level.ToString();
					levelNum.Commit();
					lockLevel.renderer.enabled=false;
					button.OnClick+=LoadLevel;
					button.enabled=true;
				}else{
					levelNum.text=string.Empty;
					levelNum.Commit();
					lockLevel.renderer.enabled=true;
					button.enabled=false;
				}
			break;
			case 0:
				levelNum.text=level.ToString();
				levelNum.Commit();
				lockLevel.renderer.enabled=false;
				star1.spriteId=star1.GetSpriteIdByName("DarkStar");
				star2.spriteId=star2.GetSpriteIdByName("DarkStar");
				star3.spriteId=star3.GetSpriteIdByName("DarkStar");
				button.OnClick+=LoadLevel;
			break;
			case 1:
				levelNum.text=level.ToString();
				levelNum.Commit();
				lockLevel.renderer.enabled=false;
				star1.spriteId=star1.GetSpriteIdByName("LightStar");
				star2.spriteId=star2.GetSpriteIdByName("DarkStar");
				star3.spriteId=star3.GetSpriteIdByName("DarkStar");
				button.OnClick+=LoadLevel;
			break;
			case 2:
				levelNum.text=level.ToString();
				levelNum.Commit();
				lockLevel.renderer.enabled=false;
				star1.spriteId=star1.GetSpriteIdByName("LightStar");
				star2.spriteId=star2.GetSpriteIdByName("LightStar");
				star3.spriteId=star3.GetSpriteIdByName("DarkStar");
				button.OnClick+=LoadLevel;
			break;
			case 3:
				levelNum.text=level.ToString();
				levelNum.Commit();
				lockLevel.renderer.enabled=false;
				star1.spriteId=star1.GetSpriteIdByName("LightStar");
				star2.spriteId=star2.GetSpriteIdByName("LightStar");
				star3.spriteId=star3.GetSpriteIdByName("LightStar");
				button.OnClick+=LoadLevel;
			break;
		}
		if(GameData.isDebugVersioin){
			levelNum.text=level.ToString();
			levelNum.Commit();
			lockLevel.renderer.enabled=false;
			// Removing before adding leaves exactly one LoadLevel handler, since the switch above
			// may already have added one.
			button.OnClick-=LoadLevel;
			button.OnClick+=LoadLevel;
			button.enabled=true;
		}
	}
	
	void OnDisable(){
		button.OnClick-=LoadLevel;
	}
	
	/// <summary>
	/// Passes the stored level to GameData and loads it after a two-second wait shown by the
	/// loading widget.
	/// </summary>
	private void LoadLevel(){
		GameData.currentLevel=level;
		GameData.InstantiateLoading();
		StartCoroutine(GameData.WaitAndLoadLevel(2f));
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}

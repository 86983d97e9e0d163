/*
 * Shows a row of help pages, sliding their parent sideways so one page is in view, with Prev and
 * Next buttons hidden at scale zero at either end. Start Game plays its click and loads the
 * ChooseLevel scene.
 */
using UnityEngine;
using System.Collections;

public class HelpControl : MonoBehaviour {
	public GameObject pagesParent;
	public GameObject[] helpPages;
	public tk2dUIItem btnPrePage;
	public tk2dUIItem btnNextPage;
	public tk2dUIItem b_StartGame; 
	public tk2dUIItem b_MoreGames;
	
	private int currentPage=0;
	private float deltaTime=0.5f;
	private int interval=50;
	public static bool scaleFlag=false;
	
	
	private void OnEnable(){
		b_StartGame.OnClick+=StartGame;
		b_MoreGames.OnClick+=GameData.MoreGames;
		btnPrePage.OnClick+=PrePage;
		btnNextPage.OnClick+=NextPage;
	}
	private void OnDisable(){
		b_StartGame.OnClick-=StartGame;
		b_MoreGames.OnClick-=GameData.MoreGames;
		btnPrePage.OnClick-=PrePage;
		btnNextPage.OnClick-=NextPage;
	}
	private void StartGame(){
		// With sound on, the menu music stops and the button clip gets 1.5 seconds to play before
		// the scene change. Otherwise loading starts with no wait.
		if(GameData.isOnSound){
			Camera.main.audio.Stop();
			b_StartGame.audio.volume=GameData.soundValue;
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
	
	
	void Start () 
	{
		Camera.main.audio.mute=!GameData.isOnBgm;
		Camera.main.audio.volume=GameData.bgmValue;
		
		// Page n sits at parent x = -3n, so page 2 puts the parent at -6; y and z stay as they
		// are.
		MovePages(-3*currentPage,deltaTime);
		btnPrePage.transform.localScale=new Vector3(0,0,0);
		if(helpPages.Length<=1){
			btnNextPage.transform.localScale=new Vector3(0,0,0);
		}
		
	}
	
	
	void Update () 
	{

	}
	
	private void ScalePages(float scale,float time=0.2f){
		for(int i=0;i<helpPages.Length;i++){
		}	
	}
	
	private void MovePages(float delta,float time){
		iTween.MoveTo(pagesParent,new Vector3(delta,pagesParent.transform.position.y,pagesParent.transform.position.z),time);	
	}
	
	private int GetCurrentPage(){
		return 0;
	}
	private void NextPage(){
		currentPage++;
		MovePages(-3*currentPage,0.3f);
		// Next hides on the last page, and Prev reappears on first leaving page 0, where it was
		// hidden.
		if(currentPage>=helpPages.Length-1){
			btnNextPage.transform.localScale=new Vector3(0,0,0);
		}
		if(currentPage==1){
			btnPrePage.transform.localScale=new Vector3(1,1,1);
		}
	}
	private void PrePage(){
		currentPage--;
		MovePages(-3*currentPage,0.3f);
		if(currentPage<=0){
			btnPrePage.transform.localScale=new Vector3(0,0,0);
		}
		// Length-2 is the page just before the last, where Next was hidden.
		if(currentPage==helpPages.Length-2){
			btnNextPage.transform.localScale=new Vector3(1,1,1);
		}
	}
	
    void OnGUI()
    {
    	
    }
}

/*
 * Drives a paged level-selection screen. The pages sit under one shared parent, and iTween slides
 * that parent sideways by three units per page, so page n rests at parent x = -3n. The previous
 * and next buttons change currentPage, move the parent, and hide themselves by scaling to zero at
 * either end. The menu and more-games buttons go to GameData static handlers. They are subscribed
 * in OnEnable and removed in OnDisable, so a disabled screen stops reacting.
 */
using UnityEngine;

public class ChooseLevelControl : MonoBehaviour {
	public GameObject[] pages;
	public GameObject pagesParent;

	public tk2dUIItem btnPrePage;
	public tk2dUIItem btnNextPage;

	int currentPage = 0;
	Vector3 begin;
	Vector3 tempPos;
	bool isTouch = false;

	public tk2dUIItem b_MainMenu;
    public tk2dUIItem b_MoreGames;

    public GameObject loadingPlayerPrefs;
	// Use this for initialization

	float deltaTime=0.5f;
	void OnEnable()
	{
		b_MainMenu.OnClick += GameData.LoadStartSurface;	
        b_MoreGames.OnClick += GameData.MoreGames;
		btnPrePage.OnClick += PrePage;
		btnNextPage.OnClick += NextPage;
	}
	void OnDisable()
	{
		b_MainMenu.OnClick -= GameData.LoadStartSurface;	
        b_MoreGames.OnClick -= GameData.MoreGames;
		btnPrePage.OnClick -= PrePage;
		btnNextPage.OnClick -= NextPage;
	}
	void Start () {
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
		Camera.main.audio.mute=!GameData.isOnBgm;
		Camera.main.audio.volume=GameData.bgmValue;
		// With currentPage at 0 the target x is 0, so this aligns the first page at start.
		MovePages(-3*currentPage,deltaTime);
		// Page 0 has nothing before it, so previous starts hidden. With one page or none, next is
		// hidden too.
		btnPrePage.transform.localScale=new Vector3(0,0,0);
		if(pages.Length<=1)
		{
			btnNextPage.transform.localScale=new Vector3(0,0,0);
		}

	}
	
	// Update is called once per frame
	int interval=100;

	void Update () {
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("StartSurface");
		}

	}
	
	void ScalePages(float scale,float time=0.2f)
	{
		for(int i = 0;i<pages.Length;i++)
		{
            iTween.ScaleTo (pages[i], new Vector3 (scale, scale, scale), 0.2f);
		}
	}
	void MovePages(float delta,float time)
	{
		iTween.MoveTo(pagesParent,new Vector3(delta,pagesParent.transform.position.y,pagesParent.transform.position.z),time);
	}

	int GetCurrentPage()
	{
		// Picks the page whose world x is nearest zero. It reads pages[0] first, so the array must
		// not be empty.
		float minDistance = Mathf.Abs(pages[0].transform.position.x);
		int minIndex = 0;
		for(int i = 1;i<pages.Length;i++)
		{
			if(minDistance>Mathf.Abs(pages[i].transform.position.x))
			{
				minIndex = i;
				minDistance = Mathf.Abs(pages[i].transform.position.x);
			}

        }
		return minIndex ;
	}

	void NextPage()
	{
		currentPage++;
		MovePages(-3*currentPage,0.3f);
		// Example: with 4 pages, reaching page 3 moves the parent to x = -9 and hides next. Going
		// from page 0 to 1 shows previous again.
		if(currentPage>=pages.Length-1)
			btnNextPage.transform.localScale=new Vector3(0,0,0);
		if(currentPage==1)
			btnPrePage.transform.localScale=new Vector3(1,1,1);
	}
	void PrePage()
	{
		currentPage--;
		MovePages(-3*currentPage,0.3f);
		if(currentPage<=0)
			btnPrePage.transform.localScale=new Vector3(0,0,0);
		if(currentPage==pages.Length-2)
			btnNextPage.transform.localScale=new Vector3(1,1,1);
	}

	void OnGUI()
	{
	}




}

/*
 * Declares a win once both stop cubes have held a vehicle for over a second and the vehicle cube2
 * last caught has a yaw within 20 degrees of this stage's, then pauses play and adds the win menu
 * under the UI manager.
 */
using UnityEngine;

public class StopStage : MonoBehaviour {
	public StopCube cube1;
	public StopCube cube2;
	public bool isShowCube;
	private bool winOver;
    private string notice;
	// Use this for initialization
	void Start () {
        if (!isShowCube)
        {
            cube2.renderer.enabled = false;
            cube1.renderer.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
		if( !winOver && !GameData.isGameOver && cube1.time > 1.0f && cube2.time > 1.0f ){
			// The 340 bound covers wrap-around: yaws 355 and 5 differ by 350 here, which still
			// counts as aligned.
			float angle =  Mathf.Abs(this.transform.eulerAngles.y - cube2.hitObject.transform.eulerAngles.y);
			if(angle < 20.0f || angle > 340.0f){
                winOver = true;
                GameData.isStop = true;
                GameData.isWin = true;
                GameObject tui = GameObject.Find("tk2dUIManager");
                GameObject goT = (GameObject)Instantiate(Resources.Load("Prefab/WinMenu"));
                goT.transform.parent = tui.transform;
			}
			
		}
	}

    void OnGUI()
    {
    }
}

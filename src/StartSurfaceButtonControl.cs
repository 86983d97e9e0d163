/*
 * Hides a picture and its text at start; OpenBox plays the "Open" clip, then after half the given
 * time restores both to full scale and tweens them in over the full time, returning that time to
 * the caller.
 */
using UnityEngine;
using System.Collections;

public class StartSurfaceButtonControl : MonoBehaviour {
	public tk2dSprite t_Pic;
	public tk2dSprite t_txt;
	public tk2dSpriteAnimator animator;
	public float deltaTime = 1.0f;
	// Use this for initialization
	void Start () {
		HidePic();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HidePic(){
		animator.Stop();
		t_Pic.transform.localScale = new Vector3(0, 0, 0);
		t_txt.transform.localScale = new Vector3(0, 0, 0);
	}

	public float OpenBox(float time = 1){
		deltaTime = time;
			animator.Play("Open");
			Debug.Log(this.gameObject.name + " Play Open Clip");
			StartCoroutine(ShowPic(deltaTime));
		return deltaTime;
	}

	IEnumerator ShowPic(float sec){
		// With time 1 the reveal starts 0.5 s after OpenBox and its tweens end 1.5 s after
		// OpenBox.
		yield return new WaitForSeconds( sec * 0.5f);
		t_txt.transform.localScale = new Vector3(1, 1, 1);
		iTween.MoveFrom(t_txt.gameObject, new Vector3(t_txt.transform.position.x, t_txt.transform.position.y + 0.08f, t_txt.transform.position.z), sec);

		t_Pic.transform.localScale = new Vector3(1, 1, 1);
		iTween.ScaleFrom(t_Pic.gameObject, new Vector3(0, 0, 0), sec);
	}


}

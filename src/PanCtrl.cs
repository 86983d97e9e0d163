using UnityEngine;

/// <summary>
/// Touch steering wheel: angle is in degrees, clamped to ±360, and springs back toward 0 at
/// backSpeed degrees per second when released.
/// </summary>
public class PanCtrl : MonoBehaviour {
	public float angle=0;
	private float nowAngle=0;
	public float backSpeed=50;
	private Vector2 panCenter;
	private Vector2 cPoint;
	private Vector2 sPoint;
	public Camera UIcamera;
	private bool isTouch=false;
	private int fId;
	private Touch nowTouch;
	private tk2dSprite sprite;
	private int fingerIndex=-1;
	// Use this for initialization
	void Start () {
		// The screen-space centre is taken once, so it does not follow the wheel if the wheel
		// moves later.
		Vector3 screenCenter=UIcamera.WorldToScreenPoint(transform.position);
		panCenter.Set(screenCenter.x,screenCenter.y);
		Debug.Log(panCenter);
		sprite=GetComponent<tk2dSprite>();
		sprite.color=new Color(1,1,1,0.6f);


		iTween.RotateTo(gameObject,new Vector3(0,0,180),Time.deltaTime);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Ray ray;
		bool isHit=false;
		if(isTouch==false){
			// Only a touch that begins on the collider grabs the wheel. Its fingerId is kept so
			// other fingers are ignored.
			for(int i=0;i<Input.touchCount;i++){
				Touch t=Input.GetTouch(i);
				ray=UIcamera.ScreenPointToRay(t.position);
				isHit=collider.Raycast(ray,out hit,100000000);
				if(isHit&&t.phase==TouchPhase.Began){
					isTouch=true;
					sprite.color=new Color(1,1,1,1);
					fId=t.fingerId;
					nowTouch=t;
					fingerIndex=i;
					cPoint.Set(nowTouch.position.x,nowTouch.position.y);
					cPoint=cPoint-panCenter;
					sPoint=cPoint;
					break;
				}
				
			}
		}else{
			for(int i=0;i<Input.touchCount;i++){
				Touch t=Input.GetTouch(i);
				if(t.phase==TouchPhase.Ended&&t.fingerId==fId){
					isTouch=false;
					sprite.color=new Color(1,1,1,0.6f);
					break;
				}
			}
		}			
			
			
		if(isTouch){
			foreach (Touch t in Input.touches) {
				if(t.fingerId==fId){
					cPoint=t.position;
				}
			}
			
			cPoint=cPoint-panCenter;
			int direction=0;
			// Vector2.Angle is unsigned, so the direction comes from the sine of the turn between
			// the old and new polar angles. From (100,0) to (100,10) it is positive, giving about
			// +5.7 degrees.
			float cPointAngle=Mathf.Atan2(cPoint.y,cPoint.x);
			float sPointAngle=Mathf.Atan2(sPoint.y,sPoint.x);
			if(Mathf.Sin(cPointAngle-sPointAngle)>0){
				direction=1;
			}else{
				direction=-1;
			}
			nowAngle=direction*Vector2.Angle(cPoint,sPoint);
			angle=angle+nowAngle;
			nowAngle=0;
			sPoint=cPoint;
			if(angle>360){
				angle=360;
			}
			if(angle<-360){
				angle=-360;
			}
			
			transform.rotation=Quaternion.Euler(new Vector3(0,0,angle));	
		}else{
			// Because of Ceil, the wheel comes to rest with angle in (-1, 0]. For example, 0.3
			// still rounds up to 1 and keeps turning back.
			if( Mathf.Ceil(angle)>0){
				angle=angle-backSpeed*Time.deltaTime;
			}
			if(Mathf.Ceil(angle)<0){
				angle=angle+backSpeed*Time.deltaTime;
			}
			transform.rotation=Quaternion.Euler(new Vector3(0,0,angle));
		}
		// During play any Horizontal axis input overwrites angle, and axis 1 gives -90. The
		// transform shows this value on the next frame.
		if(!GameData.isStop&&!GameData.isGameOver&&!GameData.isWin&&Input.GetAxis("Horizontal")!=0){
			angle=Input.GetAxis("Horizontal")*-90f;
		}
	}
}

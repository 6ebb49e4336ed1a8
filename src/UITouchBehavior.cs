/*
 * Reads touch input each frame and publishes gesture values in static fields for other components.
 * One finger feeds ampX, an eased horizontal drag amount. Two fingers feed ampDIS, the change in
 * finger distance since the pinch base was taken; DoubleTouchDone shows that a base exists.
 * onlyTouchAndEnd is set when a touch ends without having counted as a move. With no touches, ampX
 * eases toward zero and ampDIS is cleared.
 */
using UnityEngine;

public class UITouchBehavior : MonoBehaviour {
	public static float ampDIS;

	public static float dis;
	public static float dis_temp;
	public bool show;
	private float timer;
	private float touchTimer;
	public static bool isTouch;
	public static bool DoubleTouchDone;
	public float ampDISMin;
	public float ampDISMax;

	public static bool onlyTouchAndEnd;

	public float ampX_ADDTIVE = 1f;
	public float ampDIS_ADDTIVE = 1f;

	// Use this for initialization
	void Start () {
	
	}

	public static float ampX=0;
	void touchMovveTimer(){
		touchTimer += Time.deltaTime;
	}





	private bool isBegin;
	private bool isMove;
	// Update is called once per frame
	void Update () {
		// Copying the tap flag into a public field shows it in the Inspector.
		show = onlyTouchAndEnd;
		if(Input.touchCount>0){
			isTouch = true;
		} else {
			isTouch = false;
		}



		//单击、移动
		if(Input.touchCount==1){
			if(touchBegan (0)){
			isBegin = true;
			isMove = false;
			touchTimer = 0;
			}
			if(touchMoved(0)){
				// ampX moves toward the finger's horizontal delta times ampX_ADDTIVE by a fraction
				// of deltaTime*6 per frame, which smooths jitter.
				ampX = Mathf.Lerp(ampX ,Input.GetTouch(0).deltaPosition.x*ampX_ADDTIVE,Time.deltaTime*6);
				touchTimer += Time.unscaledDeltaTime;
				// A touch counts as a drag only after more than 0.05 s of unscaled moving time;
				// shorter movement still ends as a tap.
				if(touchTimer>.05f){
					isBegin = false;
					isMove = true;
					onlyTouchAndEnd = false;
				}
			}			
			if(touchEnded(0)){
				if(isBegin && !isMove){
					onlyTouchAndEnd = true;
				} else{
					onlyTouchAndEnd = false;
				}
				touchTimer=0;
			}
		}




		//双击、移动
		if(Input.touchCount>1){
			// A new pinch is recognised only when both fingers begin in the same frame.
			if(touchBegan (0) && touchBegan (1)){
				DoubleTouchDone = false;
				isBegin = true;
				isMove = false;
				touchTimer=0;
			}
		if(touchMoved (0) || touchMoved (1)){
				touchTimer+=Time.unscaledDeltaTime;
					if(touchTimer>.05f){
					isBegin = false;
					isMove = true;
					onlyTouchAndEnd = false;
					}

			Vector3 a;
			Vector3 b;
			a = touchPosition (0);
			b = touchPosition (1);
			dis = distance (a,b);

			// The first moving frame after a reset stores the base distance, so ampDIS starts at
			// 0. For example, base 200 px and now 260 px with factor 1 give ampDIS 60.
			if(!DoubleTouchDone){
				dis = distance (a,b);
			dis_temp = dis;
				DoubleTouchDone = true;
			}
				ampDIS = (dis - dis_temp)*ampDIS_ADDTIVE;
		}
			// Lifting either finger clears the base, so the next move takes a fresh base distance.
			if(touchEnded (0) || touchEnded (1)){
			DoubleTouchDone = false;
				ampDIS = 0;
			}

			if(touchEnded (0) && touchEnded (1)){
					if(isBegin && !isMove){
						onlyTouchAndEnd = true;
					} else{
						onlyTouchAndEnd = false;
					}
					touchTimer=0;
			}




		}
		disTIMER ();
		if(!isTouch){
			ampX = Mathf.Lerp (ampX,0f,10f*Time.deltaTime);
			ampDIS = 0;
		}

	}
		/// <summary>
		/// Advances timer and wraps it back to 0 once it exceeds 0.02 s.
		/// </summary>
		void disTIMER(){
		if(timer>.02f){
			timer=0;
		} else {
			timer+=Time.deltaTime;
		}
		}

		void lerpStop(float f,float speed){
		f = Mathf.Lerp(f,0f,speed*Time.deltaTime);
		}

		//------工具---------
		Vector3 touchPosition(int num){
			return Input.GetTouch (num).position;

		}

		int touchCount(){
			return Input.touchCount;
		}

		/// <summary>
		/// The one- and two-argument overloads measure from this object's world position.
		/// </summary>
		float distance(GameObject target){
			return Vector3.Distance(target.transform.position,transform.position);
		}

		float distance(Vector3 target){
			return Vector3.Distance(target,transform.position);
		}
		
		float distance(Vector3 t1,Vector3 t2){
			return Vector3.Distance (t1,t2);
		}
		// --------手指--------

		bool touchBegan(int num){
		// Each phase helper returns false when that finger index is absent, so finger 1 can be
		// tested while only one finger is down.
		bool bt=false;
		if(Input.touchCount>num){
			if(Input.GetTouch (num).phase==TouchPhase.Began){
				bt = true;
			}
		}
		return bt;
	}
		
		bool touchMoved(int num){
			bool bt=false;
			if(Input.touchCount>num){
				if(Input.GetTouch (num).phase==TouchPhase.Moved){
					bt = true;
				}	
			}
			return bt;
		}
	bool touchStationary(int num){
		bool bt=false;
		if(Input.touchCount>num){
		if(Input.GetTouch (num).phase==TouchPhase.Stationary){
			bt = true;
		}
		}
		return bt;
	}
	bool touchCanceled(int num){
		bool bt=false;
		if(Input.touchCount>num){
		if(Input.GetTouch (num).phase==TouchPhase.Canceled){
			bt = true;
		}
		}
		return bt;
	}
	bool touchEnded(int num){
		bool bt=false;
		if(Input.touchCount>num){
		if(Input.GetTouch (num).phase==TouchPhase.Ended){
			bt = true;
		}
		}
		return bt;
	}


}

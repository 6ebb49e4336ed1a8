/*
 * Moves the object through a list of local-space waypoints, either at a fixed pace or by easing,
 * in one pass, a loop, or back and forth. setting() puts the object on the first waypoint and
 * measures the first leg; in shake mode it instead replaces every waypoint with a random offset
 * from the current position. Each frame, while begin is set, move() places the object on the leg
 * from nowPath to nextPath and moveTimer() advances progress. When the next waypoint is reached,
 * moveModeCtrl() picks the following one according to Mode.
 */
using UnityEngine;
using System.Collections;

public class PathFinding : MonoBehaviour {
	public enum moveMode{once,loop,pingpongOnce,pingpongLoop}
	public Vector3[] path;
	public float speed=1;
	int nowPath;
	int nextPath;
	float moveTime;
	float nowDistance;
	/// <summary>
	/// This is the snap radius: once the object is closer than this to the next waypoint, the leg
	/// counts as finished.
	/// </summary>
	float ftDistance = .1f;

	bool ppOnceEnd;
	bool ppLoopPositive;
	public moveMode Mode;
	bool Once=true;

	public float delay;
	bool begin;

	bool ppOnceStart =true;

	public bool smooth;

	public bool shakeMode;
	public Vector3 amp;
	public float shakeTime;
	Vector3[] shakePosition;


	// Use this for initialization
	 IEnumerator Start () {
		// With delay 0, begin is set before the wait, so motion starts on the first frame;
		// setting() still runs again after the wait.
		if(delay == 0){
			begin = true;
		}
		yield return new WaitForSeconds(delay);
		setting();
		begin = true;

		// In shake mode with a positive shakeTime, the component removes itself after that many
		// seconds, which ends the motion.
		if(shakeMode && shakeTime>0){
			yield return new WaitForSeconds(shakeTime);
			Destroy(GetComponent<PathFinding>());
		}
	}

	void OnEnable(){
	setting();
	}

	
	public void setting(){

		Vector3 ip =transform.localPosition;


		if(shakeMode){
			shakePosition=new Vector3[path.Length];
			for(int i=0;i<shakePosition.Length;i++){
				shakePosition[i] = ip+ new Vector3(Random.Range(0,amp.x),Random.Range(0,amp.y),Random.Range(0,amp.z));
				path[i]=shakePosition[i];
			}
		} else{
		if(path.Length>0){
		transform.localPosition = path[0];

		}
		setNewDistance();
		}
	}


	// Update is called once per frame
	void Update () {

		if(begin){
		move ();
		moveTimer ();
		drawLine ();
		}
	}
	void OnDisable(){
		transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
	}
	void move(){
		if(nowPath >= 0 && nowPath <path.Length && nextPath >=0 && nextPath <path.Length){
			if(smooth){
				// Smooth mode closes a fraction of the remaining gap each frame and ignores
				// moveTime, so it slows near the waypoint and depends on ftDistance to finish the
				// leg.
				transform.localPosition = Vector3.Lerp(transform.localPosition,path[nextPath],Time.deltaTime*speed);
			} else{

				// Progress is moveTime*speed. For a 2-unit leg at speed 1, moveTime grows by
				// deltaTime/2 per frame, so the leg takes 2 seconds.
				transform.localPosition = Vector3.Lerp(path[nowPath],path[nextPath],moveTime*speed);
			}

			if(Vector3.Distance (transform.localPosition ,path[nextPath])<ftDistance){
				nowPath = nextPath;
				setNewPath();
				
			}

		}
		

		}

	void drawLine(){
		for(int i=0;i<path.Length-1;i++){
			Debug.DrawLine(path[i],path[i+1],Color.red);
		}

	}
	void setNewPath(){
		moveTime = 0;
		moveModeCtrl ();
		setNewDistance();
	}
	void setNewDistance(){

		if(nowPath >= 0 && nowPath <path.Length && nextPath >=0 && nextPath <path.Length){
			nowDistance=Vector3.Distance(path[nowPath],path[nextPath]);
		}
	}

	void moveModeCtrl(){
		if(Mode==moveMode.once){
				if(Once){
					playOnce ();
				} else{
					nowPath=0;
				}
		}
		
		if(Mode==moveMode.pingpongOnce){
			if(!ppOnceStart || !ppOnceEnd){
				playPingPongOnce ();
			}else{
				nextPath=0;
			}
		}
		
		if(Mode==moveMode.pingpongLoop){
			playPingPongLoop ();
		}
		
		if(Mode==moveMode.loop){
			playLoop ();
		}
	}
	void moveTimer(){
		if(moveTime*speed<1){
		moveTime+=Time.deltaTime/nowDistance;
		} else{
			// Pins progress at exactly 1, which holds the Lerp at the leg's end until the snap
			// check advances it.
			moveTime=(1/speed);
		}
	}

	void playOnce(){
	if(nextPath<path.Length-1){
		nextPath++;

	} else{
			Once = true;
			// Clearing begin stops Update from moving, timing or drawing, so the object rests on
			// the last waypoint.
			begin=false;
		}
	}
	void playPingPongOnce(){
			
			if(nextPath==0){
			ppOnceStart= !ppOnceStart;
			}
			

			if(nextPath<path.Length && !ppOnceEnd){
			nextPath++;
		} 
			
			if(nextPath==path.Length){
				ppOnceEnd= !ppOnceEnd;
			}
			
			if(nextPath>0 && ppOnceEnd){
				nextPath--;
			}
			
		}

	void playPingPongLoop(){
		
		// The direction flips whenever nextPath sits on either end. With three waypoints, nextPath
		// runs 1, 2, 1, 0, 1, 2 and so on.
		if(nextPath==path.Length-1 || nextPath ==0 ){
			ppLoopPositive = !ppLoopPositive;
		} 

		if(nextPath<path.Length-1 && ppLoopPositive){
			nextPath++;
		} 
		
		if(nextPath>0 && !ppLoopPositive){
			nextPath--;
		}

	}

	void playLoop(){

		if(nextPath<path.Length-1 ){
			nextPath++;
				} else
					{
						// At the last waypoint the object jumps back to the first and starts the
						// leg from 0 to 1, so no leg runs from the last waypoint to the first.
						transform.localPosition = path[0];
						nowPath = 0;
						nextPath = 1;
					}
	}
	}

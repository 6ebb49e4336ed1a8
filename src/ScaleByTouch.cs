/*
 * Scales the object by the pinch amount that UITouchBehavior publishes, relative to the scale held
 * when the pinch began.
 */
using UnityEngine;

public class ScaleByTouch : MonoBehaviour {
	public float mixSpeed=1f;
	public float scaleMin=.5f;
	public float scaleMax=2f;
	private Vector3 newScale;
	private	Vector3 originScale;

	// Use this for initialization
	void Start () {
		setScale();
	}
	
	void setScale(){
		originScale=transform.localScale;
	}



	// Update is called once per frame
	void Update () {
		// While no pinch is active, the current scale becomes the new base and is eased back
		// inside scaleMin to scaleMax, judged on the x axis only.
		if(!UITouchBehavior.DoubleTouchDone){

			setScale();
		if(transform.localScale.x>scaleMax){
						transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(scaleMax,scaleMax,scaleMax),Time.deltaTime*6f);

		}

		if(transform.localScale.x<scaleMin){
			transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(scaleMin,scaleMin,scaleMin),Time.deltaTime*6f);

		}
		} else{

		}

		// The target is base times (1 + ampDIS). For example, base 1 and ampDIS 0.5 give 1.5,
		// approached at a rate set by mixSpeed.
		newScale=new Vector3((originScale.x*(1+UITouchBehavior.ampDIS)),(originScale.y*(1+UITouchBehavior.ampDIS)),(originScale.z*(1+UITouchBehavior.ampDIS)));
		transform.localScale = Vector3.Lerp(transform.localScale,newScale,Time.deltaTime*mixSpeed);


	}
}

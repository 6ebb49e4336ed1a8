/*
 * Adds an animation event to clip girl that calls born at time_born seconds. born spawns a copy of
 * qiu at hand as its child and, after time_changePoint seconds, calls change on the object named
 * "look". On each enable, every object tagged "qiu" is destroyed first.
 */
using UnityEngine;
using System.Collections;

public class timerDoEvent : MonoBehaviour {

	public AnimationClip girl;
	public float time_off;
	public float time_changePoint;
	public float time_born = .9f;
	public GameObject qiu;
	public GameObject hand;

	// Use this for initialization
	void Start () {
		AnimationEvent evt  = new AnimationEvent();
		evt.functionName = "born";
		evt.time = time_born;
		
		girl.AddEvent(evt);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnEnable(){
		if(GameObject.FindGameObjectWithTag("qiu")){
			GameObject[] tagObj;
			tagObj = GameObject.FindGameObjectsWithTag("qiu");
			foreach(GameObject enemy in tagObj){
				Destroy(enemy.gameObject);
			}
		}
	}

	void born(){
		GameObject obj;
		obj = Instantiate(qiu,hand.transform.position, qiu.transform.rotation);
		obj.transform.parent = hand.transform;

		StartCoroutine("changeLookPoint");

	}

	IEnumerator changeLookPoint(){
		yield return new WaitForSeconds(time_changePoint);
		GameObject.Find("look").GetComponent<changePoint>().change();
		print("change");
	}

}

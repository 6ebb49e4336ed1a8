/*
 * After each enable, waits an optional delay, turns on the Rigidbody's gravity, and pushes it once
 * along the direction named by vector. The strength is drawn from force minus range to force plus
 * range.
 */
using UnityEngine;
using System.Collections;

public class addForce : MonoBehaviour {
	public float force;
	public float range;
	public float delay;
	public string vector;
	public GameObject qian;
	void OnEnable(){
		StartCoroutine ("set");
		// A scene object named "qian" replaces whatever was assigned.
		if(GameObject.Find("qian")){
			qian= GameObject.Find("qian");
		}
	}

	IEnumerator set(){
		if(delay>0){
			yield return new WaitForSeconds (delay);
		}
		GetComponent<Rigidbody>().useGravity=true;

		if(vector=="up"){
			GetComponent<Rigidbody>().AddForce(Vector3.up* Random.Range(force-range,force+range));
		}

		if(vector=="forward"){
			GetComponent<Rigidbody>().AddForce(Vector3.forward* Random.Range(force-range,force+range));
		}

		if(vector=="left"){
			GetComponent<Rigidbody>().AddForce(Vector3.left* Random.Range(force-range,force+range));
		}

		if(vector=="qian"){
			// The direction is the unnormalised offset to qian, so a more distant qian gives a
			// stronger push.
			GetComponent<Rigidbody>().AddForce((qian.transform.position-transform.position)* Random.Range(force-range,force+range));
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Spins the object about one axis at speed degrees per second, after an optional delay following
 * each enable. vector must be exactly "up", "forward" or "left"; any other value leaves it still.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour {
	public float speed;
	public float delay;
	bool begin;
	public string vector;
	void OnEnable(){
		StartCoroutine ("set");
	}

IEnumerator set(){
		if(delay>0){
		yield return new WaitForSeconds (delay);
		}
		begin=true;
		}
	void Update () {
		if(begin){
		if(vector=="up"){
		transform.Rotate(Vector3.up*Time.deltaTime*speed);
		}

		if(vector=="forward"){
    	transform.Rotate(Vector3.forward*Time.deltaTime*speed);
		}

		if(vector=="left"){
		transform.Rotate(Vector3.left*Time.deltaTime*speed);
		}
		}
	}
}

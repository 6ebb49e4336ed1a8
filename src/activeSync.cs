/*
 * Keeps target's active state matching this component's enabled state, switching it on and off
 * together.
 */
using UnityEngine;

public class activeSync : MonoBehaviour {
	public GameObject target;

	void OnEnable () {
		if(target){
		target.SetActive(true);
		}
	}

	void OnDisable () {
		if(target){
		target.SetActive(false);
		}
	}
}

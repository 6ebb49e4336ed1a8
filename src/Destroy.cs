using UnityEngine;
using System.Collections;

/// <summary>
/// Destroys its object delay + delay_add seconds after Start.
/// </summary>
public class Destroy : MonoBehaviour {
	public float delay;
	public float delay_add;
	bool begin;

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(delay+delay_add);
		begin=true;
	}
	
	// Update is called once per frame
	void Update () {
	if(begin){
		Destroy(gameObject);
	}
	}
}

/*
 * Removes its own game object once it moves past a target along the chosen world axes. Start looks
 * the target up by name only when none was assigned. Each frame, every enabled axis compares this
 * object's world position with the target's and destroys this object when its position is bigger
 * or smaller, as t selects.
 */
using UnityEngine;

public class DestoryThanTarget : MonoBehaviour {
	public GameObject target;
	public enum than{bigger,smaller};
	public than t;
	public string targetName;
	public bool x;
	public bool y;
	public bool z;
	
	// Use this for initialization
	void Start () {
		if(target==null){
			target = GameObject.Find(targetName);
		}	
	}
	
	// Update is called once per frame
	void Update () {
		// Each axis is checked on its own, so when several flags are set, passing on any one of
		// them is enough.
		if(x){
			if(t==than.bigger){
				if(transform.position.x>target.transform.position.x){
					Destroy(gameObject);
				}
			}
			if(t==than.smaller){
				if(transform.position.x<target.transform.position.x){
					Destroy(gameObject);
				}
			}
		}
		
		if(y){
			if(t==than.bigger){
				if(transform.position.y>target.transform.position.y){
					Destroy(gameObject);
				}
			}
			if(t==than.smaller){
				if(transform.position.y<target.transform.position.y){
					Destroy(gameObject);
				}
			}
		}
		
		if(z){
			if(t==than.bigger){
				if(transform.position.z>target.transform.position.z){
					Destroy(gameObject);
				}
			}
			if(t==than.smaller){
				if(transform.position.z<target.transform.position.z){
					Destroy(gameObject);
				}
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Spins around the world up axis at a rate set by the horizontal swipe speed stored in
/// UITouchBehavior.ampX.
/// </summary>
public class RotateByTouch : MonoBehaviour {
	public float mixSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The negative sign makes the model turn against the swipe direction.
		transform.Rotate(Vector3.up*Time.deltaTime*UITouchBehavior.ampX*mixSpeed*-1);
	}
		Vector3 EA(GameObject g){
			return g.transform.rotation.eulerAngles;
		}
		GameObject ts(){
			return gameObject;
		}
}

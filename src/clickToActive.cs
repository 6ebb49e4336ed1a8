using UnityEngine;

/// <summary>
/// Has an empty click handler, so clicking does nothing.
/// </summary>
public class clickToActive : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
	}
	
}

using UnityEngine;

/// <summary>
/// Clicking this object's collider opens url with the system handler.
/// </summary>
public class clickToURL : MonoBehaviour {

	public string url;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		Application.OpenURL(url);
	}
}

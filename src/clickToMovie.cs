using UnityEngine;

/// <summary>
/// Plays a full-screen movie from path; any input on screen cancels playback.
/// </summary>
public class clickToMovie : MonoBehaviour {
	public string path;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnMouseDown(){
		Handheld.PlayFullScreenMovie (path, Color.black, FullScreenMovieControlMode.CancelOnInput);
	}
}

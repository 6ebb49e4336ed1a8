/*
 * Draws a GUI button that plays a remote video full screen through Handheld.
 */
using UnityEngine;

public class playVDtest : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	
	}

    void OnGUI()
    {
        if (GUILayout.Button("加载视频")) {
           Handheld.PlayFullScreenMovie("http://203.0.113.10:8091/mp4/01.mp4");
        }
    }

}

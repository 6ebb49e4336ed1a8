/*
 * Calls showToast with ID on the current Android activity when the mouse is pressed on this
 * object's collider and, when sendOnEnable is set, on enables.
 */
using UnityEngine;

public class sendIDToiOS : MonoBehaviour {
    public string ID;
    string extra = "NO";
    public bool sendOnEnable;
    /// <summary>
    /// Becomes true at the first disable, so the first enable never sends and only later ones can.
    /// </summary>
    bool one;
    void Start () {
	
	}
	
	
	void Update () {
	
	}


    void OnMouseDown()
    {
        sendToiOS(); 

    }

    public void sendToiOS()
    {
        print("send:" + ID);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showToast", ID);
    }

    void OnEnable()
    {
        if (sendOnEnable)
        {
            if (one)
            {
                sendToiOS();
            }
        }


    }

    void OnDisable()
    {
        one = true;
    }
}

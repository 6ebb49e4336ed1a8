/*
 * Lets callers close or reopen the first camera device held by EasyAR's ARBuilder.
 */
using UnityEngine;
using EasyAR;

public class camSwitch : MonoBehaviour
{
	public void CloseCamera(){
		ARBuilder.Instance.CameraDeviceBehaviours[0].Close();
	}
	
	public void OpenCamera(){

		ARBuilder.Instance.CameraDeviceBehaviours[0].OpenAndStart();
	}
	
    // Update is called once per frame
    void Update ()
    {
	
    }
}

/*
 * Each frame sets showNumber to the number of the last object found with tag "show", or 0 when
 * there is none. It shows touchTip only while that number is nonzero and no object named "info"
 * exists.
 */
using UnityEngine;

public class numberCtrl : MonoBehaviour {
	public GameObject touchTip;
	public static  int showNumber=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.FindGameObjectWithTag("show")){
			GameObject[] arr;
			arr = GameObject.FindGameObjectsWithTag("show");
			showNumber = arr[arr.Length-1].GetComponent<showInfo>().number;
		} else{
			showNumber=0;
		}

		if(showNumber!=0 && !GameObject.Find("info")){
			touchTip.SetActive(true);
		} else{
			touchTip.SetActive(false);
		}
	}
}

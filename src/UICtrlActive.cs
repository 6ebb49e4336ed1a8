using UnityEngine;

/// <summary>
/// Turns the target on or off from a UI click and can hide the button itself.
/// </summary>
public class UICtrlActive : MonoBehaviour {
	public GameObject target;
	public bool hideAfterClick;
	public int showNumber=1;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	public void show(){
		target.SetActive(true);
		if(hideAfterClick){
			gameObject.SetActive(false);
		}
	}

	public void hide(){
		target.SetActive(false);
		if(hideAfterClick){
			gameObject.SetActive(false);
		}
	}
}

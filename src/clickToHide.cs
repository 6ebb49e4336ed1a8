using UnityEngine;

/// <summary>
/// The first mouse or tap press anywhere hides this object and shows wakeUp.
/// </summary>
public class clickToHide : MonoBehaviour {
	public GameObject wakeUp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown (0)){
			if(wakeUp){
				wakeUp.SetActive (true);
			}
			gameObject.SetActive(false);
		}
	}
}

using UnityEngine;

/// <summary>
/// Replays the TweenScale from its start pose every time this object is enabled.
/// </summary>
public class infoBehavior : MonoBehaviour {
	private TweenScale ts;
	void Awake(){
		ts = GetComponent<TweenScale>();
	}

	void OnEnable(){
		ts.ResetToBeginning ();
		ts.Play (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

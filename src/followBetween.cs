using UnityEngine;

/// <summary>
/// Places this object at the average world position of all targets every frame.
/// </summary>
public class followBetween : MonoBehaviour {
	public GameObject[] targets;
	Vector3 pos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		pos = Vector3.zero;
		int i;
		for(i=0;i<targets.Length;i++){
			pos+=targets[i].transform.position;
		}

		// With an empty targets array this divides by zero and gives NaN.
		transform.position=new Vector3(pos.x/targets.Length,pos.y/targets.Length,pos.z/targets.Length);
	}
}

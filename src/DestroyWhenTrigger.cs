using UnityEngine;

/// <summary>
/// Destroys its object when a trigger collider with tag cName enters it.
/// </summary>
public class DestroyWhenTrigger : MonoBehaviour {
	public string cName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider c){
		// CompareTag throws if cName is not a defined tag.
		if(c.CompareTag (cName)){
		Destroy(gameObject);
		}
	}
}

/*
 * Each frame, turns this object smoothly toward targetObj: the target's local position is moved to
 * this object's local height so the direction has no vertical part, and the rotation is lerped at
 * lookSpeed times the frame time.
 */
using UnityEngine;

public class lookY : MonoBehaviour
{
    public GameObject targetObj;
    public float lookSpeed = 8f;

    void Start () {
	
	}
	
	void Update () {
	    
        look();

	}

    void look()
    {
        Vector3 locVec = new Vector3(targetObj.transform.localPosition.x, this.transform.localPosition.y, targetObj.transform.localPosition.z);
        Vector3 dirVec = locVec - this.transform.localPosition;

        Quaternion quaTar = Quaternion.LookRotation(dirVec);

        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, quaTar, Time.deltaTime * lookSpeed);
    }


}

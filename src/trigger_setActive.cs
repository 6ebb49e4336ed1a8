/*
 * When a mouse press that began on this collider is released, activates target if it is inactive;
 * with needOnlyTouch set, this happens only while UITouchBehavior.onlyTouchAndEnd is true.
 */
using UnityEngine;

public class trigger_setActive : MonoBehaviour
{
    public GameObject target;
    public bool needOnlyTouch;
    void Start () {
	
	}
	
	
	void Update () {
	
	}

    void OnMouseUp() {

        if (needOnlyTouch && UITouchBehavior.onlyTouchAndEnd)
        {
            if (!target.activeSelf)
            { 
                target.SetActive(true);
            }
        }
        if (!needOnlyTouch)
        {
            if (!target.activeSelf)
            {
                target.SetActive(true);
            }
        }
    }


}

/*
 * Holds a public number field; its enable and update methods do nothing.
 */
using UnityEngine;

public class showInfo : MonoBehaviour {

    public int number;

    void OnEnable()
    {

    }

	void Update () {
	
	}
}

/*
 * On each enable, waits delay seconds, then moves this transform to the scene root when pName is
 * empty, or under the object GameObject.Find returns for that name otherwise.
 */
using UnityEngine;
using System.Collections;

public class timeNoParent : MonoBehaviour {
    public float delay;
    public string pName;

    void OnEnable()
    {
        StartCoroutine("set");
    }

    IEnumerator set()
    {
        yield return new WaitForSeconds(delay);
        if (pName == string.Empty)
        {
            transform.parent = null;
        }
        else
        {
            transform.parent = GameObject.Find(pName).transform;
        }
    }


    void Update()
    {

    }
}

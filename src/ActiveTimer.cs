/*
 * Each time this component is enabled, a coroutine waits delay seconds and then flips target's own
 * active flag, showing it if hidden and hiding it if shown.
 */
using UnityEngine;
using System.Collections;
public class ActiveTimer: MonoBehaviour {

    public enum mode
    {
        ON = 1,
        OFF = 2
    }

    public GameObject target;
    public float delay;

    public mode m = mode.ON;

    void OnEnable()
    {
        StartCoroutine("set");
    }

    IEnumerator set()
    {
        yield return new WaitForSeconds(delay);

        if (target.activeSelf)
        {
            target.SetActive(false);
        }
        else
        {
            target.SetActive(true);
        }
    }

    void Update()
    {

    }
}

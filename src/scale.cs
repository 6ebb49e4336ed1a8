/*
 * On each enable, sets the uniform scale to min, then after delay plus delay_add seconds eases it
 * toward max each frame at a rate of speed. Without pingpong the growth stops once the x scale is
 * within 0.0001 of max; with pingpong, growth lasts pingpongDelay seconds and afterwards the scale
 * eases back toward min.
 */
using UnityEngine;
using System.Collections;

public class scale : MonoBehaviour {
    public float min;
    public float max;
    public float delay;
    public float delay_add;

    public float pingpongDelay;

    public float speed;

    public bool pingpong;
    bool begin;

    void OnEnable() {
        print("1");
        transform.localScale = new Vector3(min, min, min);
        begin = false;
        StartCoroutine("set");
    }

    IEnumerator set() {
        yield return new WaitForSeconds(delay + delay_add);
        begin = true;
        if (pingpong)
        {
            yield return new WaitForSeconds(pingpongDelay);
            begin = false;


        }

    }

	void Update () {	

            if (begin)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(max, max, max), Time.deltaTime * speed);
               if(Mathf.Abs(transform.localScale.x - max) <=0.0001f && pingpong == false){
                    begin = false;
                    print(transform.localScale.x);
               }
            }else if(pingpong){
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(min, min, min), Time.deltaTime * speed);


            }

	}	
}

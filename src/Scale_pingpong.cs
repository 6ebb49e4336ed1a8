/*
 * Swings the local scale on each selected axis between _base and _base + value, using
 * Mathf.PingPong on the fixed time scaled by speed.
 */
using UnityEngine;
 
public class Scale_pingpong : MonoBehaviour {
	public bool x;
	public bool y;
	public bool z;
	public float _base;
	public float speed;
	public float value;
	private float tx;
	private float ty;
	private float tz;
    void Start () {
		tx =this.transform.localScale.x;
		ty =this.transform.localScale.y;
		tz =this.transform.localScale.z;
	}
	void Update () {
		 // The scale is written before new values are computed, so each frame shows the previous
		 // frame's values.
		 transform.localScale = new Vector3(tx,ty,tz);
         if(x){
         tx = _base + Mathf.PingPong(Time.fixedTime * speed, value);
		 }
		 if(y){
		 ty =_base + Mathf.PingPong(Time.fixedTime * speed, value);
		 }
		 if(z){
		 tz =_base + Mathf.PingPong(Time.fixedTime * speed, value);
		 }
	}
}

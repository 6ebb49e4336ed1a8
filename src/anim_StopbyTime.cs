using UnityEngine;

/// <summary>
/// Plays the animation for delay seconds after each enable and stops it after that.
/// </summary>
public class anim_StopbyTime : MonoBehaviour {
	public float delay;
	Animation ani;
	float timer;
	// Use this for initialization
	void Start () {
		ani = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		Timer ();
	}
	void Timer(){
		if(timer>0){
			// Play is called every frame while time remains; for a clip that is already playing
			// this has no effect.
			ani.Play();
			timer-=Time.deltaTime;
		} else{
			Stop ();
		}
	}
	void OnEnable(){
		timer = delay;
	}
	void Stop(){
		ani.Stop();
	}
}

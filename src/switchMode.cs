/*
 * Toggles between two scene modes from one control. switchM flips switchON, stores the mode in the
 * static s, swaps which of arMode and outMode is active, and sets the sprite to "open" or "close".
 * Start applies the same state at load.
 */
using UnityEngine;
public class switchMode : MonoBehaviour {
	public enum sMode{GUANNEI=1,GUANWAI=2};
	public static sMode s = sMode.GUANNEI;
	UISprite sprite;
	public GameObject arMode;
	public GameObject outMode;
	public GameObject UIcamera;
	bool switchON=false;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISprite>();
		if(switchON){
			s = sMode.GUANWAI;
			sprite.spriteName="open";
			arMode.SetActive(false);
			outMode.SetActive(true);
			UIcamera.SetActive(false);
			UIcamera.SetActive(true);
		} else{
			s = sMode.GUANNEI;
			sprite.spriteName="close";
			outMode.SetActive(false);
			arMode.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Reasserting the sprite name every frame overrides any other change to it.
		if(switchON){
			sprite.spriteName="open";

		} else{
			sprite.spriteName="close";
		}
	}
	public void switchM(){
				switchON = !switchON;
		if(switchON){
			s = sMode.GUANWAI;
			sprite.spriteName="open";
			arMode.SetActive(false);
			outMode.SetActive(true);
			// Turning UIcamera off and on again runs its disable and enable handlers once more.
			UIcamera.SetActive(false);
			UIcamera.SetActive(true);
		} else{
			s = sMode.GUANNEI;
			sprite.spriteName="close";
			outMode.SetActive(false);
			arMode.SetActive(true);
		}
	}
}

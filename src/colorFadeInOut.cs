/*
 * Runs a list of fade steps on an alpha value, either a SpriteRenderer colour or a named material
 * colour. Start parses each commandList entry "delay,target,speed" into the command table. Each
 * frame, setCommand loads the next step once the previous one has finished, timer counts the
 * step's delay down, and fadeinout then eases alpha toward the target. A step finishes when alpha
 * is within 0.08 of its target.
 */
using UnityEngine;

public class colorFadeInOut : MonoBehaviour {

	public enum color_type{spriteColor,materialColor}
	public color_type colorType;

	public string materialColorName;

	/// <summary>
	/// There is room for 32 steps, one row each: delay, target alpha and fade speed.
	/// </summary>
	float [,] command= new float[32,3];
	public float delay;
	public float nowdelay;
	public float targetFloat;
	public float nowFloat;
	public float speed;
	public bool runCommand=true;

	public string[] commandList;
	public bool loop;
	int i;
	char sp = ',';
	SpriteRenderer targetColorSR;
	Renderer targetColorR;
	// Use this for initialization
	void Start () {
		if(commandList.Length>0){
			int index_commandList;
			string[] str = new string[3];
			for(index_commandList=0;index_commandList<commandList.Length;index_commandList++){
				str = commandList[index_commandList].Split (sp);
				// For example, "1,0,2" waits 1 s and then fades alpha toward 0 at rate 2.
				command[index_commandList,0] = float.Parse (str[0]);
				command[index_commandList,1] = float.Parse (str[1]);
				command[index_commandList,2] = float.Parse (str[2]);
			}
			setCommand ();
		}

		if(colorType==color_type.spriteColor){
			targetColorSR= GetComponent<SpriteRenderer>();
		}

		if(colorType==color_type.materialColor){
			targetColorR=GetComponent<Renderer>();
		}
	}

	void setCommand(){

		if(i<commandList.Length && runCommand){
			delay = command[i,0];
			targetFloat = command[i,1];
			speed = command[i,2];
			i++;
			// With loop set, i wraps to 0 right after the last step loads, so three steps run 0,
			// 1, 2, 0 and so on. Without loop, i stays at the count and no further step loads.
			if(loop && i==commandList.Length){
				i=0;
			}
			nowdelay = delay;
			runCommand=false;
		}
	}

	void timer(){
		if(nowdelay<=0){
			 fadeinout();
		} else {
			nowdelay -= Time.deltaTime;
		}
	}

	// Update is called once per frame
	void Update () {
		setCommand();
		timer();
	}

	void fadeinout(){

		if(colorType==color_type.spriteColor){
			nowFloat=Mathf.Lerp(targetColorSR.color.a,targetFloat,Time.deltaTime*speed);
			Color newColor= new Color(targetColorSR.color.r,targetColorSR.color.g,targetColorSR.color.b,nowFloat);
			targetColorSR.color=newColor;
		}

		if(colorType==color_type.materialColor){
			nowFloat=Mathf.Lerp(targetColorR.material.GetColor(materialColorName).a,targetFloat,Time.deltaTime*speed);
			Color newColor= new Color(targetColorR.material.GetColor(materialColorName).r,targetColorR.material.GetColor(materialColorName).g,targetColorR.material.GetColor(materialColorName).b,nowFloat);
			targetColorR.material.SetColor(materialColorName,newColor);
		}


		// For example, target 0 with alpha 0.05 ends the step, and setCommand loads the next one
		// on the following frame.
		if(Mathf.Abs(nowFloat-targetFloat)<0.08f){
			runCommand=true;
		} else{
			runCommand=false;
		}
	}

	void fadeout(){}
}

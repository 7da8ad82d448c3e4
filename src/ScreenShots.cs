/*
 * While C is held, saves a numbered PNG screenshot every frame and raises the counter.
 */
using UnityEngine;

public class ScreenShots : MonoBehaviour {
	int count;
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
	if(Input.GetKey(KeyCode.C)){
	Application.CaptureScreenshot ("screen_"+count+".png");
		count+=1;
	}
	}
}

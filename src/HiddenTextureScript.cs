using UnityEngine;

public class HiddenTextureScript : MonoBehaviour {
	public Transform light;

	// Use this for initialization
	void Start () {
		// With no object named dirLight, light keeps its inspector value.
		GameObject obj= GameObject.Find("dirLight");
		if(obj)
		{
			light=obj.transform;
		}
	}

	// Update is called once per frame
	void Update () {
		if(light)
		{
			renderer.material.SetVector("_LightPos",  light.position); 
			renderer.material.SetVector("_LightDir",  light.forward); 
		}
	}
}

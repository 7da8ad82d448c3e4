/*
 * Two seconds after start, moves the main camera to a target. It then shifts the camera out by the
 * moon distance plus the planet scale from GlobalParameter and turns it 90 degrees.
 */
using UnityEngine;

public class CameraPositingAtStart : MonoBehaviour {
    public Transform target;
	// Use this for initialization
	void Start () {
	    // With no target assigned, the delayed placement is never scheduled.
	    if(!target){
            return;
        }
        Invoke("LateStart",2f);
	}
    void LateStart(){
        float distance = (float)(GlobalParameter.GlobalParameters.distance_moon + GlobalParameter.SpaceObjectsScaling.planetScale);//max range
        Camera.main.transform.position= target.position;
        Vector3 vect = Camera.main.transform.position;
        // With distance 100, the camera ends 100 units along +x and 12.5 units along -z from the
        // target.
        vect.x =vect.x+distance;
        vect.z =vect.z-distance*0.125f;
        Camera.main.transform.position = vect;
        Camera.main.transform.Rotate(Vector3.down, 90);
    }
    // Update is called once per frame
    void Update () {
        
	}
}

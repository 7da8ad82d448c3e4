/*
 * Scales a lens flare's brightness inversely with how far the light lies along this object's
 * forward axis.
 */
using UnityEngine;

public class LensFlareBrightnessByDistance : MonoBehaviour {
    public Transform light;
    public LensFlare lf=null;
    float value=2000f;

	void Start () {
	
	}
    void Update () {
	    Vector3 refVect=light.position - transform.position;
	    // The dot product gives depth along forward; at 1000 units the brightness is 2000/1000 =
	    // 2.
	    float distance=Vector3.Dot(refVect, transform.forward);

	    lf.brightness=value/distance;
	}
}

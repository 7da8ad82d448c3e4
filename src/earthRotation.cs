/*
 * Sets only the local rotation each frame: a fixed 270 degree X tilt, then a Y spin that completes
 * one turn per synodic period.
 */
using UnityEngine;
using GlobalParameter;
using MatrixMath;

public class earthRotation : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Matrix4x4 localMatrix = Matrix4x4.identity;

        double currentTime = (System.Environment.TickCount - GlobalParameters.startTime) * 0.001 * SpaceObjectsScaling.timeSpeedUp;

        float degreeOutOrbit = (float)(360 * currentTime / GlobalParameters.synodicPeriod_earth);

        localMatrix = MatrixOperation.RotationX(270) ;
        // Because the spin is multiplied on the left, it is applied after the tilt, about the
        // unrotated Y axis.
        localMatrix = MatrixOperation.RotationY(-degreeOutOrbit) * localMatrix;

        transform.localRotation = Quaternion.LookRotation(localMatrix.GetColumn(2), localMatrix.GetColumn(1));
    }
}

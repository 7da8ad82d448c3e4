using UnityEngine;

/// <summary>
/// A class that represents the movement of the Moon of Earth.
/// </summary>
public class MoonMovementCompare : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //position
        Matrix4x4 m = Matrix4x4.identity;
        //get the startTime
        //calculate the time difference from the beginning
        double timeDifference = ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 * GlobalParameter.SpaceObjectsScaling.timeSpeedUp;
        // Degrees of spin, 360 per synodic period of scaled time. Only the rotation is set; the
        // position stays untouched.
        float spin_angle = (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_moon));


        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
    }
}

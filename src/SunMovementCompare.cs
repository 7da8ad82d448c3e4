using UnityEngine;

/// <summary>
/// A class that represents the movement of the Sun in the solar system. 
/// It rotates along its own axis but does not orbit any planet as the Sun is the center of the solar system.
/// </summary>
public class SunMovementCompare : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //position
        Matrix4x4 m = Matrix4x4.identity;
        //get the startTime
        //calculate the time difference from the beginning
        double timeDifference =
            ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 *
            GlobalParameter.SpaceObjectsScaling.timeSpeedUp;
        // Spin angle in degrees, 360 per synodic period. Only the rotation is written, so the Sun
        // keeps whatever position the scene gives it.
        float spin_angle =
            (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_sun));





        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));

    }

}

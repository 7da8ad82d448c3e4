using UnityEngine;

/// <summary>
/// A class that represents the movement of Pluto of the solar system. Pluto rotates along its own axis.
/// </summary>
public class PlutoMovementCompare : MonoBehaviour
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
        // Spin angle in degrees: a full 360 after one synodic period of scaled time. The position
        // and scale stay untouched.
        float spin_angle = (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_pluto));


        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
    }
}

using UnityEngine;

/// <summary>
/// A class that represents the movement of the planet Mars of the solar system. Mars rotates along its own axis.
/// </summary>
public class MarsMovementCompare : MonoBehaviour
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

        // Angle in degrees: 360 × scaled seconds / period. For example, half a period of scaled
        // time gives 180 degrees.
        float spin_angle =
            (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_mars));

        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
    }
}

using UnityEngine;

/// <summary>
/// A class that represents the movement of the Earth of the solar system. 
/// Earth rotates along its own axis.
/// </summary>
public class EarthMovementCompare : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //position
        Matrix4x4 m = Matrix4x4.identity;
        //get the startTime
        //calculate the time difference from the beginning
        double timeDifference = ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 * GlobalParameter.SpaceObjectsScaling.timeSpeedUp;
        float spin_angle = (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_earth));

        // Spin angle in degrees: 360 × elapsed scaled seconds / period. When the scaled time
        // equals one period the angle is 360, a full turn. The minus sign sets the spin direction.
        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));

    }

    void Start()
    {

    }
}

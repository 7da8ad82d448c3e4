using UnityEngine;

/// <summary>
/// A class that represents the movement of Jupiter of the solar system please visit the report for the details
/// </summary>
public class JupiterMovementCompare : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //position
        Matrix4x4 m = Matrix4x4.identity;
        //get the startTime
        //calculate the time difference from the beginning
        double timeDifference = ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 * GlobalParameter.SpaceObjectsScaling.timeSpeedUp;
        // Spin angle in degrees, one full turn per synodic period of scaled time. The minus sign
        // below sets the direction of rotation.
        float spin_angle = (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_jupiter));


        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;

        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
    }

    void Start()
    {

    }
}

using UnityEngine;

/// <summary>
/// Class to control Europa, as it is mini moon of Jupiter it will orbit Jupiter and rotate itself
/// </summary>
public class EuropaMovement : MonoBehaviour
{
    public Transform planet;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        //get the startTime
        //calculate the time difference from the beginning
        Matrix4x4 m = Matrix4x4.identity;
        double timeDifference =
            ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 *
            GlobalParameter.SpaceObjectsScaling.timeSpeedUp;


        //Jupiter orbit angle
        float orbital_angle = (float)(360 * timeDifference / GlobalParameter.GlobalParameters.orbitalPeriod_jupiter);

        //Jupiter distance.
        float jup_dis = (float)GlobalParameter.GlobalParameters.distance_jupiter;

        //calculate distance of Europa
        float europa_distance =
            (float)((GlobalParameter.GlobalParameters.distance_Europa * 1000 +
                    GlobalParameter.SpaceObjectsScaling.planetScale * 5 +
                    (this.planet.localScale.magnitude)));
        Debug.Log("Europa: " + europa_distance);
        //Europa orbit angle
        float Europa_orbital_angle = (float)(360 * timeDifference / GlobalParameter.GlobalParameters.orbitalPeriod_Europa);

        // Same layering as the other moon. The offset from the planet is scaled by 1000 plus a
        // clearance of planetScale × 5 plus the planet's scale magnitude.
        m = MatrixMath.MatrixOperation.Translation(new Vector3(europa_distance, 0, 0)) * m;
        m = MatrixMath.MatrixOperation.RotationY(Europa_orbital_angle) * m;
        m = MatrixMath.MatrixOperation.RotationY(orbital_angle) * m;
        m = MatrixMath.MatrixOperation.Translation(new Vector3(jup_dis, 0, 0)) * m;

        // R(-orbital_angle) cancels R(orbital_angle) on the offset. The moon circles the planet
        // at its own rate while the planet centre moves along R(-orbital_angle)·(jup_dis,0,0).
        m = MatrixMath.MatrixOperation.RotationY(-orbital_angle) * m;
        //position
        this.transform.localPosition = m.GetColumn(3);
        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
        //scale
        float size = (float)(GlobalParameter.SpaceObjectsScaling.planetScale
                             * GlobalParameter.SpaceObjectsScaling.spaceObjectScale *
                             GlobalParameter.GlobalParameters.radius_Europa);
        this.transform.localScale = new Vector3(size, size, size);
    }
}

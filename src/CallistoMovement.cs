using UnityEngine;

/// <summary>
/// A class that represents the movement of the Callisto.
/// Callisto orbits around the planet of Jupiter.
/// </summary>
public class CallistoMovement : MonoBehaviour
{

    public Transform planet = null;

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
        // TickCount is in milliseconds, so × 0.001 gives seconds since startTime, which
        // timeSpeedUp then speeds up. TickCount is an int and wraps after about 24.9 days of
        // uptime.
        double timeDifference =
            ((System.Environment.TickCount) - GlobalParameter.GlobalParameters.startTime) * 0.001 *
            GlobalParameter.SpaceObjectsScaling.timeSpeedUp;


        //Jupiter orbit angle
        float orbital_angle = (float)(360 * timeDifference / GlobalParameter.GlobalParameters.orbitalPeriod_jupiter);

        //Jupiter distance.
        float jup_dis = (float)GlobalParameter.GlobalParameters.distance_jupiter;

        //calculate distance of Callisto
        float callisto_distance = (float)(
        GlobalParameter.GlobalParameters.distance_Callisto * 2000 +
        GlobalParameter.SpaceObjectsScaling.planetScale * 15 +
        this.planet.localScale.magnitude

            );

        Debug.Log("Callisto: " + callisto_distance);
        //Callisto orbit angle
        float Callisto_orbital_angle = (float)(360 * timeDifference / GlobalParameter.GlobalParameters.orbitalPeriod_Callisto);

        // Matrices are premultiplied, so they apply in order: offset from the planet, own orbit,
        // then the planet's orbit and distance.
        m = MatrixMath.MatrixOperation.Translation(new Vector3(callisto_distance, 0, 0)) * m;
        m = MatrixMath.MatrixOperation.RotationY(Callisto_orbital_angle) * m;
        m = MatrixMath.MatrixOperation.RotationY(orbital_angle) * m;
        m = MatrixMath.MatrixOperation.Translation(new Vector3(jup_dis, 0, 0)) * m;

        // This undoes the earlier planet-orbit rotation for the moon's offset. The offset around
        // the planet then depends only on the moon's own period, while the planet's centre lands
        // at R(-orbital_angle)·(jup_dis,0,0).
        m = MatrixMath.MatrixOperation.RotationY(-orbital_angle) * m;
        //position
        this.transform.localPosition = m.GetColumn(3);
        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
        //scale
        float size = (float)(GlobalParameter.SpaceObjectsScaling.planetScale
            * GlobalParameter.SpaceObjectsScaling.spaceObjectScale *
            GlobalParameter.GlobalParameters.radius_Callisto);
        this.transform.localScale = new Vector3(size, size, size);
    }
}

using UnityEngine;

//A class that represents the orbiting of the Earth Atmospahre. It is used to draw its movement path.
public class EarthAtmospahreMovement : MonoBehaviour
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

        //Earth orbit angle
        float orbital_angle =
            (float)((360 * timeDifference / GlobalParameter.GlobalParameters.orbitalPeriod_earth));

        //Earth distance.
        float ear_dis = (float)GlobalParameter.GlobalParameters.distance_earth;

        // Rotate, translate, then counter-rotate. The orientation nets to identity (R(-a)·R(a)),
        // so the atmosphere orbits without spinning. The position is
        // R(-orbital_angle)·(ear_dis,0,0).
        m = MatrixMath.MatrixOperation.RotationY(orbital_angle) * m;


        m = MatrixMath.MatrixOperation.Translation(new Vector3(ear_dis, 0, 0)) * m;

        m = MatrixMath.MatrixOperation.RotationY(-orbital_angle) * m;
        //position
        this.transform.localPosition = m.GetColumn(3);
        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
        //scale
        float size =
            (float)(
                GlobalParameter.SpaceObjectsScaling.planetScale
                * GlobalParameter.SpaceObjectsScaling.spaceObjectScale *
                GlobalParameter.GlobalParameters.radius_earthAtmosphare
            );
        // Uniform scale equals planetScale × spaceObjectScale × the atmosphere radius. It has to
        // match the Earth's own scaling to wrap it.
        this.transform.localScale = new Vector3(size, size, size);
    }
    void Start() { }

}

using UnityEngine;

//a class that represents the movement of the Earth of the solar system. Earth rotates along its own axis.
public class EarthMovement : MonoBehaviour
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

        //Earth spin angle
        float spin_angle =
            (float)((360 * timeDifference / GlobalParameter.GlobalParameters.synodicPeriod_earth));
        //Earth distance.
        float ear_dis = (float)GlobalParameter.GlobalParameters.distance_earth;


        //set angle of rotation
        m = MatrixMath.MatrixOperation.RotationZ(-3);
        // Tilt first (-3 about Z), then spin, then the orbit. Spinning after the tilt keeps the
        // axis tilted.
        m = MatrixMath.MatrixOperation.RotationY(-spin_angle) * m;



        m = MatrixMath.MatrixOperation.RotationY(orbital_angle) * m;


        m = MatrixMath.MatrixOperation.Translation(new Vector3(ear_dis, 0, 0)) * m;

        // Counter-rotation by the orbit angle cancels R(orbital_angle) in the orientation. The
        // net rotation is tilt plus spin, and the position moves along
        // R(-orbital_angle)·(ear_dis,0,0).
        m = MatrixMath.MatrixOperation.RotationY(-orbital_angle) * m;
        //position
        this.transform.localPosition = m.GetColumn(3);
        this.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
        //scale
        float size = (float)(GlobalParameter.SpaceObjectsScaling.planetScale
                             * GlobalParameter.SpaceObjectsScaling.spaceObjectScale
                             * GlobalParameter.GlobalParameters.radius_earth
            );
        this.transform.localScale = new Vector3(size, size, size);
    }
    void Start() { }

}

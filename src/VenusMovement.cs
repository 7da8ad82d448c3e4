/*
 * Places and spins the body each frame from wall-clock time since the shared start time, scaled by
 * the global speed-up. It orbits at a fixed distance and is sized from the global scale factors.
 */
using UnityEngine;
using GlobalParameter;
using MatrixMath;

public class VenusMovement : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        Matrix4x4 localMatrix = Matrix4x4.identity;

        // Milliseconds are converted to seconds, then multiplied by the speed-up to get simulated
        // time.
        double currentTime = (System.Environment.TickCount - GlobalParameters.startTime) * 0.001 * SpaceObjectsScaling.timeSpeedUp;

        float degreeInOrbit = (float)(360 * currentTime / GlobalParameters.orbitalPeriod_venus);
        float degreeOutOrbit = (float)(360 * currentTime / GlobalParameters.synodicPeriod_venus);
        float distanceToPlanet = (float)GlobalParameters.distance_venus;


        localMatrix = MatrixOperation.RotationY(degreeOutOrbit) * localMatrix;
        localMatrix = MatrixOperation.RotationY(degreeInOrbit) * localMatrix;

        localMatrix = MatrixOperation.Translation(new Vector3(distanceToPlanet, 0, 0)) * localMatrix;

        // Undoing the orbit angle leaves the translated point rotated by -degreeInOrbit. At half
        // an orbital period this is 180 degrees, so the position becomes (-d,0,0). The rotation
        // part nets out to degreeOutOrbit alone.
        localMatrix = MatrixOperation.RotationY(-degreeInOrbit) * localMatrix;

        transform.localPosition = localMatrix.GetColumn(3);
        transform.localRotation = Quaternion.LookRotation(localMatrix.GetColumn(2), localMatrix.GetColumn(1));
        float venusScale = (float)(SpaceObjectsScaling.planetScale * SpaceObjectsScaling.spaceObjectScale * GlobalParameters.radius_venus);
        transform.localScale = new Vector3(venusScale, venusScale, venusScale);
    }

    // Use this for initialization
    void Start () {
    }
}

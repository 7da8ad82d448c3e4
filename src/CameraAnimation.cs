/*
 * Flies the attached object along a fixed tour of ten assigned transforms, one at a time. Start
 * sets a fixed starting pose from a Y rotation matrix. Each Update then steps toward the current
 * target and moves on to the next target once the position matches exactly. The order is planet02
 * through planet10, then back to planet01. After that, no case matches and the object stays where
 * it is.
 */
using UnityEngine;
using MatrixMath;

public class CameraAnimation : MonoBehaviour
{
    private Animator anim;

    Matrix4x4 transformationMatrix = Matrix4x4.identity;
    /// <summary>
    /// Tour step, where 1 means heading to planet02 and 10 means heading to planet01; values above
    /// 10 leave Update doing nothing but logging.
    /// </summary>
    int nextPlanet = 1;

    public Transform planet01;
    public Transform planet02;
    public Transform planet03;
    public Transform planet04;
    public Transform planet05;
    public Transform planet06;
    public Transform planet07;
    public Transform planet08;
    public Transform planet09;
    public Transform planet10;

    // Use this for init
    void Start()
    {
        transform.position = new Vector3(-145, 0, -92);
        transformationMatrix = MatrixOperation.RotationY(90);
        // The camera looks along the matrix's third column, with the second column as up, so the
        // 90 degree Y rotation sets the initial heading.
        transform.localRotation = Quaternion.LookRotation(transformationMatrix.GetColumn(2), transformationMatrix.GetColumn(1));
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        switch (nextPlanet)
        {
            case 1:
                moveToPosition(planet02);
                // Exact equality works here because MoveTowards returns the target itself once it
                // is within the step distance. If the target keeps moving more than 5 units per
                // frame, the step never advances.
                if(transform.position == planet02.position)
                {
                    nextPlanet++;
                    Debug.Log(nextPlanet);
                }
                break;
            case 2:
                moveToPosition(planet03);
                if (transform.position == planet03.position)
                {
                    nextPlanet++;
                }
                break;
            case 3:
                moveToPosition(planet04);
                if (transform.position == planet04.position)
                {
                    nextPlanet++;
                }
                break;
            case 4:
                moveToPosition(planet05);
                if (transform.position == planet05.position)
                {
                    nextPlanet++;
                }
                break;
            case 5:
                moveToPosition(planet06);
                if (transform.position == planet06.position)
                {
                    nextPlanet++;
                }
                break;
            case 6:
                moveToPosition(planet07);
                if (transform.position == planet07.position)
                {
                    nextPlanet++;
                }
                break;
            case 7:
                moveToPosition(planet08);
                if (transform.position == planet08.position)
                {
                    nextPlanet++;
                }
                break;
            case 8:
                moveToPosition(planet09);
                if (transform.position == planet09.position)
                {
                    nextPlanet++;
                }
                break;
            case 9:
                moveToPosition(planet10);
                if (transform.position == planet10.position)
                {
                    nextPlanet++;
                }
                break;
            // When the tour returns to planet01, nextPlanet becomes 11 and the switch has no
            // matching case, so the tour ends.
            case 10:
                moveToPosition(planet01);
                if (transform.position == planet01.position)
                {
                    nextPlanet++;
                }
                break;
        }
        Debug.Log(nextPlanet);
    }
    
    void animation()
    {
        
    }

    void moveToPosition(Transform nTarget)
    {
        // The step is a fixed 5 units per Update call and does not depend on frame time; for
        // example, a target 12 units away is reached on the third frame.
        transform.position = Vector3.MoveTowards(transform.position, nTarget.position, 5);
    }
}

using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    //Camera reference for the first Camera.
    public Camera camera1;
    //Camera reference for the second Camera.
    public Camera camera2;

    /// <summary>
    /// Exactly one camera is enabled at a time, and camera1 starts active.
    /// </summary>
    void Start()
    {
        //Making your first Camera active.
        camera1.enabled = true;
        //Making your second Camera inactive.
        camera2.enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown("1"))
        {
            camera1.enabled = true;
            camera2.enabled = false;
        }
        // This is checked after key 1, so pressing both in one frame leaves camera2 active.
        if (Input.GetKeyDown("2"))
        {
            camera1.enabled = false;
            camera2.enabled = true;
        }
    }

  


}

/*
 * Button handlers for the menu UI. They load scenes by name, quit the app, toggle the label
 * object, and place the camera in one of three ways, each of which ends facing the sun. Start
 * records the camera's first position so that CompareStartingCamPosition can put it back later.
 */
using UnityEngine.UI;
using UnityEngine;

namespace ButtonAction{
public  class MenuButtonActions : MonoBehaviour
{
    public  Camera cam;
    public Transform sun;
    float speed;
    private  Transform tr;
    private Vector3 defaulTCamPoint;
    public GameObject labels;
    float chaseRange = 10f;
    float distance = 3f; //Distance between position of the object and the camera
    float smooth = .3f;
    /// <summary>
    /// A fixed point high above the origin on the y axis, which lookFromUp uses as the overhead
    /// viewpoint.
    /// </summary>
    private Vector3 position=new Vector3(0f,4000f,0f);

    void Start()
    {
        // Captured once at start; CompareStartingCamPosition restores the camera to this point.
        defaulTCamPoint=cam.transform.position;
    }
    void Update()
    {

    }

    public void loadMainScene()
    {
        Application.LoadLevel("test"); 
    }
    public void loadComparationScene()
    {
        Application.LoadLevel("compare");
    }

    public void loadMenu()
    {
        Application.LoadLevel("intro");
    }    
    
    public void loadGame()
    {
        Application.LoadLevel("game");
    }


    public void exitApp()
    {
        Application.Quit();
    }

    public void fallowPlanet(Transform planet){


        // The offset grows with the planet's scale magnitude. For distance 3 and magnitude 2 the
        // camera lands at planet + (3, 0.75, -1): to the side, a little above and back on z.
        float planetSize=planet.transform.localScale.magnitude;
        // move to object 
        cam.transform.position = planet.transform.position - new Vector3(-distance * planetSize/2, -distance * planetSize/8, distance /6* planetSize);
        cam.transform.LookAt(planet);
        cam.transform.LookAt(sun);
    }
    public void CompareStartingCamPosition()
    {
        cam.transform.position = defaulTCamPoint;
        cam.transform.LookAt(sun);
    }
    public void lookFromUp()
    {

        cam.transform.position=position;
        cam.transform.LookAt(sun);
        // Rotating about its own position around world up turns the camera 90 degrees (-90+180) in
        // place after it has faced the sun.
        cam.transform.RotateAround(cam.transform.position, Vector3.up, -90+180);

    }
    public void setLabelActive()
    {
        labels.SetActive(!labels.activeSelf);
    }
}
}

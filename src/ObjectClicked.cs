using UnityEngine;

public class ObjectClicked : MonoBehaviour {

    public GameObject panel;
    public Camera cam;
    Vector3 startMousePosition;
    Vector3 endMousePosition;

    void OnMouseDown(){
        startMousePosition=cam.ScreenToViewportPoint(Input.mousePosition);
        }
    void OnMouseUp(){
        endMousePosition=cam.ScreenToViewportPoint(Input.mousePosition);
        // The panel toggles only when press and release map to the same viewport point, so a drag
        // does not toggle it.
        if (startMousePosition==endMousePosition)
        {
            panel.SetActive(! panel.activeSelf);
        }
    }
    public void SetActive(){
        panel.SetActive(!panel.activeSelf);
    }
}

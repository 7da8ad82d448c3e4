/*
 * Every frame, writes the camera's distance to the sun into a UI Text, in kilometres and in
 * astronomical units.
 */
using UnityEngine.UI;
using UnityEngine;
using Leap;
using System;

public class ChangeText : MonoBehaviour {
    public Text someText;
    public Camera cam;
    public Transform sun;
    private Controller controller;

    void Start()
    {       
        // Replaces any Text set in the inspector with the Text on this object.
        someText = GetComponent<Text>();

        controller = new Controller();
    }
	// Update is called once per frame
	void Update () {
        float Dist = Vector3.Distance(cam.transform.position, sun.transform.position);

        // One scene unit is counted as 150000 km, so 1000 units shows as 150 000 000.00 km.
        Dist = (float)Math.Round(Dist * 150000, 2);
        string distanceText = Dist.ToString("# ### ### ### ##0.00");
        // 6.6846e-9 turns km into AU, so 150 000 000 km shows as 1 AU.
        someText.text = distanceText + " km = " + Math.Round(Dist * 6.6846f * Mathf.Pow(10, -9), 2) + " AU";
    }
    bool IsHandFullClosed(Leap.Hand h)
    {
        return h.Fingers.Extended().Count == 0;
    }
}

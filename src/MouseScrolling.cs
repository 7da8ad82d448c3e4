using UnityEngine;

/// <summary>
/// This class has no behaviour, so attaching it changes nothing.
/// </summary>
public class MouseScrolling : MonoBehaviour {
    // Update is called once per frame
    void Update () {
	    
	}
}

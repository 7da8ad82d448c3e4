using UnityEngine;

/// <summary>
/// Shows the target's name where the target is on the screen. It sits on a label object under
/// the labels object, so hiding that hides the label; GUIOrder sets GUIDepth so that its own GUI
/// draws above the labels.
/// </summary>
public class ObjectLabel : MonoBehaviour
{
    public static int GUIDepth;

    public Transform target;

    void OnGUI()
    {
        GUI.depth = GUIDepth;
        Vector3 screenPos = Camera.main.WorldToScreenPoint(target.position);
        // Screen y grows upward but GUI y grows downward.
        GUI.Label(new Rect(screenPos.x, Screen.height - screenPos.y, 100, 20), target.name);
    }
}

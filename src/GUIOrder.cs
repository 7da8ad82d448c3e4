/*
 * Sets this script's GUI depth to -1 and ObjectLabel's to 0, so this GUI draws over the labels.
 */
using UnityEngine;

public class GUIOrder : MonoBehaviour {
	void OnGUI(){
		GUI.depth=-1;
		ObjectLabel.GUIDepth=0;
	}

}

/*
 * While the middle mouse button is held, moves this transform along its forward axis by the
 * vertical drag since the press.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {
		public float zoomSpeed = 4f;
		Vector3 mouseOrigin;
		bool isZooming;
	
		// Update is called once per frame
		void Update () {

		if(Input.GetMouseButtonDown(2)){
				mouseOrigin = Input.mousePosition;
				isZooming = true;
		}
		if(!Input.GetMouseButton(2)){
				isZooming = false;
		}
		
		if (isZooming){
		  // The drag is in viewport units, so a full screen height upward gives y = 1 and moves
		  // zoomSpeed units each frame; the step is taken every frame, so holding a drag keeps
		  // moving.
		  Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
            Vector3 move = pos.y * zoomSpeed * transform.forward;
		  transform.Translate(move, Space.World);
		}
	}
}

/*
 * Each frame, shows the first child object as a pointer at the frontmost hand's frontmost
 * fingertip when that finger is an index finger, and hides it otherwise.
 */
using UnityEngine;
using Leap;

public class FingerRenderer2 : MonoBehaviour {

	private GameObject _finger;
	private Controller controller;
	public Camera UICam;
	private Vector3 _pointerPositionScreenToWorld = new Vector3(0, 0, 0);
	private float _screenToWorldDistance = 10.0f;

	// Use this for initialization
	void Start () {
		// for some reason, we can only find the first child
		_finger = gameObject.transform.GetChild (0).gameObject;
		controller = new Controller ();
		_finger.SetActive (false);
	}



	// Update is called once per frame
	void Update () {
		Frame frame = controller.Frame ();
		var hand = frame.Hands.Frontmost;
		var frontMostFinger = hand.Fingers.Frontmost;
		if (frontMostFinger.Type () == Finger.FingerType.TYPE_INDEX) {
			_finger.SetActive (true);
			var screenPos = UICam.WorldToScreenPoint (frontMostFinger.TipPosition.ToUnityScaled ());
			// Projects the fingertip to screen space through UICam, then back into world space at
			// the fixed depth _screenToWorldDistance, so only the fingertip's screen x and y carry
			// over.
			_pointerPositionScreenToWorld = UICam.ScreenToWorldPoint (new Vector3 (screenPos.x, screenPos.y, _screenToWorldDistance));
			Debug.Log (screenPos);
			// Keeps the pointer's own local z.
			_finger.transform.localPosition = new Vector3 (_pointerPositionScreenToWorld.x, _pointerPositionScreenToWorld.y, _finger.transform.localPosition.z);
		} else {
			_finger.SetActive (false);
		}
	}
}

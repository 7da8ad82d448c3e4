using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Leap;

/// <summary>
/// This class displays fingertip touch glows based on the touch distance and the
/// direction and velocity of movement.
/// </summary>
public class LeapFingerDraw : MonoBehaviour
{
	/// <summary>
	/// The leap motion tracking controller.
	/// </summary>
	private Controller m_leapController;

	/// <summary>
	/// The texture of a glow with no touch activity.
	/// </summary>
	public Texture2D m_noTouch;

	/// <summary>
	/// The texture of a glow when touching.
	/// </summary>
	public Texture2D m_touch;

	/// <summary>
	/// The moving border circled.
	/// </summary>
	public Texture2D m_borderTexture;

	public Camera UIcam;
	public Camera MainCam;

	private string buttonName;
	private string objectName;

	private bool wasClicked;
	private bool wasClickedOnPlanet;

	/// <summary>
	/// Start this instance and create the leap controller instance.
	/// </summary>
	private void Start()
	{
		m_leapController = new Controller();
	}

	/// <summary>
	/// GUI draw callback.
	/// </summary>
	private void OnGUI()
	{
		// Get the Leap frame and its interaction box.
		Frame frame = m_leapController.Frame();
		InteractionBox iBox = frame.InteractionBox;
		

		// Drawing and clicking run only while exactly one pointable is extended and it belongs to
		// an index finger.
		if (frame.Pointables.Extended ().Count == 1 && frame.Pointables.Extended ()[0].Hand.Fingers.Extended()[0].Type() == Finger.FingerType.TYPE_INDEX) {
			// Loop and draw fingertip glows.
			for (int i = 0; i < frame.Pointables.Extended ().Count; i++) {
				// Clamp the fingertip position to the screen width and height.
				Vector3 clampedPosition = iBox.NormalizePoint (frame.Pointables.Extended () [i].StabilizedTipPosition).ToUnity ();
				// Compute the screen position.
				float xPos = clampedPosition.x * Screen.width;
				// Normalized y grows upward but GUI y grows downward, so y is flipped.
				float yPos = (1f - clampedPosition.y) * Screen.height;

				// Clamp the touch distance.
				float touchDist = Mathf.Clamp (frame.Pointables.Extended () [i].TouchDistance, -0.05f, frame.Pointables.Extended () [i].TouchDistance);
				// Calculate the glow size.
				float glowSize = 100f * Mathf.Sqrt (Mathf.Min (Mathf.Max (Mathf.Abs (touchDist), 1e-3f), 0.9f));
				// Get the touch velocity.
				Vector2 velocity = new Vector2 (frame.Pointables.Extended () [i].TipVelocity.x, frame.Pointables.Extended () [i].TipVelocity.y);

				// Flatten to Ellipsoid.
				float ellipsoidX = 1f + Mathf.Min (0.6f, velocity.magnitude / 2000f);
				// A speed of 600 gives x 1.3 and y about 0.88; x caps at 1.6 from a speed of 1200.
				float ellipsoidY = Mathf.Sqrt (1f / ellipsoidX);

				// Rotate by velocity.
				Matrix4x4 savedMatrix = GUI.matrix;
				float angle = Mathf.Rad2Deg * Mathf.Atan (velocity.x / (velocity.y));
				GUIUtility.RotateAroundPivot (angle, new Vector2 (xPos, yPos));

				// Mouse Click
				if (frame.Pointables.Extended () [i].TouchDistance > 0) {

					// A button or object recorded while the distance was at or below zero is
					// invoked on the first frame it turns positive. The flags then clear so it
					// fires once.
					if (wasClicked) {
						Button button = GameObject.Find (buttonName).GetComponent<Button> ();
						if (button != null) {
							button.onClick.Invoke ();
						}
						buttonName = string.Empty;
					}
					wasClicked = false;

					if (wasClickedOnPlanet) {
						ObjectClicked objectClicked = GameObject.Find(objectName).GetComponent<ObjectClicked> ();
						if (objectClicked != null) {
							objectClicked.SetActive ();
						}
						objectName = string.Empty;
					}
					wasClickedOnPlanet = false;

					// Draw the moving border circle.
					float borderWidth = (glowSize + 10f) * ellipsoidY;
					float borderHeight = (glowSize + 10f) * ellipsoidX;
					GUI.DrawTexture (
						new Rect (xPos - borderWidth / 2f, yPos - borderHeight / 2f, borderWidth, borderHeight), 
						m_borderTexture);

					// Draw the glow.
					float glowWidth = glowSize * ellipsoidY;
					float glowHeight = glowSize * ellipsoidX;
					GUI.DrawTexture (
						new Rect (xPos - glowWidth / 2f, yPos - glowHeight / 2f, glowWidth, glowHeight),
						m_noTouch);
				} 
				else // Mouse move
				{
					float glowWidth = glowSize * ellipsoidY + 10f;
					float glowHeight = glowSize * ellipsoidX + 10f;


					GUI.DrawTexture (
						new Rect (xPos - glowWidth / 2f, yPos - glowHeight / 2f, glowWidth, glowHeight),
						m_touch);
					
					RaycastHit hit;
					Ray ray = MainCam.ViewportPointToRay(clampedPosition);

					if(Physics.Raycast(ray, out hit))
					{
						objectName = hit.transform.gameObject.name;
						wasClickedOnPlanet = true;
					}

					PointerEventData pointerData = new PointerEventData(EventSystem.current);
					pointerData.position = UIcam.ViewportToScreenPoint (clampedPosition);
					List<RaycastResult> results = new List<RaycastResult>();
					EventSystem.current.RaycastAll(pointerData, results);

					if(results.Count>0)
					{
						// The hit graphic is a child; the Button is looked up on its parent, by
						// name.
						buttonName = results[0].gameObject.transform.parent.gameObject.name;
						Debug.Log(buttonName);
						wasClicked = true;
					}
				}

				// Reset the rotation.
				GUI.matrix = savedMatrix;
			}

		}
	}
}

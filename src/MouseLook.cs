/*
 * Rotates this transform with the mouse. Horizontal motion turns it about y, and vertical motion
 * pitches it within minimumY..maximumY; axes picks both or just one.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	/// <summary>
	/// Pitch is kept here, not read back from localEulerAngles, because that property reports
	/// 0..360 and could not be clamped to -60..60.
	/// </summary>
	private float rotationY;
	
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -360f;
	public float maximumX = 360f;
	
	public float minimumY =  -60f;
	public float maximumY =  60f;
	
	
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{			
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			// Pitch is negated so moving the mouse up tilts the view up.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	
	/// <summary>
	/// Freezing the rigidbody's rotation stops physics from rotating the object against the mouse
	/// input.
	/// </summary>
	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
}

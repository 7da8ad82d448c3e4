using UnityEngine;


public class DrawLine : MonoBehaviour {

	private LineRenderer lineRenderer;
	private float counter;
	private float dist;
	public Transform transform;
	public Transform destination;
	
	public float lineDrawSpeed = 6f;
	
	void Start()
	{
		lineRenderer = GetComponent<LineRenderer>();
		
		lineRenderer.SetPosition(0, transform.position);
		lineRenderer.SetWidth(20, 20);
		
		dist = destination ? Vector3.Distance(transform.position, destination.position) : 0f;
	}
	
	void Update () {
		
		if (counter < dist)
		{
			// With lineDrawSpeed 6, counter grows by about 0.0167 per frame, so a smaller speed
			// value draws faster.
			counter += .1f / lineDrawSpeed;
			
			// Lerp clamps its fraction to 0..1, so x stops at dist once counter reaches 1, or dist
			// when the line is shorter than 1.
			float x = Mathf.Lerp(0, dist, counter / Mathf.Min(dist, 1f));

			Vector3 pointA = transform.position;
			Vector3 pointB = destination.position;

            Vector3 pointAlongLine = x * Vector3.Normalize(pointB - pointA) + pointA;

			lineRenderer.SetPosition(1, pointAlongLine);
		}
	}
}

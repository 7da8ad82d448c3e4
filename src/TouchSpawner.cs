/*
 * Spawns a Cube prefab from Resources at each Leap touch in its Began phase, 10 units in front of
 * the main camera.
 */
using UnityEngine;

public class TouchSpawner : MonoBehaviour {

	void Update () 
	{
		for (int i = 0; i < LeapInput.touches.Count; i++)
		{
			if (LeapInput.touches[i].phase != TouchPhase.Began)
			{
				continue;
			}

			Vector2 position = LeapInput.touches[i].position;
			Vector3 screenPos = new Vector3(position.x, position.y, 10);

			GameObject obj = Instantiate(Resources.Load("Prefabs/Cube")) as GameObject;
			obj.transform.position = Camera.main.ScreenToWorldPoint(screenPos);
		}
	}
}

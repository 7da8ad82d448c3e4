/*
 * Calls LeapInput.ReadTouch every frame so LeapInput.touches stays current.
 */
using UnityEngine;

public class LeapTouchUpdater : MonoBehaviour
{
	void Update()
	{
		LeapInput.ReadTouch();
	}
}

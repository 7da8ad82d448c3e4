using Leap;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

/// <summary>
/// A simple touch device
/// </summary>
public class LeapTouch
{
	public Vector2 position;
	public int fingerId;
	public int touchId;
	public TouchPhase phase;
}

/// <summary>
/// Class to emulate touch events from the Leap Motion
/// </summary>
public static class LeapInput
{
	/// <summary>
	/// This only grows, so touch ids are never reused.
	/// </summary>
	private static int m_currentTouchId = 0;
	private static Controller m_leapController = null;
	private static List<LeapTouch> m_touches = new List<LeapTouch>();

	/// <summary>
	/// Returns a list of touches on the screen. Must call ReadTouch every frame in
	/// order to update this data
	/// </summary>
	public static ReadOnlyCollection<LeapTouch> touches
	{
		// Wraps the current list; a later ReadTouch swaps in a new list, so a held wrapper goes
		// stale.
		get
		{
			return new ReadOnlyCollection<LeapTouch>(m_touches);
		}
	}

	/// <summary>
	/// Reads data from the Leap Motion and adds it to the touch data
	/// </summary>
	public static void ReadTouch()
	{
		if (m_leapController == null)
		{
			m_leapController = new Controller();
		}

		Frame frame = m_leapController.Frame();
		InteractionBox iBox = frame.InteractionBox;
		
		for (int i = 0; i < frame.Pointables.Count; i++)
		{
			if (frame.Pointables[i].TouchZone == Pointable.Zone.ZONE_TOUCHING)
			{
				// Convert the normalized screen coordinates into Unity screen coordinates
				Vector3 normalizedPos = iBox.NormalizePoint(frame.Pointables[i].StabilizedTipPosition).ToUnity();
				// Unity screen space has its origin at bottom-left, so normalized y maps without a
				// flip.
				Vector2 screenPos = new Vector2(normalizedPos.x * Screen.width, normalizedPos.y * Screen.height);

				// Attempt to find the corresponding touch data
				int fingerID = frame.Pointables[i].Id;
				LeapTouch t = m_touches.Find(delegate(LeapTouch x)
				{
					return x.fingerId == fingerID;
				});

				if (t == null)
				{
					// Create a new touch
					t = new LeapTouch();
					t.position = screenPos;
					t.fingerId = fingerID;
					t.touchId = m_currentTouchId++;
					// Began lasts only until the next ReadTouch; later frames set Moved.
					t.phase = TouchPhase.Began;

					m_touches.Add(t);
				}
				else
				{
					// Update the existing touch
					t.phase = TouchPhase.Moved;
					t.position = screenPos;
					t.fingerId = fingerID;
				}
			}
		}

		// Remove touch points that are no longer being seen
		List<LeapTouch> touchesToKeep = new List<LeapTouch>();

		for (int i = 0; i < m_touches.Count; i++)
		{
			for (int j = 0; j < frame.Pointables.Count; j++)
			{
				if (m_touches[i].fingerId == frame.Pointables[j].Id && frame.Pointables[j].TouchZone == Pointable.Zone.ZONE_TOUCHING)
				{
					touchesToKeep.Add(m_touches[i]);
				}
			}
		}

		// Keeps only touches whose finger is still in the touching zone. A lifted finger gets no
		// Ended phase; it just leaves the list.
		m_touches = touchesToKeep;
	}
}

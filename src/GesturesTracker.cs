using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the pointer once a frame: while it is held and moving, a FreeDrag with the move since the
/// last frame; on a release within flickTime of the press, after a move, a Flick with the whole
/// move.
/// </summary>
public class GesturesTracker : MonoBehaviour
{
	public const float flickTime = 0.5f;

	private static int readFrame = -1;
	private static List<GestureSample> gestures = new List<GestureSample>();
	private static bool tracking;
	private static Vector3 pressPosition;
	private static Vector3 lastPosition;
	private static float pressTime;

	/// <summary>
	/// Reading every frame keeps the last position current while no one asks for gestures.
	/// </summary>
	void Update()
	{
		getGestures();
	}

	public static List<GestureSample> getGestures()
	{
		if (readFrame == Time.frameCount)
			return gestures;
		readFrame = Time.frameCount;
		gestures = new List<GestureSample>();

		Vector3 position = Input.mousePosition;
		if (Input.GetMouseButton(0))
		{
			if (!tracking)
			{
				tracking = true;
				pressPosition = position;
				pressTime = Time.time;
			}
			else if (position.x != lastPosition.x || position.y != lastPosition.y)
			{
				gestures.Add(new GestureSample(GestureType.FreeDrag, position - lastPosition));
			}
			lastPosition = position;
		}
		else if (tracking)
		{
			tracking = false;
			Vector2 move = position - pressPosition;
			if (Time.time - pressTime <= flickTime && (move.x != 0f || move.y != 0f))
				gestures.Add(new GestureSample(GestureType.Flick, move));
		}
		return gestures;
	}
}

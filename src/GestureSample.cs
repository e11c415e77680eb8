using UnityEngine;

/// <summary>
/// One gesture of this frame; Delta is its move in pixels.
/// </summary>
public class GestureSample
{
	public GestureType GestureType;
	public Vector2 Delta;

	public GestureSample(GestureType type, Vector2 delta)
	{
		GestureType = type;
		Delta = delta;
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps named lines of recent values for plotting while active; drawing them is the renderer's part.
/// </summary>
public class LineDebugger : MonoBehaviour
{
	public const int historyLength = 250;

	public class Line
	{
		public Color colour;
		public float scale;
		public float offset;
		public List<float> values = new List<float>();
	}

	protected static LineDebugger _self;

	public static LineDebugger Self
	{
		get
		{
			if (_self == null)
			{
				_self = FindObjectOfType(typeof(LineDebugger)) as LineDebugger;
			}
			return _self;
		}
	}

	public bool active;
	public Dictionary<string, Line> lines = new Dictionary<string, Line>();

	public void addNewLine(string name, Color colour, float scale, float offset)
	{
		Line line = new Line();
		line.colour = colour;
		line.scale = scale;
		line.offset = offset;
		lines[name] = line;
	}

	/// <summary>
	/// The oldest value is dropped once the line holds historyLength values.
	/// </summary>
	public void addValueToLine(string name, float value)
	{
		Line line;
		if (!lines.TryGetValue(name, out line))
			return;
		line.values.Add(value);
		if (line.values.Count > historyLength)
			line.values.RemoveAt(0);
	}
}

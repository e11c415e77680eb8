using UnityEngine;

/// <summary>
/// Kind of value an input binding produces.
/// </summary>
public enum InputType
{
	Button, //keyboard button, controller button
	Axis, //value from -1,1
	Progressive //value like 0~1
};

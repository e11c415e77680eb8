/*
 * Joystick axes for four joysticks with ten axes each, numbered 0 to 39.
 */
using UnityEngine;

/// <summary>
/// Each value is (joystick - 1) * 10 + (axis - 1); for example, Joy3Axis4 is 2 * 10 + 3 = 23.
/// </summary>
public enum JoyAxis
{
	// Joystick 1 axis
	Joy1Axis1 = 0,
	Joy1Axis2 = 1,
	Joy1Axis3 = 2,
	Joy1Axis4 = 3,
	Joy1Axis5 = 4,
	Joy1Axis6 = 5,
	Joy1Axis7 = 6,
	Joy1Axis8 = 7,
	Joy1Axis9 = 8,
	Joy1Axis10 = 9,
	// Joystick 2 axis
	Joy2Axis1 = 10,
	Joy2Axis2 = 11,
	Joy2Axis3 = 12,
	Joy2Axis4 = 13,
	Joy2Axis5 = 14,
	Joy2Axis6 = 15,
	Joy2Axis7 = 16,
	Joy2Axis8 = 17,
	Joy2Axis9 = 18,
	Joy2Axis10 = 19,
	// Joystick 3 axis
	Joy3Axis1 = 20,
	Joy3Axis2 = 21,
	Joy3Axis3 = 22,
	Joy3Axis4 = 23,
	Joy3Axis5 = 24,
	Joy3Axis6 = 25,
	Joy3Axis7 = 26,
	Joy3Axis8 = 27,
	Joy3Axis9 = 28,
	Joy3Axis10 = 29,
	// Joystick 4 axis
	Joy4Axis1 = 30,
	Joy4Axis2 = 31,
	Joy4Axis3 = 32,
	Joy4Axis4 = 33,
	Joy4Axis5 = 34,
	Joy4Axis6 = 35,
	Joy4Axis7 = 36,
	Joy4Axis8 = 37,
	Joy4Axis9 = 38,
	Joy4Axis10 = 39
}

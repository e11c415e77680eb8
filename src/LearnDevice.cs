/*
 * Device kinds a binding can be learned from: keyboard or controller.
 */
using UnityEngine;


public enum LearnDevice
{
	keyboard,
	controller
}

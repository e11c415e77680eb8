/*
 * Loop modes for an easing: none, repeating, or back and forth.
 */
using UnityEngine;

public enum EasingLoopType {
	None,
	Loop,
	PingPong
}

/*
 * Four logging modes, from info through debug and warning to error.
 */
using UnityEngine;

public enum LogMode
{
	info,
	debug,
	warning,
	error
}

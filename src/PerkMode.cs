/*
 * How a perk applies: once, permanently, or for a limited time.
 */
using UnityEngine;

public enum perkMode
{
	oneShot,
	permanent,
	timed
}

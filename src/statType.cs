/*
 * Ways a stat value applies: normal, substitutive, additive or multiplicative.
 */
using UnityEngine;

public enum statType {
	
	normal,
	substitutive,
	additive,
	multiplicative
}

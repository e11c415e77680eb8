/*
 * Easing curve choices: custom, animation-curve and spline sources, linear, and cubic through
 * quintic in, out, back and elastic variants.
 */
using UnityEngine;

public enum EasingType
{
	Custom,
	CustomAnimationCurve,
	SplinePath,
	Linear,
	InOutCubic,
	InOutQuintic,
	InQuintic,
	InQuartic,
	InCubic,
	InQuadratic,	
	OutQuintic,
	OutQuartic,
	OutCubic,
	OutInCubic,
	OutInQuartic,
	BackInCubic,
	BackInQuartic,
	OutBackCubic,
	OutBackQuartic,
	OutElasticSmall,
	OutElasticBig,
	InElasticSmall,
	InElasticBig,
}

/*
 * Stages of binding learning, from idle through each input kind to ended or aborted.
 */
using UnityEngine;

public enum LearningPass
{
	idle,
	learnKey,
	learnControllerButton,
	learnAxis,
	learnProgressive,
	learningEnded,
	learningAborted
}

/*
 * Callback type taking no arguments and returning nothing, named for sequences.
 */
using UnityEngine;

public delegate void sequenceDelegate();

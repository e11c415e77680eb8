/*
 * Callback type with no arguments, named for reaching a sequence's end.
 */
using UnityEngine;

public delegate void sequenceEndReached();

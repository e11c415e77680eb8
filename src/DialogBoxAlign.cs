/*
 * Two horizontal alignments for a dialog box: left and right.
 */
using UnityEngine;

public enum DialogBoxAlign { left, right};

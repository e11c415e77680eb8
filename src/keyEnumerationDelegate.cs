/*
 * Callback type that receives a binding's string id and its input entry.
 */
using UnityEngine;

public delegate void keyEnumerationDelegate(string id, InputEntry entry);

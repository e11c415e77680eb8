/*
 * Declares a callback type that receives the key code being rejected.
 */
using UnityEngine;

public delegate void BindingInvalidKey(KeyCode key);

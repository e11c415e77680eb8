/*
 * Four console log levels, listed from Error down to DebugMessage.
 */
using UnityEngine;

public enum ConsoleLogLevel { Error, Warning, Info, DebugMessage };

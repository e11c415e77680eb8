/*
 * Kinds of JSON value a wrapper can hold, with None for unset.
 */
using System;


namespace LitJson
{
public enum JsonType {
	None,
	
	Object,
	Array,
	String,
	Int,
	Long,
	Double,
	Boolean
}
}

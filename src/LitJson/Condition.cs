/*
 * Internal conditions that tag parser context, such as array, object, property or value.
 */
namespace LitJson
{
	internal enum Condition { InArray, InObject, NotAProperty, Property, Value }
}

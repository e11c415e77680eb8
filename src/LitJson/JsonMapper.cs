/*
 * Internal importer delegate over object, and a factory type that creates IJsonWrapper instances.
 */
namespace LitJson
{
	internal delegate object ImporterFunc (object input);
	public delegate IJsonWrapper WrapperFactory ();
}

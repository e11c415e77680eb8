/*
 * Defines a JSON value wrapper that is at once a list, a dictionary and an ordered dictionary. It
 * has type checks, typed getters and setters, and ToJson, which writes to a string or to a
 * JsonWriter. The delegates below give types for conversion functions from a JSON form to a value,
 * and for exporters that write a value to a writer.
 */
using System.Collections;
using System.Collections.Specialized;


namespace LitJson
{	
	public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary {
		
		bool IsArray { get; }
		bool IsBoolean { get; }
		bool IsDouble { get; }
		bool IsInt { get; }
		bool IsLong { get; }
		bool IsObject { get; }
		bool IsString { get; }

		bool GetBoolean ();
		double GetDouble ();
		int GetInt ();
		JsonType GetJsonType ();
		long GetLong ();
		string GetString ();
		
		void SetBoolean (bool val);
		void SetDouble (double val);
		void SetInt (int val);
		void SetJsonType (JsonType type);
		void SetLong (long val);
		void SetString (string val);
		
		string ToJson ();
		void ToJson (JsonWriter writer);

	}
	
	internal delegate void ExporterFunc (object obj,
	                                     JsonWriter writer);
	
	public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}

/*
 * Converts an object to XML text and back with XmlSerializer, built each time for the type
 * argument T, so text is read back as the same type it was written as.
 */
using System.IO;
using System.Xml.Serialization;

public class StringUtils
{
    public static string serializeToString<T>(T obj)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringWriter writer = new StringWriter())
        {
            serializer.Serialize(writer, obj);
            return writer.ToString();
        }
    }

    /// <summary>
    /// Throws when the text is not an XML form of T.
    /// </summary>
    public static T deSerializeFromString<T>(string data)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringReader reader = new StringReader(data))
        {
            // The cast cannot fail, because a serializer built for typeof(T) returns a T.
            return (T)serializer.Deserialize(reader);
        }
    }
}

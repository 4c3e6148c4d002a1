/*
 * Converts objects to UTF-8 XML strings with XmlSerializer and back again. Serialization reports
 * failure by returning the ErrorList text for id 3 instead of XML, so callers get a string either
 * way. UnSerialization throws Unity3dAPIException with the id 4 text and keeps the original
 * exception as its inner exception.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Работа с XML
/// </summary>
public class XMLTools
{
    /// <summary>
    /// Сериализация объекта в строку
    /// </summary>
    public string Serialization(object data)
    {
        try
        {
            var stream = new MemoryStream();
            // The serializer is built for the runtime type, so null data throws inside the try and
            // yields the error string.
            var ser = new XmlSerializer(data.GetType());
            var tw = new XmlTextWriter(stream, Encoding.UTF8);
            ser.Serialize(tw, data);
            stream = (MemoryStream)tw.BaseStream;
            string result = UTF8ByteArrayToString(stream.ToArray());
            stream.Close();
            tw.Close();

            return result;
        }
        catch (Exception e)
        {
            return ErrorList.Get(3, e.Message);
        }
    }

    /// <summary>
    /// Десериализация строки
    /// </summary>
    public T UnSerialization<T>(string s)
    {
        try
        {
            var t = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream(StringToUTF8ByteArray(s)))
            {
                var settings = new XmlReaderSettings();
                // DTDs are rejected and the resolver is null, so no external entities are
                // resolved; input that needs them fails and surfaces as the wrapped exception.
                settings.ProhibitDtd = true;
                settings.XmlResolver = null;
                using (var reader = XmlReader.Create(stream, settings))
                {
                    return (T)t.Deserialize(reader);
                }
            }
        }
        catch (Exception e)
        {
            throw new Unity3dAPIException(ErrorList.Get(4, e.Message), e);
        }
    }

    /// <summary>
    /// Преобразование массива байтов UTF-8 в строку
    /// </summary>
    public string UTF8ByteArrayToString(Byte[] characters)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        String constructedString = encoding.GetString(characters);
        return (constructedString);
    }

    /// <summary>
    /// Преобразование строки в массив байтов UTF-8
    /// </summary>
    public Byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        Byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }
}

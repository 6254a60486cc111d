using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Thin wrappers over XmlSerializer for writing objects to and reading them from XML text,
    /// files and streams.
    /// </summary>
    public class SerializationHelper
    {
        #region Serialization
        /// <summary>
        /// Serializes the specified object and writes the XML document
        /// to a file using the specified TextWriter.
        /// </summary>
        /// <param name="stream">The TextWriter used to write the XML document. </param>
        /// <param name="o">The object to serialize.</param>
        /// <returns>XMLTextWriter is the used to write the XML document</returns>
        public static XmlWriter Serialize(System.IO.TextWriter stream, object o)
        {
            // The writer is returned unclosed and unflushed, and the caller must flush or close it
            // before the output is complete.
            XmlTextWriter xmlWriter = new XmlTextWriter(stream);
            // The runtime type is used, so a derived object serializes with its own members; a
            // null o throws here.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            serializer.Serialize(xmlWriter, o);
            return xmlWriter;
        }

        /// <summary>
        /// Serializes the specified object and writes the XML document
        /// to a file using the specified string
        /// </summary>
        /// <param name="filename">The file path</param>
        /// <param name="o">The object to serialize the XML</param>
        public static void Serialize(string filename, object o)
        {
            // A null encoding makes the file UTF-8, and any existing file is overwritten.
            XmlTextWriter xmlWriter = new XmlTextWriter(filename, null);
            try
            {
                XmlSerializer serializer = new XmlSerializer(o.GetType());
                serializer.Serialize(xmlWriter, o);
            }
            finally
            {
                xmlWriter.Close();
            }
        }
        #endregion

        #region Deserialization
        /// <summary>
        /// Deserializes the specified XML string
        /// </summary>
        /// <param name="xml">The XML to deserialize</param>
        /// <param name="t">The type of object deserialized</param>
        /// <returns>Returns the object deserialized.  The caller needs to cast the value to the type specified</returns>
        public static object Deserialize(string xml, System.Type t)
        {
            // Throws InvalidOperationException if the XML does not match type t.
            TextReader stream = new StringReader(xml);
            XmlSerializer serializer = new XmlSerializer(t);
            return serializer.Deserialize(stream);
        }

        /// <summary>
        /// Deserializes the specified stream
        /// </summary>
        /// <param name="stream">The stream to deserialize</param>
        /// <param name="t">The type of object deserialized</param>
        /// <returns>Returns the object deserialized.  The caller needs to cast the value to the type specified</returns>
        public static object Deserialize(TextReader stream, System.Type t)
        {
            // XmlTextReader is wrapped around the TextReader so that the text is read as XML.
            XmlTextReader tr = new XmlTextReader(stream);
            XmlSerializer serializer = new XmlSerializer(t);
            return serializer.Deserialize(tr);
        }

        /// <summary>
        /// Deserializes the specified reader
        /// </summary>
        /// <param name="reader">The reader to deserialize</param>
        /// <param name="t">The type of object deserialized</param>
        /// <returns>Returns the object deserialized.  The caller needs to cast the value to the type specified</returns>
        public static object Deserialize(XmlTextReader reader, System.Type t)
        {
            XmlSerializer serializer = new XmlSerializer(t);
            return serializer.Deserialize(reader);
        }
        #endregion

        /// <summary>
        /// Serializes the specified object to a stream
        /// </summary>
        /// <param name="stream">The stream which will receive the serialized output</param>
        /// <param name="o">The object to serialize</param>
        public static void StreamSerialize(Stream stream, object o)
        {
            // The stream is neither flushed nor closed here, so the caller keeps ownership of it.
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            serializer.Serialize(stream, o);
        }
    }
}

/*
 * A Dictionary that reads and writes itself as XML under a "dictionary" root. Each entry becomes
 * an item element holding a key child and a value child, each serialized by an XmlSerializer built
 * for its own type. WriteXml emits entries in Keys order, and ReadXml expects exactly that
 * nesting, adding each pair back through Add.
 */
namespace jaltaRen.Framework.Common.Collections
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// Wrapper class to allow for serialization of standard generic dictionary
    /// </summary>
    /// <typeparam name="TKey">Type of Dictionary Key</typeparam>
    /// <typeparam name="TValue">Type of Dictionary Value</typeparam>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region Public Members
        #region IXmlSerializable Members
        /// <summary>
        /// Required for serialization, but not implemented.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// Reads and deserializes a saved Dictionary
        /// </summary>
        /// <param name="reader">Dictionary Reader</param>
        public void ReadXml(XmlReader reader)
        {
            // New serializers are built on every call, one per generic type argument.
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // This must be read before Read, because Read moves past the wrapper's start tag and
            // the flag then describes the next node.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            // An empty wrapper such as <dictionary/> has no end tag left to consume, so the method
            // stops here.
            if (wasEmpty)
                return;

            // Each pass consumes one whole item element; the closing tag of the wrapper ends the
            // loop.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws if the same key appears twice in the input.
                this.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace so the loop test sees the next item or the wrapper's end tag.
                reader.MoveToContent();
            }

            // Consumes the wrapper's closing tag, leaving the reader after this dictionary.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes and serializes a Dictionary 
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // No wrapper element is written here; the caller has already opened it.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Base message type carrying an ID, text, sender, creation and receipt times, and an optional
 * attached object stored as Base64 text. SetObject binary-serializes an object into ObjectData and
 * GetObject reverses it, so the attachment can travel inside XML or data-contract payloads as an
 * ordinary string.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/communications/types/", TypeName = "Message")]
    [XmlInclude(typeof(ChatMessage))]
    [System.Runtime.Serialization.KnownType(typeof(ChatMessage))]
    [Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class Message
    {
        private string m_id;
        private string m_text;
        private string m_objectData;
        private DateTime m_created;
        private DateTime m_received;
        private EndPoint m_from;

        /// <summary>
        /// Every constructor except the copy constructor stamps Created with local time, and IDs
        /// default to a new GUID string.
        /// </summary>
        public Message()
            : this(Guid.NewGuid().ToString(), string.Empty)
        {
            m_created = DateTime.Now;
        }

        public Message(string text)
            : this(Guid.NewGuid().ToString(), text)
        {
        }

        public Message(string id, string text)
        {
            m_id = id;
            m_text = text;
            m_created = DateTime.Now;
        }

        /// <summary>
        /// Copies field values only; the sender EndPoint is shared by reference with the source
        /// message.
        /// </summary>
        public Message(Message aMessage)
        {
            m_id = aMessage.ID;
            m_text = aMessage.Text;
            m_objectData = aMessage.ObjectData;
            m_created = aMessage.Created;
            m_received = aMessage.Received;
            m_from = aMessage.From;
        }

        [System.Runtime.Serialization.DataMember]
        public string ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string ObjectData
        {
            get { return m_objectData; }
            set { m_objectData = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public DateTime Created
        {
            get { return m_created; }
            set { m_created = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public DateTime Received
        {
            get { return m_received; }
            set { m_received = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public EndPoint From
        {
            get { return m_from; }
            set { m_from = value; }
        }

        public virtual object GetObject()
        {
            // No attachment yields null, which is also what a failed decode returns, so null does
            // not tell the two cases apart.
            if (m_objectData == null || m_objectData == string.Empty)
            {
                return null;
            }

            object obj = null;

            try
            {
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(m_objectData));
                BinaryFormatter formatter = new BinaryFormatter();
                // ESBinder is assigned as the binder, so type lookup during deserialization goes
                // through it.
                formatter.Binder = new ESBinder();
                obj = formatter.Deserialize(ms);
            }
            catch (Exception)
            {
                // no actions needed - could not deserialize consistently.
            }

            // Any exception, from malformed Base64 or from deserialization, leaves obj null.
            return obj;
        }

        public virtual string SetObject(object objectToSerialize)
        {
            BinaryFormatter formatter = new BinaryFormatter();
                
            MemoryStream ms = new MemoryStream();
            // Throws for an object whose type is not serializable, leaving ObjectData unchanged.
            formatter.Serialize(ms, objectToSerialize);

            int length = (int)ms.Length;
            byte[] rawData = new byte[ length ];
            ms.Position = 0;
            ms.Read(rawData, 0, length);

            // Stores and returns the Base64 text of the whole stream, which was rewound to
            // position 0 before it was read into the buffer.
            m_objectData = Convert.ToBase64String(rawData, 0, length);
            return m_objectData;
        }
    }
}

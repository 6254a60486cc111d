/*
 * Defines a serializable message and its chat form. Message carries an id, text, an optional
 * object payload, creation and receipt times and a sender endpoint. The payload is kept as Base64
 * text of BinaryFormatter output: SetObject writes ObjectData, and GetObject reads it back through
 * the ESBinder type binder, returning null when there is no data or decoding fails. ChatMessage
 * adds a participant list and a status-request flag, and uses ID to hold a session Guid. Its Clone
 * deep-copies participants and the sender, then restores the timestamps.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Communications.Types
{
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute]
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "Message")]
    [XmlIncludeAttribute(typeof(ChatMessage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChatMessage))]
    public class Message
    {
        private string m_id;
        private string m_text;
        private string m_objectData;
        private DateTime m_created;
        private DateTime m_received;
        private EndPoint m_from;

        /// <summary>
        /// Each parameterless message gets a new GUID string as its ID and empty text.
        /// </summary>
        public Message()
            : this(Guid.NewGuid().ToString(), string.Empty)
        {
            m_created = DateTime.Now;
        }

        public Message(string text)
            : this(Guid.NewGuid().ToString(), text)
        { }

        /// <summary>
        /// Received is left at DateTime's default value until a caller sets it.
        /// </summary>
        public Message(string id, string text)
        {
            m_id = id;
            m_text = text;
            m_created = DateTime.Now;
        }

        /// <summary>
        /// Copies the field values of another message. From becomes the same EndPoint instance as
        /// in the source, not a copy. A null argument throws NullReferenceException.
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

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ID
        {
            set { m_id = value; }
            get { return m_id; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Text
        {
            set { m_text = value; }
            get { return m_text; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ObjectData
        {
            set { m_objectData = value; }
            get { return m_objectData; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime Created
        {
            set { m_created = value; }
            get { return m_created; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DateTime Received
        {
            set { m_received = value; }
            get { return m_received; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public EndPoint From
        {
            set { m_from = value; }
            get { return m_from; }
        }

        /// <summary>
        /// Returns null in three cases: when ObjectData is null, when it is empty, or when decoding
        /// or deserializing throws. Callers cannot tell a missing payload from a failed one. Type
        /// lookup during deserialization goes through ESBinder.
        /// </summary>
        public virtual object GetObject()
        {
            if (m_objectData == null || m_objectData == string.Empty)
            {
                return null;
            }

            object o = null;

            try
            {
                byte[] b = Convert.FromBase64String(m_objectData);
                System.IO.MemoryStream ms = new System.IO.MemoryStream(b);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new ESBinder();
                o = bf.Deserialize(ms);
            }
            catch (Exception) { }
            return o;
        }

        /// <summary>
        /// Unlike GetObject, this catches nothing: a type that cannot be serialized makes the
        /// exception reach the caller, and ObjectData is left unchanged. On success it replaces
        /// ObjectData and also returns it.
        /// </summary>
        public virtual string SetObject(object objectToSerialize)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bf.Serialize(ms, objectToSerialize);
            int intSerializedDataLength = (int)ms.Length;
            byte[] b = new byte[intSerializedDataLength];
            // Serialize leaves the stream positioned at its end. Without rewinding, Read would
            // copy no bytes and the Base64 text would encode only zeros.
            ms.Position = 0;
            ms.Read(b, 0, intSerializedDataLength);
            m_objectData = Convert.ToBase64String(b, 0, intSerializedDataLength);
            return m_objectData;
        }
    }

    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "ChatMessage")]
    public class ChatMessage : Message, ICloneable
    {
        /// <summary>
        /// Shares the list passed to the constructor or setter; only Clone makes a separate copy.
        /// </summary>
        private List<ChatUser> m_participants;
        private bool m_statusRequest = false;

        /// <summary>
        /// Uses Guid.Empty as the session ID and a new, blank ChatUser as the sender.
        /// </summary>
        public ChatMessage()
            : this(Guid.Empty, string.Empty, new List<ChatUser>(), new ChatUser())
        { }

        public ChatMessage(string text)
            : this(Guid.Empty, text, new List<ChatUser>(), new ChatUser())
        { }

        public ChatMessage(Guid sessionID, string text)
            : this(sessionID, text, new List<ChatUser>(), new ChatUser())
        { }

        public ChatMessage(Guid sessionID, string text, List<ChatUser> participants)
            : this(sessionID, text, participants, new ChatUser())
        { }

        /// <summary>
        /// The base constructor assigns a new GUID, which is overwritten here with the session ID.
        /// So every message built with the same session Guid has the same ID.
        /// </summary>
        public ChatMessage(Guid sessionID, string text, List<ChatUser> participants, EndPoint from)
            : base(text)
        {
            base.ID = sessionID.ToString();
            m_participants = participants;
            base.From = from;
            IsStatusRequestMessage = false;
        }

        public List<ChatUser> Participants
        {
            set { m_participants = value; }
            get { return m_participants; }
        }

        public bool IsStatusRequestMessage
        {
            set { m_statusRequest = value; }
            get { return m_statusRequest; }
        }

        #region ICloneable Members

        /// <summary>
        /// Requires ID to parse as a Guid, Participants and Text to be non-null, and From to have a
        /// non-null Identifier. The identifier is converted before the ChatUser check, so this
        /// applies even when From is a ChatUser. If any of these fails, an exception is thrown.
        /// </summary>
        public object Clone()
        {
            List<ChatUser> aList = new List<ChatUser>(m_participants.Count);
            foreach (ChatUser chatUser in m_participants)
            {
                ChatUser clonedChatUser = chatUser.Clone() as ChatUser;
                aList.Add(clonedChatUser);
            }
            ServiceIdentifier toIdentifier = new ServiceIdentifier(this.From.Identifier.ToUri());
            // A ChatUser sender is copied with its own Clone. A plain EndPoint is rebuilt from the
            // parsed identifier and the same listening URI, and its IsListening goes back to
            // false.
            jaltaRen.EnterpriseServices.Communications.Types.EndPoint from = this.From is ChatUser ? (EndPoint)((ChatUser)this.From).Clone() : new EndPoint(toIdentifier, this.From.ListeningUri);
            ChatMessage aNewChatMessage = new ChatMessage(new Guid(this.ID), Text.Clone() as string, aList, from);
            aNewChatMessage.IsStatusRequestMessage = m_statusRequest;
            // Set after construction because the constructor chain resets Created to the current
            // time. ObjectData and Received would otherwise be empty.
            aNewChatMessage.ObjectData = this.ObjectData;
            aNewChatMessage.Created = this.Created;
            aNewChatMessage.Received = this.Received;
            return aNewChatMessage;
        }
        #endregion
    }
}

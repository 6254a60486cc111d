/*
 * Defines a chat message that extends Message with a participant list, a sender endpoint and a
 * status-request flag, and supports deep copying. All constructors funnel into the four-argument
 * one, which replaces the generated message ID with the session ID and fills a missing participant
 * list or sender with new empty objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/communications/types/", TypeName = "ChatMessage")]
    public class ChatMessage : Message, ICloneable
    {
        private List<ChatUser> m_participants;
        private bool m_statusRequest;

        public ChatMessage()
            : this(Guid.Empty, string.Empty, new List<ChatUser>(), new ChatUser())
        {
        }

        public ChatMessage(string text)
            : this(Guid.Empty, text, new List<ChatUser>(), new ChatUser())
        {
        }

        public ChatMessage(Guid sessionID, string text)
            : this(sessionID, text, new List<ChatUser>(), new ChatUser())
        {
        }

        public ChatMessage(Guid sessionID, string text, List<ChatUser> participants)
            : this(sessionID, text, participants, new ChatUser())
        {
        }

        public ChatMessage(Guid sessionID, string text, List<ChatUser> participants, EndPoint from)
            : base(text)
        {
            // Overwrites the random ID set by the base constructor, so a chat message's ID is the
            // session GUID's string form; constructors without a session ID pass Guid.Empty.
            this.ID = sessionID.ToString();
            m_participants = participants;
            this.From = from;
            this.IsStatusRequestMessage = false;
        }

        public List<ChatUser> Participants
        {
            get { return m_participants; }
            set { m_participants = value; }
        }

        public bool IsStatusRequestMessage
        {
            get { return m_statusRequest; }
            set { m_statusRequest = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Returns a clone of the ESMessage state
        /// </summary>
        public object Clone()
        {
            // Participants are cloned one by one so the copy shares no ChatUser instances with the
            // original.
            List<ChatUser> participants = new List<ChatUser>(m_participants.Count);

            foreach (ChatUser p in m_participants)
            {
                participants.Add(p.Clone() as ChatUser);
            }

            // A ChatUser sender is cloned in full; any other endpoint is rebuilt from its
            // identifier URI and listening URI only, so IsListening is not carried over.
            EndPoint outEndPoint = this.From is ChatUser ? (EndPoint)((ChatUser)this.From).Clone() : new EndPoint(new ServiceIdentifier(this.From.Identifier.ToUri()), this.From.ListeningUri);

            // new Guid(this.ID) needs ID to still be in GUID form; an ID set to other text makes
            // Clone throw FormatException.
            ChatMessage clone = new ChatMessage(new Guid(this.ID), this.Text.Clone() as string, participants, outEndPoint);
            clone.IsStatusRequestMessage = m_statusRequest;
            clone.ObjectData = this.ObjectData;
            clone.Created = this.Created;
            clone.Received = this.Received;
            return clone;
        }

        #endregion
    }
}

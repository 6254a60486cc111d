/*
 * Represents a chat participant as an EndPoint with presence status, name and e-mail details,
 * phone extensions and an optional SIP endpoint string. Identity comes from one of two sources:
 * when the SIP string is set, ID returns it and Name returns FirstName; otherwise both fall back
 * to the inherited Identifier's ServiceName. Every constructor goes through either the
 * parameterless one or a private one that copies identifier, listening URI and listening flag from
 * a given EndPoint. Status text and the summaries come from Resources, and Clone builds an
 * independent copy along the same two identity paths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;


using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/communications/types/", TypeName = "ChatUser")]
    [Serializable()]
    [DataContract]
    public class ChatUser : EndPoint, ICloneable
    {
        #region Fields

        private ChatUserStatus m_status;
        private string m_emailAddress;
        private string m_firstName;
        private string m_lastName;
        private List<string> m_extensions;
        [DataMember]
        private string m_strSIPEndpoint = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Leaves Status at the enum's default value and keeps the inherited default listening URI;
        /// the SIP string is empty, so ID and Name use the Identifier.
        /// </summary>
        public ChatUser()
        {
            m_firstName = string.Empty;
            m_lastName = string.Empty;
            m_emailAddress = string.Empty;
            m_strSIPEndpoint = string.Empty;
            m_extensions = new List<string>();
        }

        public ChatUser(string strSIPEndpoint)
            : this()
        {
            m_strSIPEndpoint = strSIPEndpoint;
        }

        /// <summary>
        /// Wrapping an existing EndPoint gives an Offline user with no SIP string.
        /// </summary>
        public ChatUser(EndPoint anEndPoint)
            : this(anEndPoint, ChatUserStatus.Offline)
        {
        }

        public ChatUser(EndPoint anEndPoint, ChatUserStatus status)
            : this(anEndPoint, status, string.Empty)
        {
        }

        /// <summary>
        /// The cast selects the private constructor; with a null EndPoint no identifier is copied,
        /// so identity comes from the SIP string alone.
        /// </summary>
        public ChatUser(string strSIPEndpoint, ChatUserStatus status)
            : this((EndPoint)null, status, strSIPEndpoint)
        {
        }

        private ChatUser(EndPoint anEndPoint, ChatUserStatus status, string strSIPEndpoint)
        {
            m_firstName = string.Empty;
            m_lastName = string.Empty;
            m_emailAddress = string.Empty;
            m_extensions = new List<string>();

            // Identifier is shared by reference with the source EndPoint, not copied.
            if (anEndPoint != null)
            {
                this.Identifier = anEndPoint.Identifier;
                this.ListeningUri = anEndPoint.ListeningUri;
                this.IsListening = anEndPoint.IsListening;
            }
            m_strSIPEndpoint = strSIPEndpoint;
            m_status = status;
        }

        #endregion Constructors

        #region Properties

        [DataMember]
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }

        [DataMember]
        public string FirstName
        {
            get { return m_firstName; }
            set { m_firstName = value; }
        }

        [DataMember]
        public string EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }

        public string Name
        {
            get
            {
                // Any non-empty SIP string makes the display name FirstName, which stays empty
                // unless it has been set.
                if (m_strSIPEndpoint != string.Empty)
                    return FirstName;

                return this.Identifier != null ? this.Identifier.ServiceName : string.Empty;
            }
        }

        [DataMember]
        public ChatUserStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public string ID
        {
            get
            {
                // With a SIP string set, ID returns it unchanged; with neither a SIP string nor an
                // Identifier, ID is empty.
                if (m_strSIPEndpoint != string.Empty)
                    return this.m_strSIPEndpoint;
                return this.Identifier != null ? this.Identifier.ServiceName : string.Empty;
            }
        }

        [DataMember]
        public List<string> Extensions
        {
            get { return m_extensions; }
            set { m_extensions = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps each listed status to its localized resource text; any other value, including a
        /// cast of an undefined number, returns an empty string.
        /// </summary>
        static public string getLocalizedChatUserStatus(ChatUserStatus status)
        {
            switch (status)
            {
                case ChatUserStatus.Unknown:
                    return Resources.eChatUserStatus_Unknown;

                case ChatUserStatus.Offline:
                    return Resources.eChatUserStatus_Offline;

                case ChatUserStatus.Online:
                    return Resources.eChatUserStatus_Online;

                case ChatUserStatus.Invisible:
                    return Resources.eChatUserStatus_Invisible;

                case ChatUserStatus.Busy:
                    return Resources.eChatUserStatus_Busy;

                case ChatUserStatus.BeRightBack:
                    return Resources.eChatUserStatus_BRB;

                case ChatUserStatus.Idle:
                    return Resources.eChatUserStatus_Idle;

                case ChatUserStatus.Away:
                    return Resources.eChatUserStatus_Away;

                case ChatUserStatus.OnThePhone:
                    return Resources.eChatUserStatus_OnThePhone;

                case ChatUserStatus.OutToLunch:
                    return Resources.eChatUserStatus_OutToLunch;

                case ChatUserStatus.InAMeeting:
                    return Resources.eChatUserStatus_Meeting;

                case ChatUserStatus.OutOfOffice:
                    return Resources.eChatUserStatus_OutOfOffice;

                case ChatUserStatus.DoNotDisturb:
                    return Resources.eChatUserStatus_DND;

                case ChatUserStatus.InAConference:
                    return Resources.eChatUserStatus_Conference;

                case ChatUserStatus.LocalFindingServer:
                    return Resources.eChatUserStatus_FindingServer;

                case ChatUserStatus.LocalConnectingToServer:
                    return Resources.eChatUserStatus_ConnectingServer;

                case ChatUserStatus.LocalSynchronizingWithServer:
                    return Resources.eChatUserStatus_SyncWithServer;

                case ChatUserStatus.LocalDisconnectingFromServer:
                    return Resources.eChatUserStatus_DisconnectServer;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the User details.
        /// </summary>
        public string UserDetails()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(this.FirstName + " " + this.LastName + " - " + getLocalizedChatUserStatus(this.Status));
            sb.AppendLine(Resources.EmailAddress + ": " + this.EmailAddress);
            // The plural label is used only for more than one extension, so zero or one extension
            // gets the singular label.
            sb.AppendLine((m_extensions.Count > 1 ? Resources.Extensions : Resources.Extension) + ": " + GetCommaDelimitedStringOfExtensions());

            return sb.ToString();
        }

        /// <summary>
        /// Returns a formated string of all the 
        /// properties of the type
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Unlike UserDetails, this adds a Name line and labels first and last name separately;
            // both build the extension line the same way.
            sb.AppendLine(Resources.UserName + ": " + this.Name);
            sb.AppendLine(Resources.FirstName + ": " + this.FirstName + " " +
                          Resources.LastName + ": " + this.LastName + " - " + getLocalizedChatUserStatus(this.Status));
            sb.AppendLine(Resources.EmailAddress + ": " + this.EmailAddress);
            sb.AppendLine((m_extensions.Count > 1 ? Resources.Extensions : Resources.Extension) + ": " + GetCommaDelimitedStringOfExtensions());

            return sb.ToString();
        }

        public string GetCommaDelimitedStringOfExtensions()
        {
            string aString = string.Empty;

            // Puts a comma and space between items: ["101", "205"] gives "101, 205", a single item
            // gives just that item, and an empty list gives an empty string.
            for (int i = 0; i < m_extensions.Count; i++)
            {
                aString += m_extensions[i];

                if ((i + 1) < m_extensions.Count)
                {
                    //comman needed
                    aString += ", ";
                }
            }

            return aString;
        }

        public void AddExtension(string anExtension)
        {
            // The Extensions setter can store null, so the list is recreated before use;
            // duplicates, compared with ordinary string equality, are skipped.
            if (m_extensions == null)
            {
                m_extensions = new List<string>();
            }
            if (!m_extensions.Contains(anExtension))
            {
                m_extensions.Add(anExtension);
            }
        }
        #endregion Methods

        #region ICloneable Members

        /// <summary>
        /// Returns a clone of the ChatUser state
        /// </summary>
        public object Clone()
        {
            ChatUser clone;
            // Users identified by a SIP string, or without an Identifier, are cloned through the
            // SIP constructor; otherwise a new EndPoint with a fresh ServiceIdentifier built from
            // the identifier's URI is used, so the copy shares no identifier object.
            if (!string.IsNullOrEmpty(m_strSIPEndpoint) || this.m_identifier == null)
            {
                clone = new ChatUser(m_strSIPEndpoint, this.m_status);
            }
            else
            {
                EndPoint outEndPoint = new EndPoint(new ServiceIdentifier(this.m_identifier.ToUri()), this.m_listeningUri);
                clone = new ChatUser(outEndPoint, this.m_status);
            }

            clone.m_firstName = this.m_firstName;
            clone.m_lastName = this.m_lastName;
            clone.m_emailAddress = this.m_emailAddress;
            // Extensions get a new list, so adding to the clone's list leaves the original
            // unchanged; a null list stays null.
            clone.m_extensions = this.m_extensions == null ? null : new List<string>(this.m_extensions);
            // IsListening is set after construction because the SIP path does not copy it from an
            // EndPoint.
            clone.IsListening = this.IsListening;
            return clone;
        }
        #endregion

    }
}

/*
 * Represents a chat participant as an EndPoint extended with presence status, names, email, a
 * duplicate-free list of extension strings and an optional SIP endpoint. ID and Name resolve
 * identity from one of two sources. When the SIP string is non-empty, ID is that string and Name
 * is FirstName. Otherwise both come from the inherited Identifier's ServiceName, or are empty when
 * there is none. Status values are turned into localized resource text, which UserDetails and
 * ToString combine with the names, email and comma-joined extensions. Clone follows the same
 * SIP-versus-identifier split to pick a constructor, then copies the remaining fields, including a
 * new extensions list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Communications.Types
{
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute]
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/communications/types/", TypeName = "ChatUser")]
    public class ChatUser : EndPoint, ICloneable
    {
        private ChatUserStatus m_status;
        private string m_emailAddress;
        private string m_firstName;
        private string m_lastName;

        /// <summary>
        /// AddExtension keeps this list free of duplicates, but the Extensions setter can replace
        /// it with any list, including null. When it is null, UserDetails, ToString and
        /// GetCommaDelimitedStringOfExtensions throw on Count. AddExtension recreates the list in
        /// that case.
        /// </summary>
        private List<string> m_extensions;

        /// <summary>
        /// An empty string means the user has no SIP identity. A null value passed through a
        /// constructor counts as non-empty in ID and Name, because they compare against
        /// string.Empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        private string m_strSIPEndpoint;

        /// <summary>
        /// Initializes the string fields to empty and creates the list. The inherited endpoint
        /// values keep EndPoint's defaults.
        /// </summary>
        public ChatUser()
        {
            this.m_firstName = string.Empty;
            this.m_lastName = string.Empty;
            this.m_emailAddress = string.Empty;
            this.m_strSIPEndpoint = string.Empty;
            this.m_extensions = new List<string>();
        }

        /// <summary>
        /// Chains to the default constructor first, so every other field is initialized before the
        /// SIP endpoint is set.
        /// </summary>
        public ChatUser(string strSIPEndpoint) : this() 
        {
            this.m_strSIPEndpoint = strSIPEndpoint;
        }

        /// <summary>
        /// Defaults the status to Offline and leaves the SIP endpoint empty, so identity comes from
        /// the given endpoint.
        /// </summary>
        public ChatUser(EndPoint anEndPoint)
            : this(anEndPoint, ChatUserStatus.Offline)
        { }

        public ChatUser(EndPoint anEndPoint, ChatUserStatus status)
            : this(anEndPoint, status, string.Empty)
        { }

        /// <summary>
        /// Passes no endpoint, so the inherited identifier stays null and the listening URI keeps
        /// EndPoint's default.
        /// </summary>
        public ChatUser(string strSIPEndpoint, ChatUserStatus status)
            : this(null, status, strSIPEndpoint)
        { }

        /// <summary>
        /// The constructor that every overload except the string-only one funnels into. It does not
        /// call the default constructor, so it repeats the field setup here.
        /// </summary>
        private ChatUser(EndPoint anEndPoint, ChatUserStatus status, string strSIPEndpoint)
            : base()
        { 
            this.m_firstName = string.Empty;
            this.m_lastName = string.Empty;
            this.m_emailAddress = string.Empty;
            this.m_extensions = new List<string>();
            // With a null endpoint, the base-class defaults from EndPoint's constructor are kept.
            if (anEndPoint != null)
            {
                base.Identifier = anEndPoint.Identifier;
                base.ListeningUri = anEndPoint.ListeningUri;
                base.IsListening = anEndPoint.IsListening;
            }
            this.m_strSIPEndpoint = strSIPEndpoint;
            this.m_status = status;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string LastName
        {
            set { m_lastName = value; }
            get { return m_lastName; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string FirstName
        {
            set { m_firstName = value; }
            get { return m_firstName; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string EmailAddress
        {
            set { m_emailAddress = value; }
            get { return m_emailAddress; }
        }

        /// <summary>
        /// Example: with SIP "sip:a@b" and FirstName "Ann", Name is "Ann". With an empty SIP string
        /// and an Identifier whose ServiceName is "svc1", it is "svc1". With no Identifier at all,
        /// it is "".
        /// </summary>
        public string Name
        {
            get
            {
                if (m_strSIPEndpoint != string.Empty)
                {
                    return FirstName;
                }
                else
                {
                    return Identifier != null ? Identifier.ServiceName : string.Empty;
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ChatUserStatus Status
        {
            set { m_status = value; }
            get { return m_status; }
        }

        /// <summary>
        /// Uses the same rule as Name, but returns the SIP string itself instead of FirstName. So
        /// two users with the same FirstName still have different IDs.
        /// </summary>
        public string ID
        {
            get 
            {
                if (m_strSIPEndpoint != string.Empty)
                {
                    return m_strSIPEndpoint;
                }
                else
                {
                    return Identifier != null ? Identifier.ServiceName : string.Empty;
                }
            }
        }

        /// <summary>
        /// The setter stores the given list itself, so later changes made through that reference
        /// show up in this user.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public List<string> Extensions
        {
            set { m_extensions = value; }
            get { return m_extensions; }
        }

        /// <summary>
        /// Each known status reads its matching resource string. Any value not listed falls through
        /// to an empty string rather than throwing.
        /// </summary>
        public static string getLocalizedChatUserStatus(ChatUserStatus status)
        {
            string text = string.Empty;

            switch (status)
            {
                case ChatUserStatus.Unknown:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Unknown;
                    break;
                case ChatUserStatus.Offline:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Offline;
                    break;
                case ChatUserStatus.Online:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Online;
                    break;
                case ChatUserStatus.Invisible:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Invisible;
                    break;
                case ChatUserStatus.Busy:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Busy;
                    break;
                case ChatUserStatus.BeRightBack:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_BRB;
                    break;
                case ChatUserStatus.Idle:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Idle;
                    break;
                case ChatUserStatus.Away:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Away;
                    break;
                case ChatUserStatus.OnThePhone:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_OnThePhone;
                    break;
                case ChatUserStatus.OutToLunch:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_OutToLunch;
                    break;
                case ChatUserStatus.InAMeeting:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Meeting;
                    break;
                case ChatUserStatus.OutOfOffice:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_OutOfOffice;
                    break;
                case ChatUserStatus.DoNotDisturb:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_DND;
                    break;
                case ChatUserStatus.InAConference:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_Conference;
                    break;
                case ChatUserStatus.LocalFindingServer:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_FindingServer;
                    break;
                case ChatUserStatus.LocalConnectingToServer:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_ConnectingServer;
                    break;
                case ChatUserStatus.LocalSynchronizingWithServer:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_SyncWithServer;
                    break;
                case ChatUserStatus.LocalDisconnectingFromServer:
                    text = jaltaRen.EnterpriseServices.Properties.Resources.eChatUserStatus_DisconnectServer;
                    break;
                default:
                    text = string.Empty;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Builds three lines. The label is plural only when there is more than one extension: two
        /// extensions get the Extensions label, while zero or one get the singular Extension label.
        /// </summary>
        public string UserDetails()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(this.FirstName + " " + this.LastName + " - " + ChatUser.getLocalizedChatUserStatus(this.Status));
            sb.AppendLine(jaltaRen.EnterpriseServices.Properties.Resources.EmailAddress + ": " + this.EmailAddress);
            sb.AppendLine((this.m_extensions.Count > 1 ? jaltaRen.EnterpriseServices.Properties.Resources.Extensions : jaltaRen.EnterpriseServices.Properties.Resources.Extension) + ": " + GetCommaDelimitedStringOfExtensions());
                
            return sb.ToString();
        }

        /// <summary>
        /// Like UserDetails, but it adds a user-name line from Name and labels the first and last
        /// names separately.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(jaltaRen.EnterpriseServices.Properties.Resources.UserName + ": " + this.Name);
            sb.AppendLine(jaltaRen.EnterpriseServices.Properties.Resources.FirstName + ": " + this.FirstName + " " + jaltaRen.EnterpriseServices.Properties.Resources.LastName + ": " + this.LastName + " - " + ChatUser.getLocalizedChatUserStatus(this.Status));
            sb.AppendLine(jaltaRen.EnterpriseServices.Properties.Resources.EmailAddress + ": " + this.EmailAddress);
            sb.AppendLine((this.m_extensions.Count > 1 ? jaltaRen.EnterpriseServices.Properties.Resources.Extensions : jaltaRen.EnterpriseServices.Properties.Resources.Extension) + ": " + GetCommaDelimitedStringOfExtensions());    
            return sb.ToString();
        }

        /// <summary>
        /// Joins the extensions with ", ". For example, ["101", "202"] gives "101, 202", and an
        /// empty list gives "".
        /// </summary>
        public string GetCommaDelimitedStringOfExtensions()
        {
            string strExtensions = string.Empty;
            for (int i = 0; i < this.m_extensions.Count; i++)
            {
                strExtensions += this.m_extensions[i];
                if ((i + 1) < this.m_extensions.Count)
                    strExtensions += ", ";
            }
            return strExtensions;
        }

        /// <summary>
        /// List.Contains uses ordinal string equality, so "101" and " 101" are both kept. A null
        /// extension can be added once.
        /// </summary>
        public void AddExtension(string anExtension)
        {
            if (this.m_extensions == null)
                this.m_extensions = new List<string>();

            if (!this.m_extensions.Contains(anExtension))
                this.m_extensions.Add(anExtension);
        }

        #region ICloneable Members

        /// <summary>
        /// When the SIP string is non-empty or the identifier is null, the clone is rebuilt from
        /// the SIP string and status. In that case its ListeningUri is EndPoint's default, not the
        /// source's value. Otherwise it gets a new ServiceIdentifier parsed from the source's URI,
        /// and a new EndPoint with the source's listening URI.
        /// </summary>
        public object Clone()
        {
            ChatUser clone;
            if (!string.IsNullOrEmpty(this.m_strSIPEndpoint) || this.m_identifier == null)
                clone = new ChatUser(this.m_strSIPEndpoint, this.m_status);
            else
                clone = new ChatUser(new EndPoint(new ServiceIdentifier(this.m_identifier.ToUri()), this.m_listeningUri), this.m_status);
            clone.m_firstName = this.m_firstName;
            clone.m_lastName = this.m_lastName;
            clone.m_emailAddress = this.m_emailAddress;
            // Copying the list means adding extensions to the clone does not change the original.
            clone.m_extensions = this.m_extensions == null ? null : new List<string>(this.m_extensions);
            // Set after construction because the SIP-path constructor does not copy the listening
            // flag.
            clone.IsListening = this.IsListening;
            return clone;
        }
        #endregion
    }

}

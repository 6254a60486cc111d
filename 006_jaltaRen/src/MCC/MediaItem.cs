using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.MCC
{
    #region Sms, Mail, Chat Items

    [DataContract]
    public class ChatItem : IMediaItem
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the Case Id.
        /// </summary>
        [DataMember]
        public System.Guid CaseId { get; set; }

        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        [DataMember]
        public MediaItemTime Date { get; set; }

        /// <summary>
        /// Gets or sets the BodyText.
        /// </summary>
        [DataMember]
        public string BodyText { get; set; }

        /// <summary>
        /// Gets or sets the Headers.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> Header { get; set; }

        /// <summary>
        /// Gets or sets the HandledBy.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<System.Guid, MediaHandledBy> HandledBy { get; set; }

        /// <summary>
        /// Gets or sets the LastHandler.
        /// </summary>
        [DataMember]
        public MediaHandledBy LastHandler { get; set; }
    }

    [DataContract]
    public class MailAttachment
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public string ContentType { get; set; }

        /// <summary>
        /// Defaults Name and Content to empty. ContentType stays null unless it is set.
        /// </summary>
        public MailAttachment()
        {
            this.Name = string.Empty;
            this.Content = string.Empty;
        }

        public MailAttachment(string name) : this()
        {
            this.Name = name;
        }

        public MailAttachment(string name, System.IO.Stream content) : this(name)
        {
            this.Content = GetString(content);
        }

        public MailAttachment(string name, System.IO.Stream content, string contentType) : this(name, content)
        {
            this.ContentType = contentType;
        }

        /// <summary>
        /// Reads stream.Length bytes from the current position and base64-encodes them. For
        /// example, 3 bytes become 4 characters. The stream must be seekable so Length works, and a
        /// stream over 2 GB makes ToInt32 throw. Disposing the reader also closes the caller's
        /// stream.
        /// </summary>
        public string GetString(System.IO.Stream stream)
        {
            string result = string.Empty;
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
            {
                result = System.Convert.ToBase64String(reader.ReadBytes(System.Convert.ToInt32(stream.Length)));
            }
            return result;
        }

        /// <summary>
        /// Returns a new stream positioned at 0 so the caller reads from the start. The caller owns
        /// and disposes it. Content must be valid base64, or FromBase64String throws
        /// FormatException.
        /// </summary>
        public System.IO.Stream GetStream()
        {
            System.IO.MemoryStream memory = new System.IO.MemoryStream();
            if (this.Content == null) return null;
            byte[] bytes = System.Convert.FromBase64String(this.Content);
            // leaveOpen is true so disposing the writer does not close the MemoryStream being
            // returned. The encoding only affects string writes, not these raw bytes.
            using (System.IO.BinaryWriter reader = new System.IO.BinaryWriter(memory, System.Text.Encoding.UTF8, true))
            {
                reader.Write(bytes);
            }
            memory.Position = 0;
            return memory;
        }
    }

    [DataContract]
    public class MailItem : IMediaItem
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the Case Id.
        /// </summary>
        [DataMember]
        public System.Guid CaseId { get; set; }

        /// <summary>
        /// Gets or sets the LastHandler.
        /// </summary>
        [DataMember]
        public MediaHandledBy LastHandler { get; set; }

        /// <summary>
        /// Gets or sets the To Address.
        /// </summary>
        [DataMember]
        public List<MediaAddress> To { get; set; }

        /// <summary>
        /// Gets or sets the From Address.
        /// </summary>
        [DataMember]
        public List<MediaAddress> From { get; set; }

        /// <summary>
        /// Gets or sets the Bcc.
        /// </summary>
        [DataMember]
        public List<MediaAddress> Bcc { get; set; }

        /// <summary>
        /// Gets or sets the Cc.
        /// </summary>
        [DataMember]
        public List<MediaAddress> Cc { get; set; }

        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        [DataMember]
        public MediaItemTime Date { get; set; }

        /// <summary>
        /// Gets or sets the Subject.
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the BodyText.
        /// </summary>
        [DataMember]
        public string BodyText { get; set; }

        /// <summary>
        /// Gets or sets the HasBodyText.
        /// </summary>
        [DataMember]
        public bool HasBodyText { get; set; }

        /// <summary>
        /// Gets or sets the Headers.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Header { get; set; }

        /// <summary>
        /// Gets or sets the HandledBy.
        /// </summary>
        [DataMember]
        public Dictionary<System.Guid, MediaHandledBy> HandledBy { get; set; }

        /// <summary>
        /// Gets or sets the BodyHtml.
        /// </summary>
        [DataMember]
        public string BodyHtml { get; set; }

        /// <summary>
        /// Gets or sets the HasBodyHtml.
        /// </summary>
        [DataMember]
        public bool HasBodyHtml { get; set; }

        /// <summary>
        /// Gets or sets the Attachments.
        /// </summary>
        [DataMember]
        public List<MailAttachment> Attachments { get; set; }

        /// <summary>
        /// Gets or sets the Source.
        /// </summary>
        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public bool IsFax { get; set; }

        /// <summary>
        /// Constructor for the MailItem.
        /// </summary>
        public MailItem()
        {
        }

        /// <summary>
        /// Constructor for the MailItem.
        /// </summary>
        ///<param name="To">To.</param>
        ///<param name="From">From.</param>
        ///<param name="CC">CC.</param>
        ///<param name="BCC">BCC.</param>
        ///<param name="Subject">Subject.</param>
        ///<param name="RecievedDateTime">RecievedDateTime.</param>
        ///<param name="HasBodyText">HasBodyText.</param>
        ///<param name="HasBodyHTML">HasBodyHTML.</param>
        ///<param name="BodyText">BodyText.</param>
        ///<param name="BodyHTML">BodyHTML.</param>
        ///<param name="Headers">Headers.</param>
        ///<param name="Attachments">Attachments.</param>
        public MailItem(List<MediaAddress> To, List<MediaAddress> From, List<MediaAddress> CC, List<MediaAddress> BCC, string Subject, MediaItemTime RecievedDateTime, bool HasBodyText, bool HasBodyHTML, string BodyText, string BodyHTML, Dictionary<string, string> Headers, List<MailAttachment> Attachments)
        {
            this.To = To;
            this.From = From;
            this.Cc = CC;
            this.Bcc = BCC;
            this.Subject = Subject;
            this.Date = RecievedDateTime;
            this.HasBodyText = HasBodyText;
            this.HasBodyHtml = HasBodyHTML;
            this.BodyText = BodyText;
            this.BodyHtml = BodyHTML;
            this.Header = Headers;
            this.Attachments = Attachments;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a missing key, and also for any other failure such as a
        /// null Header or null key. The original message is kept only as text.
        /// </summary>
        public string GetHeaderValue(string Key)
        {
            string value = null;
            try
            {
                value = this.Header[Key];
            }
            catch (KeyNotFoundException)
            {
                throw new KeyNotFoundException(string.Format("No Key with the value {0} found in the Mail Header error.", Key));
            }
            catch (System.Exception exception)
            {
                throw new KeyNotFoundException(string.Format("Exception while fetching Mail Header {0}.", exception.Message));
            }

            return value;
        }

        /// <summary>
        /// Shallow copy, so To, From, Cc, Bcc, Date and HandledBy are shared with the original.
        /// Only the HTML body, the headers and the attachment contents are dropped.
        /// </summary>
        public MailItem GetSlimVersion()
        {
            MailItem copyItem = (MailItem)this.MemberwiseClone();
            copyItem.HasBodyHtml = false;
            copyItem.BodyHtml = string.Empty;
            copyItem.Header = null;

            copyItem.Attachments = new List<MailAttachment>();
            // Throws NullReferenceException if Attachments is null.
            foreach (MailAttachment item in this.Attachments)
            {
                // Keeps each attachment's name and type but leaves its content empty, which keeps
                // the copy small.
                copyItem.Attachments.Add(new MailAttachment(item.Name) { ContentType = item.ContentType });
            }

            return copyItem;
        }
    }

    [DataContract]
    public class MediaAddress
    {
        /// <summary>
        /// Gets or sets the Address.
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the Host.
        /// </summary>
        [DataMember]
        public string Host { get; set; }

        /// <summary>
        /// Only this constructor sets empty defaults. The others leave any fields they don't take
        /// as null.
        /// </summary>
        public MediaAddress()
        {
            this.Address = string.Empty;
            this.DisplayName = string.Empty;
            this.Host = string.Empty;
        }

        public MediaAddress(string address)
        {
            this.Address = address;
        }

        public MediaAddress(string address, string displayName) : this(address)
        {
            this.DisplayName = displayName;
        }

        public MediaAddress(string address, string displayName, string host) : this(address, displayName)
        {
            this.Host = host;
        }

        /// <summary>
        /// Copies the three fields into a new instance. Passing null throws.
        /// </summary>
        public MediaAddress(MediaAddress address) : this(address.Address, address.DisplayName, address.Host)
        {
        }

        public override string ToString()
        {
            return this.DisplayName + "<" + this.Address + ">";
        }
    }

    [DataContract]
    public class MediaHandledBy
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class MediaItemTime
    {
        /// <summary>
        /// Gets or sets the LocalTime.
        /// </summary>
        [DataMember]
        public System.DateTime LocalTime { get; set; }

        /// <summary>
        /// Gets or sets the TimeZone.
        /// </summary>
        [DataMember]
        public System.TimeSpan TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the Universal Time.
        /// </summary>
        [DataMember]
        public System.DateTime UniversalTime { get; set; }

        #region Constructors
        public MediaItemTime()
        {

        }

        /// <summary>
        /// LocalTime-only construction leaves TimeZone at zero and UniversalTime at its default
        /// value.
        /// </summary>
        public MediaItemTime(System.DateTime localTime)
        {
            this.LocalTime = localTime;
        }

        public MediaItemTime(System.DateTime UniversalTime, System.TimeSpan TimeZone)
        {
            this.UniversalTime = UniversalTime;
            this.TimeZone = TimeZone;
        }

        /// <summary>
        /// Constructor for the MediaItemTime.
        /// </summary>
        /// <param name="LocalTime">Local time.</param>
        /// <param name="TimeZone">Time zone offset.</param>
        /// <param name="UniversalTime">Universal time.</param>
        public MediaItemTime(System.DateTime LocalTime, System.TimeSpan TimeZone, System.DateTime UniversalTime) : this(UniversalTime, TimeZone)
        {
            this.LocalTime = LocalTime;
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            // Uses the invariant culture so the text is the same on every machine. Only LocalTime
            // and the offset are shown, not UniversalTime.
            return this.LocalTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + this.TimeZone.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Has no DataContract, unlike the chat and mail items.
    /// </summary>
    public class SmsItem : IMediaItem
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public System.Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the case Id.
        /// </summary>
        public System.Guid CaseId { get; set; }

        /// <summary>
        /// Gets or sets the To.
        /// </summary>
        public System.Collections.Generic.List<MediaAddress> To { get; set; }

        /// <summary>
        /// Gets or sets the From.
        /// </summary>
        public System.Collections.Generic.List<MediaAddress> From { get; set; }

        /// <summary>
        /// Gets or sets the Date.
        /// </summary>
        public MediaItemTime Date { get; set; }

        /// <summary>
        /// Gets or sets the BodyText.
        /// </summary>
        public string BodyText { get; set; }

        /// <summary>
        /// Gets or sets the Headers.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Header { get; set; }

        /// <summary>
        /// Gets or sets the HandledBy.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Guid, MediaHandledBy> HandledBy { get; set; }

        /// <summary>
        /// Gets or sets the LastHandler.
        /// </summary>
        public MediaHandledBy LastHandler { get; set; }
    }
    #endregion Sms, Mail, Chat Items
}

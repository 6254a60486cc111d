// Stand-in for Rebex.Mail's MailMessage, Attachment and LinkedResource: a message is written as
// MIME by System.Net.Mail (through a pickup folder) and read back from MIME by a small parser here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    public enum MailFormat { Mime, OutlookMsg }

    public enum MailPriority { Normal, High, Low }

    public class Attachment
    {
        byte[] content;

        public Attachment() { ContentType = new ContentType("application/octet-stream"); }

        public Attachment(string path) : this(File.OpenRead(path), Path.GetFileName(path)) { }

        public Attachment(Stream stream, string fileName) : this(stream, fileName, null) { }

        public Attachment(Stream stream, string fileName, string mediaType)
        {
            using (var ms = new MemoryStream()) { stream.CopyTo(ms); content = ms.ToArray(); }
            if (stream is FileStream) stream.Dispose();
            FileName = fileName;
            ContentType = new ContentType(mediaType ?? System.Web.MimeMapping.GetMimeMapping(fileName ?? ""));
        }

        internal Attachment(byte[] content, string fileName, ContentType type)
        {
            this.content = content; FileName = fileName; ContentType = type;
        }

        public string FileName { get; set; }
        public string DisplayName { get { return FileName; } set { FileName = value; } }
        public ContentId ContentId { get; set; }
        public ContentType ContentType { get; set; }
        public long Length { get { return content.LongLength; } }

        /// <summary>The part's Content-Location header (how a body without cids names it), or null.</summary>
        public string ContentLocation { get; set; }

        /// <summary>The media type of the part's Content-Type, or null.</summary>
        public string MediaType { get { return ContentType == null ? null : ContentType.MediaType; } }

        public Stream GetContentStream() { return new MemoryStream(content, false); }

        public byte[] GetData() { return (byte[])content.Clone(); }

        public void Save(string path) { File.WriteAllBytes(path, content); }

        public void Save(Stream stream) { stream.Write(content, 0, content.Length); }

        internal byte[] Content { get { return content; } }
    }

    public class AttachmentCollection : Collection<Attachment>
    {
        public void Add(string path) { Add(new Attachment(path)); }
    }

    public class LinkedResource : Attachment
    {
        public LinkedResource() { }

        public LinkedResource(string path) : base(path) { }

        public LinkedResource(Stream stream, string mediaType) : base(stream, null, mediaType) { }

        internal LinkedResource(byte[] content, string fileName, ContentType type) : base(content, fileName, type) { }
    }

    public class LinkedResourceCollection : Collection<LinkedResource>
    {
        public void AddRange(IEnumerable<LinkedResource> resources) { foreach (var r in resources) Add(r); }
    }

    /// <summary>Another form of the body (html beside the text); its content is read when it is made.</summary>
    public class AlternateView
    {
        private readonly byte[] mContent;

        public AlternateView(Stream content, string mediaType)
        {
            var copy = new MemoryStream();
            content.CopyTo(copy);
            mContent = copy.ToArray();
            MediaType = mediaType;
        }

        public string MediaType { get; private set; }

        public Stream GetContentStream() { return new MemoryStream(mContent, false); }
    }

    public class AlternateViewCollection : Collection<AlternateView> { }

    public class MailSettings
    {
        /// <summary>When false, a header line that is not "Name: value" makes Load throw MimeException.</summary>
        public bool IgnoreUnparsableHeaders { get; set; }
    }

    public class MailMessage
    {
        public MailMessage()
        {
            From = new MailAddressCollection();
            To = new MailAddressCollection();
            CC = new MailAddressCollection();
            Bcc = new MailAddressCollection();
            ReplyTo = new MailAddressCollection();
            Attachments = new AttachmentCollection();
            Resources = new LinkedResourceCollection();
            AlternateViews = new AlternateViewCollection();
            Headers = new MimeHeaderCollection();
            InReplyTo = new MessageIdCollection();
            References = new MessageIdCollection();
            Settings = new MailSettings();
        }

        /// <summary>How Load treats the MIME it reads.</summary>
        public MailSettings Settings { get; private set; }

        public MailAddressCollection From { get; set; }
        public MailAddressCollection To { get; set; }
        public MailAddressCollection CC { get; set; }
        public MailAddressCollection Bcc { get; set; }
        public MailAddressCollection ReplyTo { get; set; }
        public MailAddress Sender { get; set; }
        public string Subject { get; set; }
        public string BodyText { get; set; }
        public string BodyHtml { get; set; }
        public bool HasBodyText { get { return !string.IsNullOrEmpty(BodyText); } }
        public bool HasBodyHtml { get { return !string.IsNullOrEmpty(BodyHtml); } }
        public AttachmentCollection Attachments { get; private set; }
        public LinkedResourceCollection Resources { get; private set; }
        public AlternateViewCollection AlternateViews { get; private set; }
        public MimeHeaderCollection Headers { get; private set; }
        public MessageId MessageId { get; set; }
        public MessageIdCollection InReplyTo { get; private set; }
        public MessageIdCollection References { get; private set; }
        public MailDateTime Date { get; set; }
        public MailDateTime ReceivedDate { get; set; }
        public MailPriority Priority { get; set; }
        public bool IsSigned { get { return Attachments.Any(IsSignature); } }

        /// <summary>Drops the S/MIME signature parts, leaving the signed content as it was.</summary>
        public void RemoveSignature()
        {
            foreach (Attachment a in Attachments.Where(IsSignature).ToList()) Attachments.Remove(a);
        }

        static bool IsSignature(Attachment a)
        {
            string type = a.ContentType.MediaType;
            return type == "application/pkcs7-signature" || type == "application/x-pkcs7-signature";
        }
        public bool IsEncrypted { get { return false; } }

        /// <summary>The message as System.Net.Mail builds it: html with its resources, text, attachments.</summary>
        public System.Net.Mail.MailMessage ToNetMailMessage()
        {
            var m = new System.Net.Mail.MailMessage();
            if (From.Count > 0) m.From = Net(From[0]);
            if (Sender != null) m.Sender = Net(Sender);
            foreach (MailAddress a in To) m.To.Add(Net(a));
            foreach (MailAddress a in CC) m.CC.Add(Net(a));
            foreach (MailAddress a in Bcc) m.Bcc.Add(Net(a));
            foreach (MailAddress a in ReplyTo) m.ReplyToList.Add(Net(a));
            m.Subject = Subject ?? string.Empty;
            m.SubjectEncoding = m.BodyEncoding = Encoding.UTF8;
            m.Priority = Priority == MailPriority.High ? System.Net.Mail.MailPriority.High
                : Priority == MailPriority.Low ? System.Net.Mail.MailPriority.Low : System.Net.Mail.MailPriority.Normal;
            if (HasBodyHtml)
            {
                // Mono writes a lone html view without its resources, so a message with resources keeps a text view too.
                if (HasBodyText || Resources.Count > 0) m.AlternateViews.Add(System.Net.Mail.AlternateView.CreateAlternateViewFromString(BodyText ?? string.Empty, Encoding.UTF8, "text/plain"));
                var html = System.Net.Mail.AlternateView.CreateAlternateViewFromString(BodyHtml, Encoding.UTF8, "text/html");
                foreach (LinkedResource r in Resources)
                {
                    var resource = new System.Net.Mail.LinkedResource(r.GetContentStream(), r.ContentType.MediaType);
                    if (r.ContentId != null) resource.ContentId = r.ContentId.Id;
                    if (Uri.IsWellFormedUriString(r.ContentLocation, UriKind.Absolute)) resource.ContentLink = new Uri(r.ContentLocation);
                    html.LinkedResources.Add(resource);
                }
                m.AlternateViews.Add(html);
            }
            else
            {
                m.Body = BodyText ?? string.Empty;
            }
            foreach (AlternateView v in AlternateViews)
                m.AlternateViews.Add(new System.Net.Mail.AlternateView(v.GetContentStream(), v.MediaType));
            foreach (Attachment a in Attachments)
                m.Attachments.Add(new System.Net.Mail.Attachment(a.GetContentStream(), a.FileName, a.ContentType.MediaType));
            if (MessageId != null) m.Headers["Message-ID"] = MessageId.ToString();
            if (InReplyTo.Count > 0) m.Headers["In-Reply-To"] = InReplyTo.ToString();
            if (References.Count > 0) m.Headers["References"] = References.ToString();
            if (Date != null) m.Headers["Date"] = Date.ToString();
            foreach (MimeHeader h in Headers) m.Headers[h.Name] = h.Value;
            return m;
        }

        static System.Net.Mail.MailAddress Net(MailAddress a)
        {
            return new System.Net.Mail.MailAddress(a.Address, a.DisplayName);
        }

        public void Save(Stream output, MailFormat format)
        {
            if (format != MailFormat.Mime)
                throw new NotSupportedException("Only the MIME format can be written.");
            byte[] mime = ToByteArray();
            output.Write(mime, 0, mime.Length);
        }

        public void Save(Stream output) { Save(output, MailFormat.Mime); }

        public void Save(string path, MailFormat format)
        {
            using (var f = File.Create(path)) Save(f, format);
        }

        public void Save(string path) { Save(path, MailFormat.Mime); }

        /// <summary>System.Net.Mail writes the MIME into a private pickup folder; the file is read back.</summary>
        public byte[] ToByteArray()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rebex-mime-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var m = ToNetMailMessage())
                using (var client = new System.Net.Mail.SmtpClient { DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = dir })
                {
                    if (m.From == null) m.From = new System.Net.Mail.MailAddress("unknown@localhost");
                    if (m.To.Count + m.CC.Count + m.Bcc.Count == 0) m.To.Add("undisclosed-recipients@localhost");
                    try { client.Send(m); }
                    catch (System.Net.Mail.SmtpException e) { throw new Rebex.Mime.MimeException("The message cannot be written as MIME: " + e.Message, e); }
                }
                return File.ReadAllBytes(Directory.GetFiles(dir).Single());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        public void Load(Stream input)
        {
            using (var ms = new MemoryStream()) { input.CopyTo(ms); Load(ms.ToArray()); }
        }

        public void Load(string path) { Load(File.ReadAllBytes(path)); }

        public void Load(byte[] mime) { MimeReader.Read(this, mime); }

        public MailMessage Clone()
        {
            var copy = new MailMessage();
            copy.Load(ToByteArray());
            copy.MessageId = MessageId;
            return copy;
        }
    }
}

namespace Rebex.Mime
{
    /// <summary>MIME that cannot be read or written.</summary>
    public class MimeException : Exception
    {
        public MimeException(string message) : base(message) { }

        public MimeException(string message, Exception inner) : base(message, inner) { }
    }
}

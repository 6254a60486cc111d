// Stand-in for Rebex.Mime.Headers: mail addresses, message ids, dates and content headers of a
// message, parsed and formatted with System.Net.Mail's address rules.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Rebex.Mime.Headers
{
    /// <summary>An address as a mail header holds it, read leniently: "Name" &lt;address&gt; or a bare address, not validated.</summary>
    public class MailAddress
    {
        public MailAddress(string address)
        {
            string a = (address ?? string.Empty).Trim();
            int lt = a.LastIndexOf('<');
            int gt = a.LastIndexOf('>');
            if (lt >= 0 && gt > lt)
            {
                Address = a.Substring(lt + 1, gt - lt - 1).Trim();
                DisplayName = a.Substring(0, lt).Trim().Trim('"').Trim();
            }
            else
            {
                Address = a;
                DisplayName = string.Empty;
            }
        }

        public MailAddress(string address, string displayName)
        {
            Address = (address ?? string.Empty).Trim();
            DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; private set; }
        public string DisplayName { get; private set; }
        public string User { get { return Address.Split('@')[0]; } }
        public string Host { get { int at = Address.IndexOf('@'); return at < 0 ? string.Empty : Address.Substring(at + 1); } }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DisplayName) ? Address : string.Format("\"{0}\" <{1}>", DisplayName, Address);
        }

        public override bool Equals(object obj)
        {
            var other = obj as MailAddress;
            return other != null && string.Equals(Address, other.Address, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode() { return Address.ToLowerInvariant().GetHashCode(); }

        public static implicit operator MailAddress(string address) { return new MailAddress(address); }
    }

    /// <summary>A list of addresses; a string of addresses separated by commas or semicolons converts to it.</summary>
    public class MailAddressCollection : Collection<MailAddress>
    {
        public MailAddressCollection() { }

        public MailAddressCollection(string addresses)
        {
            Add(addresses);
        }

        public void Add(string addresses)
        {
            if (string.IsNullOrWhiteSpace(addresses)) return;
            foreach (string part in System.Text.RegularExpressions.Regex.Split(addresses, @"[,;](?=(?:[^""]*""[^""]*"")*[^""]*$)"))
                if (!string.IsNullOrWhiteSpace(part)) Add(new MailAddress(part));
        }

        public override string ToString() { return string.Join(", ", this.Select(a => a.ToString())); }

        public static implicit operator MailAddressCollection(string addresses) { return new MailAddressCollection(addresses); }
        public static implicit operator MailAddressCollection(MailAddress address) { return new MailAddressCollection { address }; }
    }

    public class MessageId
    {
        public MessageId(string id)
        {
            Id = (id ?? string.Empty).Trim().TrimStart('<').TrimEnd('>');
        }

        public MessageId() : this(Guid.NewGuid().ToString("N") + "@" + Environment.MachineName) { }

        public string Id { get; private set; }

        public override string ToString() { return "<" + Id + ">"; }

        public static explicit operator MessageId(string id) { return id == null ? null : new MessageId(id); }

        public override bool Equals(object obj) { var o = obj as MessageId; return o != null && o.Id == Id; }

        public override int GetHashCode() { return Id.GetHashCode(); }
    }

    public class MessageIdCollection : Collection<MessageId>
    {
        public void Add(string id) { Add(new MessageId(id)); }

        public override string ToString() { return string.Join(" ", this.Select(m => m.ToString())); }
    }

    /// <summary>The Content-ID of a part, without its angle brackets.</summary>
    public class ContentId
    {
        public ContentId(string id) { Id = (id ?? string.Empty).Trim().TrimStart('<').TrimEnd('>'); }

        public string Id { get; private set; }

        public override string ToString() { return "<" + Id + ">"; }

        public static implicit operator ContentId(string id) { return id == null ? null : new ContentId(id); }
    }

    public class MailDateTime
    {
        public MailDateTime(DateTime value)
        {
            UniversalTime = value.ToUniversalTime();
        }

        public MailDateTime(DateTimeOffset value)
        {
            UniversalTime = value.UtcDateTime;
        }

        public DateTime UniversalTime { get; private set; }
        public DateTime LocalTime { get { return UniversalTime.ToLocalTime(); } }

        public override string ToString()
        {
            return UniversalTime.ToString("ddd, dd MMM yyyy HH:mm:ss +0000", CultureInfo.InvariantCulture);
        }

        internal static MailDateTime Parse(string value)
        {
            string v = value.Trim();
            int paren = v.IndexOf('(');
            if (paren > 0) v = v.Substring(0, paren).Trim();
            DateTimeOffset d;
            if (DateTimeOffset.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
                return new MailDateTime(d);
            string[] formats = { "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm zzz" };
            string fixedZone = v.Length > 5 && (v[v.Length - 5] == '+' || v[v.Length - 5] == '-') ? v.Insert(v.Length - 2, ":") : v;
            if (DateTimeOffset.TryParseExact(fixedZone, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
                return new MailDateTime(d);
            return null;
        }
    }

    public class ContentType
    {
        public ContentType(string mediaType)
        {
            var parts = (mediaType ?? "application/octet-stream").Split(';');
            MediaType = parts[0].Trim().ToLowerInvariant();
            Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string p in parts.Skip(1))
            {
                int eq = p.IndexOf('=');
                if (eq > 0) Parameters[p.Substring(0, eq).Trim()] = p.Substring(eq + 1).Trim().Trim('"');
            }
        }

        public string MediaType { get; set; }
        public Dictionary<string, string> Parameters { get; private set; }
        public string Charset { get { string c; return Parameters.TryGetValue("charset", out c) ? c : null; } }
        public string Boundary { get { string b; return Parameters.TryGetValue("boundary", out b) ? b : null; } }
        public string Name { get { string n; return Parameters.TryGetValue("name", out n) ? n : null; } }

        public override string ToString() { return MediaType; }
    }

    public class ContentDisposition
    {
        public ContentDisposition(string value)
        {
            var ct = new ContentType(value);
            Inline = ct.MediaType == "inline";
            string f;
            FileName = ct.Parameters.TryGetValue("filename", out f) ? f : null;
        }

        public bool Inline { get; set; }
        public string FileName { get; set; }
    }

    public class MimeHeader
    {
        public MimeHeader(string name, string value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Value { get; set; }
        public string Raw { get { return Value; } }
        public override string ToString() { return Value; }
    }

    public class MimeHeaderCollection : Collection<MimeHeader>
    {
        public MimeHeader this[string name]
        {
            get { return this.FirstOrDefault(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(string name, string value) { Add(new MimeHeader(name, value)); }

        public string GetRaw(string name) { MimeHeader h = this[name]; return h == null ? null : h.Raw; }

        public void Remove(string name)
        {
            foreach (MimeHeader h in this.Where(h => string.Equals(h.Name, name, StringComparison.OrdinalIgnoreCase)).ToList())
                base.Remove(h);
        }
    }
}

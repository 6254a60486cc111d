// Stand-in for Rebex.Net's Imap client: a small IMAP4rev1 client over TCP (TLS by SslStream) with
// the commands the program uses: LOGIN / AUTHENTICATE XOAUTH2, SELECT/EXAMINE, STATUS, LIST,
// CREATE, FETCH (UID, FLAGS, ENVELOPE, BODY.PEEK[]), UID COPY/STORE/EXPUNGE, EXPUNGE, NOOP, and
// raw commands. Messages come back as MailMessage through the MIME reader.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using Rebex.Mail;
using Rebex.Mime.Headers;

namespace Rebex.Net
{
    public enum ImapAuthentication { Auto, Plain, Login, Xoauth2, OAuth20 }

    [Flags]
    public enum ImapListFields { UniqueId = 1, Flags = 2, Envelope = 4, FullHeaders = 8, Length = 16 }

    public class ImapException : Exception
    {
        public ImapException(string message) : this(message, ImapExceptionStatus.ProtocolError, null) { }

        public ImapException(string message, ImapExceptionStatus status, string response) : base(message)
        {
            Status = status;
            Response = response;
            Data["ImapStatus"] = status;
        }

        public ImapExceptionStatus Status { get; private set; }
        public string Response { get; private set; }
    }

    public class ImapSettings : TlsSettings { }

    public class ImapConnectionState
    {
        internal ImapConnectionState(bool connected) { Connection = connected; }
        public bool Connection { get; private set; }
        public bool Connected { get { return Connection; } }
    }

    public class ImapFolder
    {
        internal ImapFolder(string name, int total) { Name = name; TotalMessageCount = total; }
        public string Name { get; private set; }
        public int TotalMessageCount { get; internal set; }
    }

    /// <summary>A set of messages: sequence numbers (AddRange) or unique ids (the string constructor).</summary>
    public class ImapMessageSet
    {
        readonly List<string> parts = new List<string>();

        public ImapMessageSet() { }

        public ImapMessageSet(params string[] uniqueIds)
        {
            IsUniqueIdSet = true;
            parts.AddRange(uniqueIds);
        }

        public static ImapMessageSet All { get { var s = new ImapMessageSet(); s.parts.Add("1:*"); return s; } }

        public bool IsUniqueIdSet { get; private set; }

        public void Add(int sequenceNumber) { parts.Add(sequenceNumber.ToString(CultureInfo.InvariantCulture)); }

        public void AddRange(int first, int last)
        {
            parts.Add(first == last ? first.ToString(CultureInfo.InvariantCulture) : first + ":" + last);
        }

        public override string ToString() { return string.Join(",", parts); }
    }

    public class ImapMessageInfo
    {
        public string UniqueId { get; internal set; }
        public int SequenceNumber { get; internal set; }
        public string[] Flags { get; internal set; }
        public bool IsDeleted { get { return Flags != null && Flags.Contains("\\Deleted", StringComparer.OrdinalIgnoreCase); } }
        public bool IsSeen { get { return Flags != null && Flags.Contains("\\Seen", StringComparer.OrdinalIgnoreCase); } }
        public string Subject { get; internal set; }
        public MessageId MessageId { get; internal set; }
        public MailAddressCollection From { get; internal set; }
        public MailAddressCollection To { get; internal set; }
        public MailDateTime Date { get; internal set; }
    }

    public class ImapMessageCollection : Collection<ImapMessageInfo> { }

    public class ImapResponseLine
    {
        internal ImapResponseLine(string raw) { Raw = raw; }
        public string Raw { get; private set; }
        public override string ToString() { return Raw; }
    }

    public class ImapResponse
    {
        readonly List<ImapResponseLine> lines;
        internal ImapResponse(List<ImapResponseLine> lines) { this.lines = lines; }
        public ImapResponseLine[] GetLines() { return lines.ToArray(); }
    }

    public class Imap : IDisposable
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        TcpClient client;
        Stream stream;
        int tag;
        string pendingTag;
        string host;

        public Imap()
        {
            Timeout = 60000;
            Settings = new ImapSettings();
        }

        public int Timeout { get; set; }
        public ILogWriter LogWriter { get; set; }
        public ImapSettings Settings { get; private set; }
        public ImapFolder CurrentFolder { get; private set; }
        public TlsSocket TlsSocket { get; private set; }
        public bool IsConnected { get { return client != null && client.Connected; } }

        public void Connect(string serverName) { Connect(serverName, 143, SslMode.None); }
        public void Connect(string serverName, int serverPort) { Connect(serverName, serverPort, SslMode.None); }
        public void Connect(string serverName, SslMode mode) { Connect(serverName, mode == SslMode.Implicit ? 993 : 143, mode); }

        public void Connect(string serverName, int serverPort, SslMode mode)
        {
            host = serverName;
            try
            {
                client = new TcpClient(serverName, serverPort) { ReceiveTimeout = Timeout, SendTimeout = Timeout };
            }
            catch (SocketException e)
            {
                throw new ImapException(e.Message, ImapExceptionStatus.ConnectFailure, null);
            }
            stream = client.GetStream();
            if (mode == SslMode.Implicit) StartTls();
            ReadLine();
            if (mode == SslMode.Explicit)
            {
                Execute("STARTTLS");
                StartTls();
            }
        }

        void StartTls()
        {
            var ssl = new SslStream(stream, false, Settings.Callback(host));
            ssl.AuthenticateAsClient(host);
            stream = ssl;
            TlsSocket = new TlsSocket(ssl);
        }

        public void Login(string userName, string password)
        {
            Execute("LOGIN " + Quote(userName) + " " + Quote(password));
        }

        public void Login(string userName, string password, ImapAuthentication method) { Login(userName, password); }

        /// <summary>XOAUTH2 / OAuth 2.0 with a prepared (base64) initial response.</summary>
        public void Login(string initialResponse, ImapAuthentication method)
        {
            Execute("AUTHENTICATE XOAUTH2 " + initialResponse);
        }

        public ImapFolder SelectFolder(string folderName) { return SelectFolder(folderName, false); }

        public ImapFolder SelectFolder(string folderName, bool readOnly)
        {
            List<string> lines = Execute((readOnly ? "EXAMINE " : "SELECT ") + Quote(folderName));
            int exists = lines.Select(l => l.Split(' ')).Where(p => p.Length > 2 && p[2].Equals("EXISTS", StringComparison.OrdinalIgnoreCase))
                .Select(p => int.Parse(p[1], CultureInfo.InvariantCulture)).LastOrDefault();
            CurrentFolder = new ImapFolder(folderName, exists);
            return CurrentFolder;
        }

        public ImapFolder GetFolderInfo(string folderName)
        {
            List<string> lines = Execute("STATUS " + Quote(folderName) + " (MESSAGES)");
            string status = lines.FirstOrDefault(l => l.StartsWith("* STATUS", StringComparison.OrdinalIgnoreCase)) ?? "";
            int at = status.IndexOf("MESSAGES ", StringComparison.OrdinalIgnoreCase);
            int count = at < 0 ? 0 : int.Parse(new string(status.Substring(at + 9).TakeWhile(char.IsDigit).ToArray()), CultureInfo.InvariantCulture);
            return new ImapFolder(folderName, count);
        }

        public bool FolderExists(string folderName)
        {
            return Execute("LIST \"\" " + Quote(folderName)).Any(l => l.StartsWith("* LIST", StringComparison.OrdinalIgnoreCase));
        }

        public void CreateFolder(string folderName) { Execute("CREATE " + Quote(folderName)); }

        public ImapMessageCollection GetMessageList(ImapMessageSet set, ImapListFields fields)
        {
            var items = new List<string> { "UID", "FLAGS" };
            if ((fields & ImapListFields.Envelope) != 0) items.Add("ENVELOPE");
            string command = (set.IsUniqueIdSet ? "UID FETCH " : "FETCH ") + set + " (" + string.Join(" ", items) + ")";
            var list = new ImapMessageCollection();
            foreach (FetchItem f in Fetch(command))
            {
                var info = new ImapMessageInfo { SequenceNumber = f.Sequence, UniqueId = Atom(f.Get("UID")) };
                var flags = f.Get("FLAGS") as List<object>;
                info.Flags = flags == null ? new string[0] : flags.Select(Atom).ToArray();
                var env = f.Get("ENVELOPE") as List<object>;
                if (env != null && env.Count >= 10)
                {
                    info.Subject = Atom(env[1]);
                    info.From = Addresses(env[2]);
                    info.To = Addresses(env[5]);
                    string id = Atom(env[9]);
                    if (!string.IsNullOrEmpty(id)) info.MessageId = new MessageId(id);
                    string date = Atom(env[0]);
                    if (!string.IsNullOrEmpty(date)) info.Date = MailDateTime.Parse(date);
                }
                list.Add(info);
            }
            return list;
        }

        public MailMessage GetMailMessage(string uniqueId)
        {
            FetchItem f = Fetch("UID FETCH " + uniqueId + " (UID BODY.PEEK[])").FirstOrDefault();
            string body = f == null ? null : f.Get("BODY[]") as string;
            if (body == null) throw new ImapException("Message " + uniqueId + " was not found.", ImapExceptionStatus.OperationFailure, null);
            var message = new MailMessage();
            message.Load(Latin1.GetBytes(body));
            return message;
        }

        public void CopyMessage(string uniqueId, string targetFolder) { Execute("UID COPY " + uniqueId + " " + Quote(targetFolder)); }

        public void DeleteMessage(string uniqueId) { Execute("UID STORE " + uniqueId + " +FLAGS.SILENT (\\Deleted)"); }

        public void UndeleteMessage(string uniqueId) { Execute("UID STORE " + uniqueId + " -FLAGS.SILENT (\\Deleted)"); }

        public void Purge() { Execute("EXPUNGE"); }

        public void Purge(ImapMessageSet set) { Execute("UID EXPUNGE " + set); }

        public void CheckForUpdates(int maxWaitTime) { Execute("NOOP"); }

        public ImapConnectionState GetConnectionState() { return new ImapConnectionState(IsConnected); }

        public void SendCommand(string command)
        {
            pendingTag = NextTag();
            WriteLine(pendingTag + " " + command);
        }

        public ImapResponse ReadResponse()
        {
            List<string> lines = ReadUntil(pendingTag);
            return new ImapResponse(lines.Select(l => new ImapResponseLine(l)).ToList());
        }

        public void Disconnect()
        {
            if (client == null) return;
            try { Execute("LOGOUT"); } catch (IOException) { } catch (ImapException) { }
            Close();
        }

        public void Dispose() { Close(); }

        void Close()
        {
            if (stream != null) stream.Dispose();
            if (client != null) client.Close();
            stream = null; client = null; CurrentFolder = null;
        }

        string NextTag() { return "R" + (++tag).ToString("D4", CultureInfo.InvariantCulture); }

        List<string> Execute(string command)
        {
            if (client == null) throw new InvalidOperationException("Not connected.");
            string t = NextTag();
            WriteLine(t + " " + command);
            return ReadUntil(t);
        }

        List<string> ReadUntil(string t)
        {
            var lines = new List<string>();
            while (true)
            {
                string line = ReadLine();
                if (line.StartsWith(t + " ", StringComparison.Ordinal))
                {
                    string rest = line.Substring(t.Length + 1);
                    if (rest.StartsWith("OK", StringComparison.OrdinalIgnoreCase)) { lines.Add(line); return lines; }
                    throw new ImapException(rest, ImapExceptionStatus.OperationFailure, line);
                }
                if (line.StartsWith("+", StringComparison.Ordinal) && t.Length > 0)
                {
                    WriteLine(string.Empty);
                    continue;
                }
                lines.Add(line);
            }
        }

        void WriteLine(string line)
        {
            Log(LogLevel.Debug, "C: " + (line.IndexOf(" LOGIN ", StringComparison.Ordinal) > 0 ? line.Substring(0, line.IndexOf(" LOGIN ", StringComparison.Ordinal)) + " LOGIN ***" : line));
            byte[] data = Latin1.GetBytes(line + "\r\n");
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>One response line; literals {n} are read whole and kept inline as \u0001n\u0001 + bytes.</summary>
        string ReadLine()
        {
            var sb = new StringBuilder();
            while (true)
            {
                string part = ReadRawLine();
                int open = part.EndsWith("}") ? part.LastIndexOf('{') : -1;
                if (open < 0) { sb.Append(part); break; }
                int length = int.Parse(part.Substring(open + 1, part.Length - open - 2), CultureInfo.InvariantCulture);
                sb.Append(part.Substring(0, open)).Append('\u0001').Append(length).Append('\u0001').Append(Latin1.GetString(ReadBytes(length)));
            }
            string line = sb.ToString();
            Log(LogLevel.Debug, "S: " + (line.Length > 200 ? line.Substring(0, 200) + "..." : line));
            return line;
        }

        string ReadRawLine()
        {
            var bytes = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0) throw new ImapException("The connection was closed by the server.", ImapExceptionStatus.ConnectFailure, null);
                if (b == '\n') break;
                if (b != '\r') bytes.Add((byte)b);
            }
            return Latin1.GetString(bytes.ToArray());
        }

        byte[] ReadBytes(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new ImapException("The connection was closed by the server.", ImapExceptionStatus.ConnectFailure, null);
                read += n;
            }
            return buffer;
        }

        void Log(LogLevel level, string message)
        {
            if (LogWriter != null) LogWriter.Write(level, typeof(Imap), GetHashCode(), "IMAP", message);
        }

        static string Quote(string s) { return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

        class FetchItem
        {
            public int Sequence;
            public List<object> Items;
            public object Get(string key)
            {
                for (int i = 0; i + 1 < Items.Count; i += 2)
                    if (string.Equals(Items[i] as string, key, StringComparison.OrdinalIgnoreCase)) return Items[i + 1];
                return null;
            }
        }

        IEnumerable<FetchItem> Fetch(string command)
        {
            foreach (string line in Execute(command))
            {
                string[] head = line.Split(new[] { ' ' }, 4);
                if (head.Length < 4 || head[0] != "*" || !head[2].Equals("FETCH", StringComparison.OrdinalIgnoreCase)) continue;
                int pos = 0;
                var items = Parse(head[3], ref pos) as List<object>;
                yield return new FetchItem { Sequence = int.Parse(head[1], CultureInfo.InvariantCulture), Items = items ?? new List<object>() };
            }
        }

        /// <summary>Parses one IMAP value: a parenthesized list, quoted string, literal, NIL or atom (BODY[...] kept whole).</summary>
        static object Parse(string s, ref int pos)
        {
            while (pos < s.Length && s[pos] == ' ') pos++;
            if (pos >= s.Length) return null;
            char c = s[pos];
            if (c == '(')
            {
                pos++;
                var list = new List<object>();
                while (true)
                {
                    while (pos < s.Length && s[pos] == ' ') pos++;
                    if (pos >= s.Length) return list;
                    if (s[pos] == ')') { pos++; return list; }
                    list.Add(Parse(s, ref pos));
                }
            }
            if (c == '"')
            {
                var sb = new StringBuilder();
                pos++;
                while (pos < s.Length && s[pos] != '"')
                {
                    if (s[pos] == '\\' && pos + 1 < s.Length) pos++;
                    sb.Append(s[pos++]);
                }
                pos++;
                return sb.ToString();
            }
            if (c == '\u0001')
            {
                int end = s.IndexOf('\u0001', pos + 1);
                int length = int.Parse(s.Substring(pos + 1, end - pos - 1), CultureInfo.InvariantCulture);
                string literal = s.Substring(end + 1, length);
                pos = end + 1 + length;
                return literal;
            }
            int start = pos, depth = 0;
            while (pos < s.Length && (depth > 0 || (s[pos] != ' ' && s[pos] != ')' && s[pos] != '(')))
            {
                if (s[pos] == '[') depth++;
                else if (s[pos] == ']') depth--;
                pos++;
            }
            string atom = s.Substring(start, pos - start);
            return atom.Equals("NIL", StringComparison.OrdinalIgnoreCase) ? null : atom;
        }

        static string Atom(object o) { return o as string; }

        static MailAddressCollection Addresses(object o)
        {
            var result = new MailAddressCollection();
            var list = o as List<object>;
            if (list == null) return result;
            foreach (List<object> a in list.OfType<List<object>>())
                if (a.Count >= 4 && a[2] != null)
                    result.Add(new MailAddress(a[2] + "@" + a[3], Atom(a[0]) ?? string.Empty));
            return result;
        }
    }
}

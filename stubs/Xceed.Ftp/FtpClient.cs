// Stand-in for Xceed FTP: an FTP client session over System.Net.FtpWebRequest. The client keeps
// the server, the login and the current remote folder; each operation is one FtpWebRequest on the
// kept-alive control connection (a custom command opens its own short control session).
// Licenser only holds the key the program sets: no key is checked or made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Xceed.Ftp
{
    /// <summary>Holds the licence key the program sets; this stand-in checks no key and makes none.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public enum RepresentationType { Ascii, Binary }

    public enum FtpClientState { NotConnected, Connecting, Ready, Busy }

    public enum FtpItemType { File, Folder, Link, Unknown }

    /// <summary>An FTP operation failed.</summary>
    public class FtpException : Exception
    {
        public FtpException(string message) : base(message) { }
        public FtpException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The server refused a file or folder operation.</summary>
    public class FtpIOException : FtpException
    {
        public FtpIOException(string message) : base(message) { }
        public FtpIOException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Progress of a file being sent or received.</summary>
    public class FileTransferStatusEventArgs : EventArgs
    {
        public FileTransferStatusEventArgs(string localFilename, string remoteFilename, long bytesTransferred, long bytesTotal)
        {
            LocalFilename = localFilename;
            RemoteFilename = remoteFilename;
            BytesTransferred = bytesTransferred;
            BytesTotal = bytesTotal;
        }

        public string LocalFilename { get; private set; }
        public string RemoteFilename { get; private set; }
        public long BytesTransferred { get; private set; }
        public long BytesTotal { get; private set; }
        public int BytesPercent { get { return BytesTotal <= 0 ? 100 : (int)(BytesTransferred * 100 / BytesTotal); } }
    }

    public delegate void FileTransferStatusEventHandler(object sender, FileTransferStatusEventArgs e);

    /// <summary>One entry of a remote folder listing.</summary>
    public class FtpItemInfo
    {
        public FtpItemInfo(string name, FtpItemType type, long size, DateTime dateTime)
        {
            Name = name;
            Type = type;
            Size = size;
            DateTime = dateTime;
        }

        public string Name { get; private set; }
        public FtpItemType Type { get; private set; }
        public long Size { get; private set; }
        public DateTime DateTime { get; private set; }
    }

    /// <summary>A remote folder listing.</summary>
    public class FtpItemInfoList : IEnumerable
    {
        private readonly List<FtpItemInfo> m_items = new List<FtpItemInfo>();

        internal void Add(FtpItemInfo item) { m_items.Add(item); }
        public int Count { get { return m_items.Count; } }
        public FtpItemInfo this[int index] { get { return m_items[index]; } }
        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
    }

    /// <summary>An FTP session with one server.</summary>
    public class FtpClient
    {
        private string m_host;
        private int m_port = 21;
        private NetworkCredential m_credentials;
        private string m_currentFolder = "/";
        private readonly string m_group = Guid.NewGuid().ToString("N");

        public FtpClient()
        {
            RepresentationType = RepresentationType.Binary;
            State = FtpClientState.NotConnected;
            Timeout = 100;
        }

        public RepresentationType RepresentationType { get; set; }
        public bool PassiveTransfer { get; set; } = true;
        /// <summary>Seconds an operation may take.</summary>
        public int Timeout { get; set; }
        public FtpClientState State { get; private set; }
        public bool Connected { get { return State != FtpClientState.NotConnected; } }

        public event FileTransferStatusEventHandler FileTransferStatus;

        /// <summary>Opens a connection to the server (checked by reaching its port).</summary>
        public void Connect(string hostName, int port)
        {
            if (Connected)
                throw new FtpException("The client is already connected.");
            State = FtpClientState.Connecting;
            try
            {
                using (TcpClient probe = new TcpClient())
                {
                    if (!probe.ConnectAsync(hostName, port).Wait(Timeout * 1000))
                        throw new TimeoutException("No answer from " + hostName + ":" + port);
                }
            }
            catch (Exception e)
            {
                State = FtpClientState.NotConnected;
                throw new FtpException("Could not connect to " + hostName + ":" + port + ".", e is AggregateException ? e.InnerException : e);
            }
            m_host = hostName;
            m_port = port;
            m_credentials = null;
            m_currentFolder = "/";
            State = FtpClientState.Ready;
        }

        public void Connect(string hostName)
        {
            Connect(hostName, 21);
        }

        /// <summary>Logs in anonymously.</summary>
        public void Login()
        {
            Login("anonymous", "guest@");
        }

        /// <summary>Logs in and takes the login folder as the current folder.</summary>
        public void Login(string userName, string password)
        {
            CheckConnected();
            m_credentials = new NetworkCredential(userName, password);
            using (FtpWebResponse response = Execute(WebRequestMethods.Ftp.PrintWorkingDirectory, RootUri(), null))
            {
                Match m = Regex.Match(response.StatusDescription ?? "", "\"(.*)\"");
                m_currentFolder = m.Success && m.Groups[1].Value.StartsWith("/") ? m.Groups[1].Value : "/";
            }
        }

        public void Disconnect()
        {
            if (m_host != null)
            {
                try
                {
                    ServicePoint point = ServicePointManager.FindServicePoint(RootUri());
                    point.CloseConnectionGroup(m_group);
                }
                catch (Exception)
                {
                }
            }
            m_credentials = null;
            State = FtpClientState.NotConnected;
        }

        public string GetCurrentFolder()
        {
            CheckConnected();
            return m_currentFolder;
        }

        /// <summary>Makes the folder current; a folder that does not exist raises FtpIOException.</summary>
        public void ChangeCurrentFolder(string folderName)
        {
            CheckConnected();
            string target = Combine(folderName);
            try
            {
                Execute(WebRequestMethods.Ftp.ListDirectory, FolderUri(target), null).Close();
            }
            catch (FtpException e)
            {
                throw new FtpIOException("Cannot change to folder " + folderName + ".", e.InnerException ?? e);
            }
            m_currentFolder = target;
        }

        public void CreateFolder(string folderName)
        {
            CheckConnected();
            Execute(WebRequestMethods.Ftp.MakeDirectory, FolderUri(Combine(folderName)), null).Close();
        }

        public void DeleteFile(string remoteFileName)
        {
            CheckConnected();
            Execute(WebRequestMethods.Ftp.DeleteFile, FileUri(Combine(remoteFileName)), null).Close();
        }

        /// <summary>The current folder's files and folders, from its detailed listing.</summary>
        public FtpItemInfoList GetFolderContents()
        {
            CheckConnected();
            FtpItemInfoList list = new FtpItemInfoList();
            using (FtpWebResponse response = Execute(WebRequestMethods.Ftp.ListDirectoryDetails, FolderUri(m_currentFolder), null))
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    FtpItemInfo item = ParseListingLine(line);
                    if (item != null && item.Name != "." && item.Name != "..")
                        list.Add(item);
                }
            }
            return list;
        }

        /// <summary>Uploads a local file under the remote name (relative to the current folder).</summary>
        public void SendFile(string localFileName, string remoteFileName)
        {
            CheckConnected();
            using (FileStream source = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                long total = source.Length;
                Execute(WebRequestMethods.Ftp.UploadFile, FileUri(Combine(remoteFileName)), request =>
                {
                    using (Stream target = request.GetRequestStream())
                        Copy(source, target, localFileName, remoteFileName, total);
                }).Close();
            }
        }

        public void SendFile(string localFileName)
        {
            SendFile(localFileName, Path.GetFileName(localFileName));
        }

        /// <summary>Downloads a remote file (relative to the current folder, or absolute) to a local file.</summary>
        public void ReceiveFile(string remoteFileName, string localFileName)
        {
            CheckConnected();
            using (FtpWebResponse response = Execute(WebRequestMethods.Ftp.DownloadFile, FileUri(Combine(remoteFileName)), null))
            using (Stream source = response.GetResponseStream())
            using (FileStream target = new FileStream(localFileName, FileMode.Create, FileAccess.Write))
            {
                Copy(source, target, localFileName, remoteFileName, response.ContentLength);
            }
        }

        /// <summary>Sends a raw command on its own control session (login, current folder, command, quit)
        /// and returns the server's reply; a reply of 4xx/5xx raises FtpException.</summary>
        public string SendCustomCommand(string command)
        {
            CheckConnected();
            using (TcpClient client = new TcpClient())
            {
                client.ReceiveTimeout = client.SendTimeout = Timeout * 1000;
                client.Connect(m_host, m_port);
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    Reply(reader, null);
                    NetworkCredential login = m_credentials ?? new NetworkCredential("anonymous", "guest@");
                    string answer = Reply(reader, Send(writer, "USER " + login.UserName));
                    if (answer.StartsWith("331"))
                        Reply(reader, Send(writer, "PASS " + login.Password));
                    Reply(reader, Send(writer, "CWD " + m_currentFolder));
                    string result = Reply(reader, Send(writer, command));
                    try { Send(writer, "QUIT"); } catch (IOException) { }
                    return result;
                }
            }
        }

        private static string Send(StreamWriter writer, string line)
        {
            writer.WriteLine(line);
            return line;
        }

        private static string Reply(StreamReader reader, string command)
        {
            string line = reader.ReadLine();
            if (line == null)
                throw new FtpException("The server closed the connection.");
            string text = line;
            if (line.Length > 3 && line[3] == '-')
            {
                string end = line.Substring(0, 3) + " ";
                while ((line = reader.ReadLine()) != null)
                {
                    text += "\n" + line;
                    if (line.StartsWith(end))
                        break;
                }
            }
            if (text.Length > 0 && (text[0] == '4' || text[0] == '5'))
                throw new FtpException((command == null ? "" : command.Split(' ')[0] + ": ") + text);
            return text;
        }

        private void Copy(Stream source, Stream target, string localFileName, string remoteFileName, long total)
        {
            byte[] buffer = new byte[64 * 1024];
            long done = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                done += read;
                FileTransferStatusEventHandler handler = FileTransferStatus;
                if (handler != null)
                    handler(this, new FileTransferStatusEventArgs(localFileName, remoteFileName, done, total < 0 ? done : total));
            }
        }

        private void CheckConnected()
        {
            if (!Connected)
                throw new FtpException("The client is not connected.");
        }

        private FtpWebResponse Execute(string method, Uri uri, Action<FtpWebRequest> send)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = m_credentials ?? new NetworkCredential("anonymous", "guest@");
            request.UseBinary = RepresentationType == RepresentationType.Binary;
            request.UsePassive = PassiveTransfer;
            request.KeepAlive = true;
            request.ConnectionGroupName = m_group;
            request.Timeout = Timeout * 1000;
            State = FtpClientState.Busy;
            try
            {
                if (send != null)
                    send(request);
                return (FtpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                FtpWebResponse response = e.Response as FtpWebResponse;
                string status = response != null ? response.StatusDescription : e.Message;
                if (response != null)
                    throw new FtpIOException(method + " " + uri.AbsolutePath + ": " + status, e);
                throw new FtpException(method + " " + uri.AbsolutePath + ": " + status, e);
            }
            finally
            {
                State = FtpClientState.Ready;
            }
        }

        /// <summary>The absolute remote path of a name given relative to the current folder
        /// (backslashes taken as slashes; "." and ".." resolved).</summary>
        private string Combine(string name)
        {
            name = (name ?? "").Replace('\\', '/');
            string path = name.StartsWith("/") ? name : m_currentFolder.TrimEnd('/') + "/" + name;
            List<string> parts = new List<string>();
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".")
                    continue;
                if (part == "..")
                {
                    if (parts.Count > 0)
                        parts.RemoveAt(parts.Count - 1);
                }
                else
                    parts.Add(part);
            }
            return "/" + string.Join("/", parts);
        }

        private Uri RootUri()
        {
            return new Uri("ftp://" + m_host + ":" + m_port.ToString(CultureInfo.InvariantCulture) + "/");
        }

        private Uri FileUri(string absolutePath)
        {
            StringBuilder uri = new StringBuilder(RootUri().ToString()).Append("%2F");
            string[] parts = absolutePath.Trim('/').Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                    uri.Append('/');
                uri.Append(Uri.EscapeDataString(parts[i]));
            }
            return new Uri(uri.ToString());
        }

        private Uri FolderUri(string absolutePath)
        {
            return absolutePath == "/" ? new Uri(RootUri().ToString() + "%2F/") : new Uri(FileUri(absolutePath).ToString() + "/");
        }

        private static readonly Regex s_unix = new Regex(
            @"^([\-dlcbps])[rwxsStT\-]{9}\S*\s+\d+\s+\S+\s+\S+\s+(\d+)\s+(\w{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4}))\s+(.+)$");
        private static readonly Regex s_dos = new Regex(
            @"^(\d{2}-\d{2}-\d{2,4})\s+(\d{1,2}:\d{2}[AP]M)\s+(<DIR>|\d+)\s+(.+)$", RegexOptions.IgnoreCase);

        /// <summary>One line of a Unix or DOS style listing, or null when the line is neither.</summary>
        internal static FtpItemInfo ParseListingLine(string line)
        {
            Match m = s_unix.Match(line);
            if (m.Success)
            {
                FtpItemType type = m.Groups[1].Value == "d" ? FtpItemType.Folder : m.Groups[1].Value == "l" ? FtpItemType.Link : FtpItemType.File;
                string name = m.Groups[4].Value;
                if (type == FtpItemType.Link && name.Contains(" -> "))
                    name = name.Substring(0, name.IndexOf(" -> ", StringComparison.Ordinal));
                return new FtpItemInfo(name, type, long.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), ParseUnixDate(m.Groups[3].Value));
            }
            m = s_dos.Match(line);
            if (m.Success)
            {
                bool folder = m.Groups[3].Value.Equals("<DIR>", StringComparison.OrdinalIgnoreCase);
                DateTime date;
                DateTime.TryParseExact(m.Groups[1].Value + " " + m.Groups[2].Value, new[] { "MM-dd-yy hh:mmtt", "MM-dd-yyyy hh:mmtt" },
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                return new FtpItemInfo(m.Groups[4].Value, folder ? FtpItemType.Folder : FtpItemType.File,
                    folder ? 0 : long.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), date);
            }
            return null;
        }

        private static DateTime ParseUnixDate(string text)
        {
            string[] parts = Regex.Split(text.Trim(), @"\s+");
            DateTime date;
            if (parts[2].Contains(":"))
            {
                if (!DateTime.TryParseExact(parts[0] + " " + parts[1] + " " + DateTime.Now.Year + " " + parts[2], "MMM d yyyy H:mm",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return DateTime.MinValue;
                // A listing shows the time (not the year) for the last six months: a date ahead is last year's.
                return date > DateTime.Now.AddDays(1) ? date.AddYears(-1) : date;
            }
            return DateTime.TryParseExact(parts[0] + " " + parts[1] + " " + parts[2], "MMM d yyyy",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }
    }
}

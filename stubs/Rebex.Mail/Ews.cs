// Stand-in for Rebex.Net's Ews client (Exchange Web Services). A plain stand-in: the Exchange
// server and its SOAP protocol are not rebuilt, so Connect fails with EwsException, which the
// program's mail services handle as a server they cannot reach. The id and info types are real.
using System;
using System.Collections.ObjectModel;
using Rebex.Mail;
using Rebex.Mime.Headers;

namespace Rebex.Net
{
    public enum EwsAuthentication { Auto, Basic, Ntlm, AccessToken, OAuth20 }

    public class EwsImpersonation
    {
        public string SmtpAddress { get; set; }
    }

    public class EwsSettings : TlsSettings
    {
        public EwsImpersonation Impersonation { get; set; }
    }

    public class EwsFolderId
    {
        public EwsFolderId(string value) { Value = value; }
        public string Value { get; private set; }
        public static EwsFolderId Root { get { return new EwsFolderId("msgfolderroot"); } }
        public static EwsFolderId Inbox { get { return new EwsFolderId("inbox"); } }
        public static implicit operator EwsFolderId(EwsFolderInfo info) { return info == null ? null : info.Id; }
        public override string ToString() { return Value; }
    }

    public class EwsItemId
    {
        public EwsItemId(string value) { Value = value; }
        public string Value { get; private set; }
        public static explicit operator EwsItemId(string value) { return new EwsItemId(value); }
        public static explicit operator string(EwsItemId id) { return id == null ? null : id.Value; }
        public override string ToString() { return Value; }
    }

    public class EwsFolderInfo
    {
        public EwsFolderId Id { get; internal set; }
        public string Name { get; internal set; }
        public int ItemsTotal { get; internal set; }
    }

    public class EwsItemInfo
    {
        public EwsItemId Id { get; internal set; }
        public string Subject { get; internal set; }
    }

    public class EwsMessageInfo : EwsItemInfo
    {
        public MessageId MessageId { get; internal set; }
    }

    public class EwsItemCollection : Collection<EwsItemInfo> { }

    public class EwsMessageCollection : Collection<EwsMessageInfo> { }

    public class EwsMessageMetadata
    {
        public bool? IsRead { get; set; }
    }

    public class EwsPageView
    {
        EwsPageView(int offset, int maxItems) { Offset = offset; MaxItems = maxItems; }
        public int Offset { get; private set; }
        public int MaxItems { get; private set; }
        public static EwsPageView CreateIndexed(int offset, int maxItems) { return new EwsPageView(offset, maxItems); }
    }

    public class Ews : IDisposable
    {
        public Ews()
        {
            Timeout = 60000;
            Settings = new EwsSettings();
        }

        public int Timeout { get; set; }
        public ILogWriter LogWriter { get; set; }
        public EwsSettings Settings { get; private set; }
        public TlsSocket TlsSocket { get { return new TlsSocket(null); } }
        public bool IsConnected { get { return false; } }

        public void Connect(string serverName) { Connect(serverName, 443, SslMode.Implicit); }
        public void Connect(string serverName, SslMode mode) { Connect(serverName, 443, mode); }

        public void Connect(string serverName, int serverPort, SslMode mode)
        {
            throw new EwsException("Exchange Web Services are not available on this host (" + serverName + ":" + serverPort + ").", EwsExceptionStatus.ConnectFailure);
        }

        public void Login(string userName, string password) { throw NotConnected(); }
        public void Login(string accessToken, EwsAuthentication method) { throw NotConnected(); }
        public void SendMessage(MailMessage message) { throw NotConnected(); }
        public bool FolderExists(EwsFolderId parent, string folderName) { throw NotConnected(); }
        public EwsFolderInfo CreateFolder(EwsFolderId parent, string folderName) { throw NotConnected(); }
        public EwsFolderInfo FindFolder(EwsFolderId parent, string folderName) { throw NotConnected(); }
        public EwsFolderInfo GetFolderInfo(EwsFolderId folder) { throw NotConnected(); }
        public EwsMessageCollection GetMessageList(EwsFolderId folder, EwsPageView view) { throw NotConnected(); }
        public EwsItemCollection GetItemList(EwsFolderId folder) { throw NotConnected(); }
        public MailMessage GetMailMessage(EwsItemId id) { throw NotConnected(); }
        public EwsItemId MoveItem(EwsItemId id, EwsFolderId target) { throw NotConnected(); }
        public void UpdateItem(EwsItemId id, EwsMessageMetadata metadata) { throw NotConnected(); }
        public void Disconnect() { }
        public void Dispose() { }

        static EwsException NotConnected() { return new EwsException("Not connected to an Exchange server."); }
    }
}

// Stand-in for Rebex.Net's Smtp client: Connect and Login keep the server and credentials, and
// Send hands the message to System.Net.Mail.SmtpClient (STARTTLS when the mode asks for TLS; the
// config's mailSettings, such as a pickup folder, apply as they do to SmtpClient).
using System;
using System.Linq;
using System.Net;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum SslMode { None, Implicit, Explicit }

    public enum SmtpAuthentication { Auto, Plain, Login, CramMD5, DigestMD5, Ntlm, GssApi, ClientCertificate, Xoauth2, OAuth20 }

    [Flags]
    public enum SmtpExtensions
    {
        None = 0, Pipelining = 1, Chunking = 2, Dsn = 4, STARTTLS = 8, EightBitMime = 16,
        All = Pipelining | Chunking | Dsn | STARTTLS | EightBitMime
    }

    [Flags]
    public enum TlsCertificateAcceptance
    {
        Accept = 0, Expired = 1, Revoked = 2, UnknownAuthority = 4, CommonNameMismatch = 8, Bad = 16, Other = 32
    }

    public class SmtpException : Exception
    {
        public SmtpException(string message) : base(message) { }
        public SmtpException(string message, Exception inner) : base(message, inner) { }

        // The recipients that the server refused, as System.Net.Mail reported them.
        public SmtpRejectedRecipient[] GetRejectedRecipients()
        {
            var many = InnerException as System.Net.Mail.SmtpFailedRecipientsException;
            var failed = many != null && many.InnerExceptions != null && many.InnerExceptions.Length > 0
                ? many.InnerExceptions : new[] { InnerException as System.Net.Mail.SmtpFailedRecipientException };
            return failed.Where(f => f != null && !string.IsNullOrEmpty(f.FailedRecipient))
                .Select(f => new SmtpRejectedRecipient(f.FailedRecipient.Trim().TrimStart('<').TrimEnd('>'))).ToArray();
        }
    }

    public class SmtpRejectedRecipient
    {
        public SmtpRejectedRecipient(string address) { Address = address; }
        public string Address { get; private set; }
    }

    public class EwsException : Exception
    {
        public EwsException(string message) : base(message) { Status = EwsExceptionStatus.UnclassifiableError; }
        public EwsException(string message, Exception inner) : base(message, inner) { Status = EwsExceptionStatus.UnclassifiableError; }
        public EwsException(string message, EwsExceptionStatus status) : base(message) { Status = status; }
        public EwsExceptionStatus Status { get; private set; }
    }

    public enum EwsExceptionStatus { Success, ProtocolError, OperationFailure, ConnectFailure, Timeout, UnclassifiableError }

    public enum ImapExceptionStatus { Success, ProtocolError, OperationFailure, ConnectFailure, Timeout, UnclassifiableError }

    public class SmtpSettings : TlsSettings { }

    public class Smtp : IDisposable
    {
        string server;
        int port;
        SslMode security;
        NetworkCredential credentials;

        public Smtp()
        {
            Timeout = 60000;
            EnabledExtensions = SmtpExtensions.All;
            Settings = new SmtpSettings();
        }

        public int Timeout { get; set; }
        public ILogWriter LogWriter { get; set; }
        public SmtpExtensions EnabledExtensions { get; set; }
        public long MaxMailSize { get; set; }
        public SmtpSettings Settings { get; private set; }
        public bool IsConnected { get { return server != null; } }

        public void Connect(string serverName) { Connect(serverName, 25, SslMode.None); }

        public void Connect(string serverName, int serverPort) { Connect(serverName, serverPort, SslMode.None); }

        public void Connect(string serverName, SslMode mode) { Connect(serverName, mode == SslMode.Implicit ? 465 : 25, mode); }

        public void Connect(string serverName, int serverPort, SslMode mode)
        {
            if (string.IsNullOrEmpty(serverName)) throw new ArgumentNullException("serverName");
            server = serverName;
            port = serverPort;
            security = mode;
            Log(LogLevel.Info, "Connecting to " + serverName + ":" + serverPort + " (" + mode + ")");
        }

        public void Login(string userName, string password) { Login(userName, password, SmtpAuthentication.Auto); }

        public void Login(string userName, string password, SmtpAuthentication method)
        {
            RequireConnection();
            credentials = new NetworkCredential(userName, password);
        }

        public void Login(string accessToken, EwsAuthentication method)
        {
            throw new SmtpException("Authentication method " + method + " is not supported by System.Net.Mail.");
        }

        public void Login(string initialResponse, SmtpAuthentication method)
        {
            throw new SmtpException("Authentication method " + method + " is not supported by System.Net.Mail.");
        }

        public void Send(MailMessage message)
        {
            RequireConnection();
            using (System.Net.Mail.MailMessage m = message.ToNetMailMessage())
            using (var client = new System.Net.Mail.SmtpClient(server, port))
            {
                client.EnableSsl = security != SslMode.None;
                client.Timeout = Timeout;
                if (credentials != null) client.Credentials = credentials;
                Log(LogLevel.Info, "Sending message to " + string.Join(", ", message.To));
                try
                {
                    client.Send(m);
                }
                catch (System.Net.Mail.SmtpException ex)
                {
                    throw new SmtpException(ex.Message, ex);
                }
            }
        }

        public void Disconnect()
        {
            server = null;
            credentials = null;
        }

        public void Dispose() { Disconnect(); }

        void RequireConnection()
        {
            if (server == null) throw new InvalidOperationException("Not connected.");
        }

        void Log(LogLevel level, string message)
        {
            if (LogWriter != null) LogWriter.Write(level, typeof(Smtp), GetHashCode(), "SMTP", message);
        }
    }
}

// Namespaces the parts name in a using directive without using a type from them.

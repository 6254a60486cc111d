/*
 * Tests or uses one mail server's configured connection in the direction picked by the message:
 * with a message it sends it, without one it only connects and logs in to the incoming server.
 * Execute matches that direction against the server's incoming or outgoing protocol and hands off
 * to the EWS, SMTP, IMAP or Microsoft OAuth handler, or to the Gmail OAuth command. The Microsoft
 * OAuth handler first gets a client-credentials token through RequestMicrosoftAccessToken,
 * HttpPost and the JSON helpers, and stores it in mAccessToken before logging in. Callers read
 * IsMsgSent after execution; EWS, IMAP and OAuth failures are rethrown, while SMTP failures are
 * only logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using Rebex.Net;
using Rebex.Mail;

using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Storage.Common.Helpers;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Serializable so the CSLA data portal can serialize the command and its fields when it moves
    /// it to where DataPortal_Execute runs.
    /// </summary>
    [Serializable]
    class EmailCommand : Csla.CommandBase
    {
        /// <summary>
        /// Set only by RequestMicrosoftAccessToken and read by the EWS OAuth login that follows it
        /// in the same call; it is null if the token response had no access_token.
        /// </summary>
        private string mAccessToken;
        private SMTPServer mSmtpServer;
        /// <summary>
        /// A null message means an incoming-server test; a non-null one means the outgoing path
        /// that sends it.
        /// </summary>
        private MailMessage mMailMessage;
        /// <summary>
        /// Only forwarded to the Gmail OAuth command; the other handlers do not read it.
        /// </summary>
        private bool mIsTestEmail;
        /// <summary>
        /// Result flag read by the caller after execution; each EWS, SMTP and Microsoft OAuth
        /// handler resets it to false first and sets it true only right after a successful send.
        /// </summary>
        public bool IsMsgSent;
        /// <summary>
        /// Format pattern in which {0} takes the tenant id and {1} the endpoint name, which
        /// RequestMicrosoftAccessToken fills with "token".
        /// </summary>
        private string mAzureEndPoint = @"https://login.microsoftonline.com/{0}/oauth2/v2.0/{1}";

        public EmailCommand(SMTPServer smtpServer, MailMessage mailMessage, bool isTestEmail = false)
        {
            this.mSmtpServer = smtpServer;
            // The default pattern is kept unless the server names an OAuth server, in which case
            // the global settings supply a server-specific pattern with the same two placeholders.
            if(smtpServer != null && !string.IsNullOrEmpty(smtpServer.OAuthServer))
            {
                mAzureEndPoint = EmailGlobalSettings.GetOffice365AzureEndpointURLPatternFromMailServer(smtpServer.OAuthServer, smtpServer.ID);
            }

            this.mMailMessage = mailMessage;
            this.mIsTestEmail = isTestEmail;
        }

        /// <summary>
        /// The server is dereferenced in every condition, so a non-null SMTPServer is required. If
        /// the protocol for the chosen direction matches no branch, nothing runs and IsMsgSent
        /// stays false.
        /// </summary>
        private void Execute()
        {
            // True means outgoing: the presence of a message alone picks the direction.
            var isnotIncoming = mMailMessage != null;
            // EWS is tested first for either direction; the handler gets true for incoming.
            if ((isnotIncoming && (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.EWS))
                || (!isnotIncoming && (mSmtpServer.IncommingServerProtocol == IncommingMailServerProtocol.EWS)))
            {
                HandleEwsCommand(!isnotIncoming);
            }
            else if ((isnotIncoming) && (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP))
            {
                HandleSmtpCommand();
            }
            else if ((!isnotIncoming) && (mSmtpServer.IncommingServerProtocol == IncommingMailServerProtocol.IMAP))
            {
                HandleImapCommand();
            }
            else if ((!isnotIncoming && (mSmtpServer.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth))
                || (isnotIncoming && (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Microsoft_OAuth)))
            {
                HandleMicrosoftOAuthCommand(!isnotIncoming);
            }
            else if ((!isnotIncoming && (mSmtpServer.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth))
                || (isnotIncoming && (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.Gmail_OAuth)))
            {
                // Gmail is handled elsewhere; the log flag passed is the one for the current
                // direction, and both timeouts are passed as stored, in seconds.
                GmailOAuth.GmailCommand.HandleTestGmailOAuthCommand(mIsTestEmail, !isnotIncoming, mSmtpServer.OAuthServiceAccountKey,
                    mSmtpServer.OAuthUsername, isnotIncoming ? mSmtpServer.EnableRebexTestOutgoingConnectionLogs : mSmtpServer.EnableRebexTestIncomingConnectionLogs, mSmtpServer.IncommingConnectionTimeout, mSmtpServer.OutgoingConnectionTimeout,
                    mSmtpServer.FromName, mMailMessage);
            }
        }

        /// <summary>
        /// Entry point called by the CSLA data portal; all work happens in Execute.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            this.Execute();
        }

        /// <summary>
        /// Incoming only connects and logs in as a connection test; outgoing connects, logs in if
        /// required and sends mMailMessage.
        /// </summary>
        private void HandleEwsCommand(bool isIncoming)
        {
            IsMsgSent = false;
            using (Ews ews = new Ews())
            {
                try
                {
                    if (isIncoming)
                    {
                        // Activate logging for troubleshooting.
                        if (mSmtpServer.EnableRebexTestIncomingConnectionLogs)
                        {
                            ews.LogWriter = new RebexCustomLogger(string.Format("Ews Incoming Connection Test - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                        }

                        // A custom certificate verifier is installed on both paths before Connect,
                        // so it is used for the TLS handshake.
                        ews.Settings.SslServerCertificateVerifier = new PfVerifier();
                        // The stored timeout is multiplied by 1000 for the Rebex Timeout, which is
                        // in milliseconds: 30 becomes 30000.
                        ews.Timeout = mSmtpServer.IncommingConnectionTimeout * 1000;
                        // TLS on the incoming side means Explicit mode; off means a plain
                        // connection.
                        SslMode sslSetting = mSmtpServer.IncommingEnableTLS == true ? SslMode.Explicit : SslMode.None;                        
                        Logger.Log(this, Level.Trace, "Attempting EWS connection to Incoming Server: {0}; Port: {1}; Security: {2}", mSmtpServer.IncommingServerName, mSmtpServer.IncommingPort, sslSetting);
                        ews.Connect(mSmtpServer.IncommingServerName, mSmtpServer.IncommingPort, sslSetting);
                        ews.Login(mSmtpServer.IncommingUsername, mSmtpServer.IncommingPassword);
                        Logger.Log(Level.Trace, String.Format("Successfully performed incoming login to EWS connection"));
                    }
                    else
                    {
                        // Activate logging for troubleshooting.
                        if (mSmtpServer.EnableRebexTestOutgoingConnectionLogs)
                        {
                            ews.LogWriter = new RebexCustomLogger(string.Format("EWS Outgoing Connection Test - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                        }

                        ews.Settings.SslServerCertificateVerifier = new PfVerifier();
                        ews.Timeout = mSmtpServer.OutgoingConnectionTimeout * 1000;
                        // The outgoing EWS path uses the EnableSSL flag instead of the incoming
                        // TLS flag, with the same Explicit or None mapping.
                        SslMode sslSetting = mSmtpServer.EnableSSL == true ? SslMode.Explicit : SslMode.None;
                        Logger.Log(this, Level.Trace, "Attempting EWS connection to Outgoing Server: {0}; Port: {1}; Security: {2}", mSmtpServer.OutgoingServerName, mSmtpServer.Port, sslSetting);
                        ews.Connect(mSmtpServer.OutgoingServerName, mSmtpServer.Port, sslSetting);

                        // not all SMTP servers require authentication
                        if (mSmtpServer.IsSMTPAutheticationRequired == true)
                        {
                            // When authentication is not required, SendMessage runs right after
                            // Connect with no login.
                            ews.Login(mSmtpServer.Username, mSmtpServer.Password);
                        }

                        ews.SendMessage(mMailMessage);
                        // Set only after SendMessage returns, so a send that throws leaves it
                        // false.
                        IsMsgSent = true;
                        Logger.Log(Level.Trace, String.Format("The mail has been sent."));
                    }
                }
                catch (Exception ex)
                {
                    IsMsgSent = false;
                    Logger.Log(Level.Error, string.Format("{0} mail operation failed on server: {1}; Port: {2}; protocol: {3}",
                        isIncoming ? "Incoming" : "Outgoing",
                        isIncoming ? mSmtpServer.IncommingServerName : mSmtpServer.OutgoingServerName,
                        isIncoming ? mSmtpServer.IncommingPort : mSmtpServer.Port,
                        isIncoming ? Enum.GetName(typeof(IncommingMailServerProtocol), mSmtpServer.IncommingServerProtocol) :
                        Enum.GetName(typeof(OutgoingMailServerProtocol), mSmtpServer.OutgoingServerProtocol)));
                    // Callers get an EwsException carrying only the original message text; the
                    // error log above records server, port and protocol for the direction.
                    throw new EwsException(ex.Message);
                }
                finally
                {
                    // Runs after the catch too, so the connection is closed on success and on
                    // failure before the using block disposes the client.
                    ews.Disconnect();
                }
            }
        }

        /// <summary>
        /// Failures here are logged and not rethrown, so IsMsgSent is the only thing that tells the
        /// caller whether the send worked.
        /// </summary>
        private void HandleSmtpCommand()
        {
            IsMsgSent = false;

            using (Smtp smtp = new Smtp())
            {
                try
                {
                    // Activate logging for troubleshooting.
                    if (mSmtpServer.EnableRebexTestOutgoingConnectionLogs)
                    {
                        smtp.LogWriter = new RebexCustomLogger(string.Format("Smtp Outgoing Connection - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                    }

                    // Pipelining is turned off, so SMTP commands are sent one at a time and not
                    // batched.
                    smtp.EnabledExtensions &= ~SmtpExtensions.Pipelining;
                    // With STARTTLS disabled, a connection made with SslMode.None stays
                    // unencrypted and is not upgraded after connect.
                    smtp.EnabledExtensions &= ~SmtpExtensions.STARTTLS;

                    smtp.Timeout = mSmtpServer.OutgoingConnectionTimeout * 1000;
                    // Unlike EWS and IMAP, SMTP with SSL uses Implicit mode, where TLS starts as
                    // soon as the socket connects.
                    SslMode sslSetting = mSmtpServer.EnableSSL == true ? SslMode.Implicit : SslMode.None;
                    Logger.Log(this, Level.Trace, "Attempting SMTP connection to Outgoing Server: {0}; Port: {1}; Security: {2}", mSmtpServer.OutgoingServerName, mSmtpServer.Port, sslSetting);
                    smtp.Connect(mSmtpServer.OutgoingServerName, mSmtpServer.Port, sslSetting);

                    // not all SMTP servers require authentication
                    if (mSmtpServer.IsSMTPAutheticationRequired == true)
                    {
                        // Auto lets Rebex choose an authentication method the server offers.
                        smtp.Login(mSmtpServer.Username, mSmtpServer.Password, SmtpAuthentication.Auto);
                    }

                    smtp.Send(mMailMessage);
                    IsMsgSent = true;
                    Logger.Log(Level.Trace, String.Format("The mail has been sent."));
                }
                catch (Exception ex)
                {
                    IsMsgSent = false;
                    Logger.Log(Level.Error, string.Format("Outgoing mail operation failed on server: {0}; Port: {1}; protocol: {2}",
                        mSmtpServer.OutgoingServerName, mSmtpServer.Port,
                        Enum.GetName(typeof(OutgoingMailServerProtocol), mSmtpServer.OutgoingServerProtocol)));
                    // A second, Debug-level entry adds the To and From addresses, which the Error
                    // entry leaves out.
                    Logger.Log(Level.Debug, string.Format("Outgoing mail operation failed on server: {0}; Port: {1}; protocol: {2}; mailing TO: {3}; mailing FROM: {4}",
                         mSmtpServer.OutgoingServerName, mSmtpServer.Port,
                         Enum.GetName(typeof(OutgoingMailServerProtocol), mSmtpServer.OutgoingServerProtocol), mMailMessage.To, mMailMessage.From));
                    Logger.Log(Level.Error, ex.Message);
                    // Returning from the catch still runs the finally, so the client is
                    // disconnected even though the exception is swallowed.
                    return;
                }
                finally
                {
                    smtp.Disconnect();
                }
            }

        }

        /// <summary>
        /// An incoming-only connection test: it connects and logs in but reads nothing and never
        /// sets IsMsgSent.
        /// </summary>
        private void HandleImapCommand()
        {
            using (Imap imapClient = new Imap())
            {
                try
                {
                    //Activate logging for troubleshooting.
                    if (mSmtpServer.EnableRebexTestIncomingConnectionLogs)
                    {
                        imapClient.LogWriter = new RebexCustomLogger(string.Format("Imap Incoming Connection Test - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                    }

                    // This incoming test uses the incoming timeout setting.
                    imapClient.Timeout = mSmtpServer.IncommingConnectionTimeout * 1000;
                    SslMode sslSetting = mSmtpServer.IncommingEnableTLS == true ? SslMode.Explicit : SslMode.None;

                    // Here the custom verifier is set only when TLS is on, since a plain
                    // connection has no certificate to check.
                    if(mSmtpServer.IncommingEnableTLS == true)
                    {
                        imapClient.Settings.SslServerCertificateVerifier = new PfVerifier();
                    }
                    

                    Logger.Log(this, Level.Trace, "Attempting IMAP connection to Incoming Server: {0}; Port: {1}; Security: {2}", mSmtpServer.IncommingServerName, mSmtpServer.IncommingPort, sslSetting);
                    imapClient.Connect(mSmtpServer.IncommingServerName, mSmtpServer.IncommingPort, sslSetting);
                    imapClient.Login(mSmtpServer.IncommingUsername, mSmtpServer.IncommingPassword);
                    Logger.Log(Level.Trace, String.Format("Successfully performed incoming login to IMAP connection."));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, string.Format("Incoming mail operation failed on server: {0}; Port: {1}; protocol: {2}",
                        mSmtpServer.IncommingServerName, mSmtpServer.IncommingPort,
                        Enum.GetName(typeof(IncommingMailServerProtocol), mSmtpServer.IncommingServerProtocol)));
                    // The failure reaches the caller as an SmtpException holding only the original
                    // message.
                    throw new SmtpException(ex.Message);
                }
                finally
                {
                    imapClient.Disconnect();
                }
            }
        }

        /// <summary>
        /// Both directions log in to the OAuth server with a token instead of a user name and
        /// password, and act as the mailbox in OAuthUsername through impersonation.
        /// </summary>
        private void HandleMicrosoftOAuthCommand(bool isIncoming)
        {
            IsMsgSent = false;
            using (Ews ews = new Ews())
            {
                try
                {
                    // The token is fetched before any connection, so a token failure ends the call
                    // before Connect and goes to the first catch.
                    RequestMicrosoftAccessToken();
                    // Impersonation makes EWS act on the OAuth user's mailbox, which the token's
                    // app identity alone does not name.
                    ews.Settings.Impersonation = new EwsImpersonation();
                    ews.Settings.Impersonation.SmtpAddress = mSmtpServer.OAuthUsername;
                    ews.Settings.SslServerCertificateVerifier = new PfVerifier();

                    if (isIncoming)
                    {
                        // Activate logging for troubleshooting.
                        if (mSmtpServer.EnableRebexTestIncomingConnectionLogs)
                        {
                            ews.LogWriter = new RebexCustomLogger(string.Format("Microsoft OAuth Incoming Connection Test - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                        }

                        ews.Timeout = mSmtpServer.IncommingConnectionTimeout * 1000;
                        Logger.Log(this, Level.Trace, "Attempting Incoming Microsoft connection to OAuth Server: {0}; Security: {1}", mSmtpServer.OAuthServer, SslMode.Explicit);
                        // No port is given, so the client's default for the host is used, always
                        // with Explicit TLS.
                        ews.Connect(mSmtpServer.OAuthServer, SslMode.Explicit);
                        ews.Login(mAccessToken, EwsAuthentication.OAuth20);
                        Logger.Log(Level.Trace, "Successfully performed incoming login to Microsoft OAuth connection.");
                    }
                    else
                    {
                        // Activate logging for troubleshooting.
                        if (mSmtpServer.EnableRebexTestOutgoingConnectionLogs)
                        {
                            ews.LogWriter = new RebexCustomLogger(string.Format("Microsoft OAuth Outgoing Connection Test - {0}", Helper.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Info);
                        }

                        ews.Timeout = mSmtpServer.OutgoingConnectionTimeout * 1000;
                        Logger.Log(this, Level.Trace, "Attempting Outgoing Microsoft connection to OAuth Server: {0}; Security: {1}", mSmtpServer.OAuthServer, SslMode.Explicit);
                        ews.Connect(mSmtpServer.OAuthServer, SslMode.Explicit);
                        ews.Login(mAccessToken, EwsAuthentication.OAuth20);
                        // Unlike the plain EWS path, this send always follows a login, because a
                        // token is always required.
                        ews.SendMessage(this.mMailMessage);
                        IsMsgSent = true;
                        // The first To recipient is logged, or none when the message has only Cc
                        // or Bcc recipients.
                        Logger.Log(Level.Trace, "The mail has been sent to {0}.", this.mMailMessage.To.FirstOrDefault());
                    }
                }
                catch (OAuthAzureException oex)
                {
                    // Each catch does the same thing, resetting the flag and logging, and the bare
                    // throw keeps the original exception type and stack for the caller.
                    IsMsgSent = false;
                    Logger.Log(Level.Error, oex.Message);
                    throw;
                }
                catch (EwsException ewsex)
                {
                    IsMsgSent = false;
                    Logger.Log(Level.Error, ewsex.Message);
                    throw;
                }
                catch (Exception ex)
                {
                    IsMsgSent = false;
                    Logger.Log(Level.Error, ex.Message);
                    throw;
                }
                finally
                {
                    ews.Disconnect();
                }
            }
        }

        /// <summary>
        /// Client-credentials token request. Values are URL-encoded into the form body.
        /// </summary>
        private void RequestMicrosoftAccessToken()
        {
            // The scope comes from global settings keyed by the OAuth server and server id, not
            // from the server object itself.
            var scope = EmailGlobalSettings.GetOffice365OAuthAzureScopeFromMailServer(mSmtpServer.OAuthServer, mSmtpServer.ID);

            // Null settings become empty strings, and each value is percent-encoded so characters
            // such as & or + in a secret cannot split the form: "a+b" becomes "a%2Bb".
            string requestBody = string.Format("client_id={0}&client_secret={1}&scope={2}",
                                            Uri.EscapeDataString(mSmtpServer.OAuthClientId ?? string.Empty),
                                            Uri.EscapeDataString(mSmtpServer.OAuthClientSecret ?? string.Empty),
                                            Uri.EscapeDataString(scope ?? string.Empty));

            // The tenant id fills {0} and "token" fills {1} of the pattern set in the constructor.
            var endpointURL = string.Format(mAzureEndPoint, mSmtpServer.OAuthTenantId, "token");
            Logger.Log(Level.Trace, "Requesting Access token for mail server id {0} address {1} from address {2} using scope {3} and endpoint {4}", mSmtpServer.ID, mSmtpServer.OAuthServer, mSmtpServer.FromEmailAddress, scope, endpointURL);

            // The response body must be a JSON object; a successful response is parsed only here.
            Dictionary<string, object> result = DeserializeJson(HttpPost(endpointURL, requestBody));

            // If the response has no access_token, the token is null and the EWS login that
            // follows it fails.
            mAccessToken = GetStringValue(result, "access_token");
        }

        /// <summary>
        /// Posts a form-encoded body and returns the response text; HTTP errors that come with a
        /// JSON body become OAuthAzureException, and other failures are rethrown as they were
        /// raised.
        /// </summary>
        private static string HttpPost(string uri, string requestBody)
        {
            // Content-Length must be the UTF-8 byte count, not the character count, so the body is
            // encoded first.
            byte[] requestBodyBytes = Encoding.UTF8.GetBytes(requestBody);

            var webReq = WebRequest.Create(uri) as HttpWebRequest;
            webReq.Method = "POST";
            webReq.ContentType = "application/x-www-form-urlencoded";
            webReq.ContentLength = requestBodyBytes.Length;
            using (Stream requestStream = webReq.GetRequestStream())
            {
                requestStream.Write(requestBodyBytes, 0, requestBodyBytes.Length);
                requestStream.Close();
            }

            WebResponse webResponse;
            try
            {
                webResponse = webReq.GetResponse() as HttpWebResponse;
            }
            catch (WebException ex)
            {
                // Only HTTP status errors carry a response worth reading; timeouts, name lookup
                // and connection failures are rethrown as they are.
                if (ex.Status != WebExceptionStatus.ProtocolError) throw;

                webResponse = ex.Response;
                // An ordinal prefix match also accepts content types with parameters, such as
                // "application/json; charset=utf-8"; any other error body is rethrown as the
                // original WebException.
                if (!webResponse.ContentType.StartsWith("application/json", StringComparison.Ordinal)) throw;
                var errorResult = DeserializeJson(ReadResponseToEnd(webResponse));

                var errorCode = GetStringValue(errorResult, "error");
                // Without an error_description the message is built from the code: an error of
                // invalid_client gives "Error 'invalid_client'.".
                var errorDescription = GetStringValue(errorResult, "error_description") ?? "Error '" + errorCode + "'.";
                throw new OAuthAzureException(errorDescription, errorCode);
            }
            // The response is read and closed here, so it cannot be read again.
            var result = ReadResponseToEnd(webResponse);
            return result;

        }

        /// <summary>
        /// Reads the whole body as text and always closes the response, even when reading throws.
        /// </summary>
        private static string ReadResponseToEnd(WebResponse response)
        {
            try
            {
                using (var streamReader = new StreamReader(response.GetResponseStream()))
                {
                    return streamReader.ReadToEnd();
                }
            }
            finally
            {
                response.Close();
            }
        }
        /// <summary>
        /// Returns null when the key is missing or holds JSON null; other values go through
        /// Convert.ToString, so a number such as 3599 becomes "3599".
        /// </summary>
        private static String GetStringValue(Dictionary<string, Object> dictionary, string key)
        {
            Object value;
            dictionary.TryGetValue(key, out value);
            if (value == null) return null;
            return Convert.ToString(value);
        }


        /// <summary>
        /// The top level must be a JSON object; nested objects and arrays stay as Newtonsoft token
        /// objects inside the dictionary.
        /// </summary>
        private static Dictionary<string, Object> DeserializeJson(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string,Object>>(json);
        }

        /// <summary>
        /// Carries the OAuth error code next to the message; HttpPost fills both from the token
        /// endpoint's JSON error body.
        /// </summary>
        internal class OAuthAzureException : Exception
        {
            public string ErrorCode { get; private set; }

            /// <summary>
            /// Chains to the inner-exception constructor with null, so the error code becomes
            /// "unspecified".
            /// </summary>
            public OAuthAzureException(string message) : this(message, (Exception)null) { }

            public OAuthAzureException(string message, string errorCode) : base(message)
            {
                ErrorCode = errorCode;
            }

            public OAuthAzureException(string message, Exception innerException) : base(message, innerException)
            {
                ErrorCode = "unspecified";
            }
        }
    }
}

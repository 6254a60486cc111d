/*
 * Runs a one-shot Gmail connection test over OAuth 2.0. It gets an access token for the user from
 * a service-account key through GmailHelper and encodes that token as a SASL initial response. It
 * then either logs into IMAP, or logs into SMTP and sends the supplied message. The isIncoming
 * flag picks the branch, so each call tests only one protocol. Both branches use implicit TLS,
 * timeouts given in seconds, and optional Rebex debug logging. Any exception is printed to the
 * console and rethrown.
 */
using jaltaRen.Framework.Common.Logging;
using Rebex.Mail;
using Rebex.Net;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Storage.Common.Helpers;
using Rebex;
using System;
using System.Linq;

namespace GmailOAuth
{
    public static class GmailCommand
    {
        public static void HandleTestGmailOAuthCommand(bool isTestEmail, bool isIncoming, string oAuthServiceAccountKey, string oAuthUsername, bool enableRebexTestOutcomingConnectionLogs, int incommingConnectionTimeout, int outgoingConnectionTimeout, string fromName, MailMessage mailMessage)
        {
            try
            {
                // The token is requested before the initial response is built because the response
                // embeds it; an empty token returned after a logged failure is still passed on to
                // the login.
                var accessToken = GmailHelper.RequestAccessToken(oAuthServiceAccountKey, oAuthUsername);
                var initialResponse = GmailHelper.PrepareInitialResponse(oAuthUsername, accessToken);
                if (isIncoming)
                {
                    var imap = new Imap();
                    if (enableRebexTestOutcomingConnectionLogs)
                    {
                        imap.LogWriter = new RebexCustomLogger($"Gmail Incoming OAuth Connection Test - {Helper.CleanFileName(fromName)}", LogLevel.Debug);
                    }
                    // Timeout is in milliseconds while the parameter is in seconds, so 30 becomes
                    // 30000.
                    imap.Timeout = incommingConnectionTimeout * 1000;
                    Logger.Log(Level.Info, "Attempting Incoming Gmail connection to OAuth Server: {0}; Security: {1}", "imap.gmail.com", SslMode.Implicit);
                    try
                    {
                        imap.Connect("imap.gmail.com", SslMode.Implicit);
                        imap.Login(initialResponse, ImapAuthentication.OAuth20);
                        Logger.Log(Level.Info, "Successfully Logged into Gmail OAuth using username: {0}", oAuthUsername);
                        imap.Disconnect();
                    }
                    finally
                    {
                        // Dispose runs even when Connect or Login throws, so the connection is
                        // released before the exception reaches the outer catch.
                        imap.Dispose();
                    }
                }
                else
                {
                    var smtp = new Smtp();
                    if (enableRebexTestOutcomingConnectionLogs)
                    {
                        smtp.LogWriter = new RebexCustomLogger($"Gmail Outgoing OAuth Connection Test - {Helper.CleanFileName(fromName)}", LogLevel.Debug);
                    }
                    if (Logger.ShouldLog(Level.Debug)) { Logger.Log(Level.Debug, "Setting RebexAlternateSendOptions by turning off Pipelining and Chunking during send."); }
                    // Clears only the Pipelining and Chunking bits, leaving every other enabled
                    // extension as it was.
                    smtp.EnabledExtensions &= ~(SmtpExtensions.Pipelining | SmtpExtensions.Chunking);
                    smtp.Timeout = outgoingConnectionTimeout * 1000;
                    Logger.Log(Level.Info, "Attempting Outgoing Gmail connection to OAuth Server: {0}; Security: {1}", "smtp.gmail.com", SslMode.Implicit);
                    try
                    {
                        smtp.Connect("smtp.gmail.com", SslMode.Implicit);
                        smtp.Login(initialResponse, SmtpAuthentication.OAuth20);
                        smtp.Send(mailMessage);
                        smtp.Disconnect();
                    }
                    finally
                    {
                        // Runs even if Send fails midway, releasing the connection before the
                        // rethrow.
                        smtp.Dispose();
                    }
                    // The first To recipient is logged, or none when the message has only Cc
                    // or Bcc recipients.
                    Logger.Log(Level.Info, "The mail has been sent to {0}.", mailMessage.To.FirstOrDefault());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A bare throw keeps the original stack trace for the caller after the console
                // dump.
                throw;
            }
        }
    }
}

/*
 * Tests an IMAP mail server by connecting, logging in, creating the processed folder if it does
 * not exist, and disconnecting. DataPortal_Execute first tries implicit SSL; if that throws
 * anything, it logs the failure and retries once with explicit SSL. Execute reports failure by
 * storing the exception message in mImapErrorMessage and throwing a new ImapException from its
 * finally block, so that field is state shared between the two attempts. When TLS is disabled, the
 * SSL mode is ignored, so the retry repeats the same plain connection.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using Rebex.Mail;
using Rebex.Net;

using Csla;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
  [Serializable]
  public class IncomingMailServerTestConnectionCommand : CommandBase
  {
    public IncomingMailServerTestConnectionCommand(string host, string username, string password, string processedFolder, int port, int timeout, bool tlsEnabled)
    {
      this.mHost = host;
      this.mUsername = username;
      this.mPassword = password;
      this.mProcessedFolder = processedFolder;
      this.mPort = port;
      this.mTimeout = timeout;
      this.mTlsEnabled = tlsEnabled;
    }


    /// <summary>
    /// Holds the message of the last failed attempt; empty means the attempt succeeded.
    /// </summary>
    private string mImapErrorMessage = string.Empty;

    private string mHost;

    private string mUsername;

    private string mPassword;

    private string mProcessedFolder;

    private int mPort;

    private int mTimeout;

    private bool mTlsEnabled;

    private void Execute(SslMode security)
    {
      Imap imapClient = null;
      try
      {
        imapClient = new Imap();
        // The timeout is given in seconds; for example, 30 becomes 30000 milliseconds.
        imapClient.Timeout = (this.mTimeout * 1000);

        if (mTlsEnabled)
        {
          SslSettings sslSettings = imapClient.Settings;
          sslSettings.SslServerCertificateVerifier = new PfVerifier();
          imapClient.Connect(this.mHost, this.mPort, security);
        }
        else
        {
          imapClient.Connect(this.mHost, this.mPort);
        }
        
        imapClient.Login(this.mUsername, this.mPassword);

        // A successful test can change the server, because a missing processed folder is created
        // here.
        if (!imapClient.FolderExists(this.mProcessedFolder))
          imapClient.CreateFolder(this.mProcessedFolder);
                    
        imapClient.Disconnect();
      }
      catch(Exception ex)
      {
        this.mImapErrorMessage = ex.Message;
      }
      finally
      {
        if (imapClient != null)
          imapClient.Dispose();

        // The exception is thrown only after the client is disposed, and it carries only the
        // original message.
        if (this.mImapErrorMessage != string.Empty)
          throw new ImapException(this.mImapErrorMessage);
      }
    }

    protected override void DataPortal_Execute()
    {
      try
      {
        Execute(SslMode.Implicit);
      }
      catch (Exception ex)
      {
        Logger.Log( Level.Error, "Exception caught while attempting to connect incoming mail server using ssl mode as implicit. Now trying with ssl mode as explicit: {0}", ex);
        // This must be cleared first, because Execute's finally block throws whenever the field is
        // not empty, even after a successful second attempt.
        this.mImapErrorMessage = string.Empty;
        Execute(SslMode.Explicit);
      }
    }
  }
}

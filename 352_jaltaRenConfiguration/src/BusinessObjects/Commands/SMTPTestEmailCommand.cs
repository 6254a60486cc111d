/*
 * Sends a test email to check SMTP settings. It sets the timeout, connects with explicit SSL or a
 * plain connection, logs in only when authentication is required, builds the message from the from
 * address, the to address and the resource texts, and sends it. The Smtp object is disposed by the
 * using block. Any connection, login or send failure is thrown to the caller, since nothing here
 * catches exceptions.
 */
using System;
using Rebex.Mail;
using Rebex.Net;
using Rebex.Mime.Headers;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
  [Serializable]
  public class SMTPTestEmailCommand : CommandBase
  {
    public SMTPTestEmailCommand(string serverName, int portNumber, bool enableSSL, string fromName, string fromEmailAddress, string toEmailAddress,
                                              bool isSMTPAuthenticationRequired, string username, string password, string domain, int timeoutSeconds)
    {
      this.mServerName = serverName;
      this.mPortNumber = portNumber;
      this.mEnableSSL = enableSSL;
      this.mFromName = fromName;
      this.mFromEmailAddress = fromEmailAddress;
      this.mToEmailAddress = toEmailAddress;
      this.mIsSMTPAuthenticationRequired = isSMTPAuthenticationRequired;
      this.mUserName = username;
      this.mPassword = password;
      this.mDomain = domain;
      this.mTimeout = timeoutSeconds;
    }


    private readonly string mDomain;

    private readonly bool mEnableSSL;

    private readonly string mFromEmailAddress;

    private readonly string mFromName;

    private readonly bool mIsSMTPAuthenticationRequired;

    private readonly string mPassword;

    private readonly int mPortNumber;

    private readonly string mServerName;

    /// <summary>
    /// The constructor always assigns this field, so the 7000 initializer never takes effect; the
    /// value is in seconds and is multiplied by 1000 when it is applied.
    /// </summary>
    private readonly int mTimeout = 7000;

    private readonly string mToEmailAddress;

    private readonly string mUserName;


    protected override void DataPortal_Execute()
    {
      // create a new SMTP object
      using (var smtp = new Smtp())
      {
      
        // Clears only the DSN and pipelining bits, because the AND with the complement leaves all
        // other enabled extensions as they are.
        smtp.EnabledExtensions &= ~ (SmtpExtensions.Dsn | SmtpExtensions.Pipelining);
      
        //set the timeout
        smtp.Timeout = mTimeout * 1000;

        // With SSL enabled, only explicit mode is used, with no fallback to implicit mode.
        if (this.mEnableSSL)
          smtp.Connect(this.mServerName, this.mPortNumber, SslMode.Explicit);
        else
          smtp.Connect(this.mServerName, this.mPortNumber);

        // Some SMTP servers require you to log in before you can send mail. 
        // If this server is one of them...
        if (this.mIsSMTPAuthenticationRequired)
          smtp.Login(this.mUserName, this.mPassword, SmtpAuthentication.Auto);//to send e-mail, use Login() or SmartLogin()

        // create a message or several
        var mail = new MailMessage
        {
          From = new MailAddressCollection
                     {
                       new MailAddress(this.mFromEmailAddress, this.mFromName)
                     },
          BodyHtml = Resources.SMTPTestEmailBody,
          Subject = Resources.SMTPTestEmailSubject,
          To = this.mToEmailAddress
        };


        // Sending happens while the connection is still open, before disposal at the end of the
        // using block.
        smtp.Send(mail); //send the message
      }
    }
       
        
  }
}

/*
 * Sends an email through a configured SMTP server when the workflow reaches this activity, filling
 * the recipients, subject, body and attachment paths with values from the current call record.
 * Execute runs the base activity first and loads the SMTP server named by SMTPServerRefId. It then
 * builds an SmtpClient and a MailMessage, calls SetAttachments, and starts an asynchronous send
 * whose SendCompleted handler disposes both objects. Every failure is only logged, and the status
 * from base.Execute is returned in all cases, so the workflow goes on whether or not mail was
 * sent. The toolbox item creates new instances preset with the enterprise's associated SMTP
 * server.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Framework.Common;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Common;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Net;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityToolboxName("ActivityEmail")]
    [Designer(typeof(ActivityEmailDesigner))]
    [ToolboxBitmap(typeof(ActivityEmail), "Resources.mail32x32.png")]
    [ToolboxItem(typeof(ActivityEmailToolboxItem))]
    [ActivityValidator(typeof(ActivityEmailValidator))]
    [WorkflowSupported(WorkflowType.Ivr, WorkflowType.EMail, WorkflowType.ChatInbound, WorkflowType.Fax)]
    public class ActivityEmail : ActivityTelephony, global::Elderix.Routing.Workflow.Activities.IPropertyField
    {
        private string mSubject = string.Empty;
        private string mToField = string.Empty;
        private string mBody = string.Empty;
        private string mEmailTemplate = string.Empty;
        private string mCc = string.Empty;
        private string mBcc = string.Empty;
        /// <summary>
        /// Guid.Empty means no server is chosen, and Execute then builds and sends nothing.
        /// </summary>
        private Guid mSMTPServerRefId;
        /// <summary>
        /// Starts as an empty array, so SetAttachments loops zero times when no attachments were
        /// set.
        /// </summary>
        private string[] mAttachments = new string[] { };
        private eEmailFormatType mMailFormat;

        [Browsable(false)]
        public eEmailFormatType MailFormat
        {
            get { return mMailFormat; }
            set { Set(ref mMailFormat, value, "MailFormat"); }
        }

        #region "Properties"

        [GlobalizedProperty("SMTPServerRefId", Description = "Desc_SMTPServerRefId", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]
        [Browsable(true)]
        [Category("Options")]
        public Guid SMTPServerRefId
        {
            get { return mSMTPServerRefId; }
            set { Set(ref mSMTPServerRefId, value, "SMTPServerRefId"); }
        }

        [Browsable(false)]
        public string ToField
        {
            get { return mToField; }
            set { Set(ref mToField, value, "ToField"); }
        }      

        [Browsable(false)]
        public string Subject
        {
            get { return mSubject; }
            set { Set(ref mSubject, value, "Subject"); }
        }

        [Browsable(false)]
        public string Body
        {
            get { return mBody; }
            set { Set(ref mBody, value, "Body"); }
        }

        [Browsable(false)]
        public string[] Attachments
        {
            get { return mAttachments; }
            set { Set(ref mAttachments, value, "Attachments"); }
        }       

        [Category("Options")]
        [Browsable(true)]
        [GlobalizedProperty("EmailTemplate", Description = "Desc_EmailTemplate", Table = "jaltaRen.Ivr.Workflow.Activities.Properties.Resource")]  
        public string EmailTemplate
        {
            get { return mEmailTemplate; }
            set { Set(ref mEmailTemplate, value, "EmailTemplate"); }
        }

        /// <summary>
        /// Unlike the other properties, this is a plain auto-property that does not go through Set.
        /// Execute casts it by numeric value to MailPriority, so each member maps to the
        /// MailPriority member with the same number.
        /// </summary>
        [Browsable(false)]
        public eEmailPriorityType Priority { get; set; }

        [Browsable(false)]
        public string BccField
        {
            get { return mBcc; }
            set { Set(ref mBcc, value, "BccField"); }
        }

        [Browsable(false)]
        public string CcField
        {
            get { return mCc; }
            set { Set(ref mCc, value, "CcField"); }
        }

        #endregion

        public ActivityEmail()
            : base()
        {
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {   
            // The base activity runs before any mail work, and its status is what this method
            // returns, whatever happens to the email.
            ActivityExecutionStatus result = base.Execute(executionContext);            

            Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Executing...", this));

            try
            {
                //if we have a email location specified then ..
                if (mSMTPServerRefId != Guid.Empty)
                {
                    // When the lookup yields null, no mail is sent and only the "Executing" line
                    // is logged.
                    SMTPServer aSMTPServer = SMTPServer.GetByID(mSMTPServerRefId);

                    if (aSMTPServer != null)
                    {                        
                        Logger.Log(Level.Info, Port.LoggingToken, "{0} SMTP server name is [{1}] port [{2}] isSMTPAuthenticationRequired [{3}]", this, aSMTPServer.Name, aSMTPServer.Port, aSMTPServer.IsSMTPAutheticationRequired);

                        //first get the smtp client and configure it
                        SmtpClient smtpClient = new SmtpClient();
                        smtpClient.Host = aSMTPServer.Name;
                        smtpClient.Port = aSMTPServer.Port;
                        smtpClient.EnableSsl = aSMTPServer.EnableSSL;     

                        // Without authentication the client sends the running process's default
                        // network credentials.
                        NetworkCredential credentials = null;

                        //authenticate username password if required
                        if (aSMTPServer.IsSMTPAutheticationRequired)
                        {
                            credentials = new NetworkCredential(aSMTPServer.Username, aSMTPServer.Password, aSMTPServer.Domain);
                        }
                        else
                        { 
                            credentials = CredentialCache.DefaultNetworkCredentials;
                        }

                        smtpClient.Credentials = credentials;

                        // This one call record supplies the variable values for To, Cc, Bcc,
                        // subject, body and attachment paths.
                        CallRecord aCallRecord = TelephonyActivityHelper.GetCallRecord(executionContext);

                        MailMessage mailMessage = new MailMessage();                        
                        mailMessage.IsBodyHtml = this.MailFormat == eEmailFormatType.Html;
                        mailMessage.Priority = (MailPriority)this.Priority;
                        mailMessage.From = new MailAddress(aSMTPServer.FromEmailAddress, aSMTPServer.FromName);
                        // To is always added, even when it expands to nothing. An empty string
                        // makes MailAddressCollection.Add throw, and the outer catch logs it, so
                        // no mail goes out.
                        mailMessage.To.Add(TelephonyActivityHelper.ReplaceCallVariablesWithValues(ToField, aCallRecord));

                        //if we are specifying BCC then we need to do a variable substitution
                        if (!string.IsNullOrEmpty(this.BccField.Trim()))
                        {
                            // The blank check is made on the raw field before substitution, so a
                            // whitespace-only Bcc is skipped. A field whose variables expand to
                            // nothing still reaches Add.
                            mailMessage.Bcc.Add(TelephonyActivityHelper.ReplaceCallVariablesWithValues(this.BccField, aCallRecord));                            
                        }

                        //if we are specifying CC then we need to do a variable substitution
                        if (!string.IsNullOrEmpty(this.CcField.Trim()))
                        {
                            mailMessage.CC.Add(TelephonyActivityHelper.ReplaceCallVariablesWithValues(this.CcField, aCallRecord));
                        }

                        mailMessage.Subject = TelephonyActivityHelper.ReplaceCallVariablesWithValues(Subject, aCallRecord);
                        mailMessage.Body = TelephonyActivityHelper.ReplaceCallVariablesWithValues(Body, aCallRecord);  

                        SetAttachments(mailMessage, aCallRecord);                                              

                        // The log shows the To address only when there is exactly one recipient;
                        // with two or more it logs an empty string.
                        Logger.Log(Level.Info, Port.LoggingToken, "{0} Email Header is To [{1}] From [{2}] Subject [{3}]", this, mailMessage.To.Count == 1 ? mailMessage.To[0].Address : string.Empty, aSMTPServer.FromName, mailMessage.Subject);

                        try
                        {                                                        
                            // The message and client cannot be disposed at the end of this method
                            // because SendAsync returns before the mail is sent. They are released
                            // here once the send finishes, and MailMessage.Dispose also releases
                            // the attachments.
                            smtpClient.SendCompleted += delegate
                            {
                                mailMessage.Dispose();
                                IDisposable disposableClient = smtpClient as IDisposable;
                                if (disposableClient != null)
                                {
                                    disposableClient.Dispose();
                                }
                            };
                            // Returns as soon as the send has been started, so the "Complete."
                            // line that follows does not mean the mail was delivered.
                            smtpClient.SendAsync(mailMessage, null);
                            Logger.Log(Level.Info, ActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Complete.", this));
                        }
                        catch (Exception ex)
                        {
                            // Catches only exceptions thrown synchronously while starting the
                            // send. Failures in the lookup, the address parsing or the attachments
                            // land in the outer catch.
                            VwmLogWrapper.Log(Level.Error, Port.LoggingToken, string.Format("Error trying to send email: {0}", ex), TelephonyActivityHelper.GetCallRecord(executionContext));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return result;
        }

        /// <summary>
        /// Handles each configured path in turn. Variables are substituted only when the variable
        /// regex matches; otherwise the path is used exactly as written. Only files that exist on
        /// disk are attached, and a missing file is logged as an error and skipped, so the email is
        /// still sent with the remaining attachments.
        /// </summary>
        private void SetAttachments(MailMessage mailMessage, CallRecord callrecord)
        {
            Regex variableRegex = TelephonyActivityHelper.GetVariableRegex();
            string filePath = string.Empty;

            foreach (string fileName in Attachments)
            {
                // filePath is reset to the raw name on every pass, so a substitution made for one
                // entry never carries into the next.
                filePath = fileName;

                Logger.Log(Level.Info, Port.LoggingToken, "{0} filePath is {1}", this, fileName);
                
                if (variableRegex.IsMatch(fileName))
                {
                    filePath = TelephonyActivityHelper.ReplaceCallVariablesWithValues(fileName, callrecord);
                    Logger.Log(Level.Info, Port.LoggingToken, "{0} filePath variable value is {1}", this, filePath);
                }                    
                
                if (File.Exists(filePath))
                {
                    mailMessage.Attachments.Add(new Attachment(filePath));
                }
                else
                {
                    Logger.Log(Level.Error, Port.LoggingToken, "{0} filePath {1} does not exist ", this, filePath);
                }
            }
        }  
      
        /// <summary>
        /// Gives display text for a property: the raw template string for EmailTemplate, and the
        /// server's name from the SMTP server lookup list for SMTPServerRefId. An unset server or
        /// any other property name yields an empty string.
        /// </summary>
        public string ConvertToPropertyText(string aPropertyName)
        {
            string result = string.Empty;

            switch (aPropertyName)
            {
                case "EmailTemplate":
                    result = mEmailTemplate;
                    break;
                case "SMTPServerRefId":
                    if (SMTPServerRefId != Guid.Empty)
                    {
                        result = LookupManagerEx.GetLookupValueList<SMTPServerCollection>().FindNameByID(SMTPServerRefId);
                    }
                    break;
            }

            return result;
        }
    }

    [Serializable]
    public class ActivityEmailToolboxItem : ActivityToolboxItem
    {
        public ActivityEmailToolboxItem(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Used when the toolbox item is deserialized; Deserialize restores its state from the
        /// serialized data.
        /// </summary>
        private ActivityEmailToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override System.ComponentModel.IComponent[] CreateComponentsCore(IDesignerHost designerHost)
        {
            // New activities default to the enterprise's associated SMTP server, so a freshly
            // dropped activity can send without further setup.
            Guid smtpServer = jaltaRen.Configuration.BusinessObjects.Enterprise.Get().SMTPServerAssociated;
            SMTPServer emailSMTP = SMTPServer.GetByID(smtpServer);

            ActivityEmail result = new ActivityEmail() { FriendlyName = Resource.ActivityEmail, Description = Resource.Desc_ActivityEmail, SMTPServerRefId = smtpServer };

            return new System.ComponentModel.IComponent[] { result };
        }
    }
}

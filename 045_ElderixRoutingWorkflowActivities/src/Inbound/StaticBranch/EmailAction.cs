/*
 * Sends one email from a routing workflow step without blocking the workflow thread. BeginExecute
 * copies every argument value and the needed workflow extensions into an EmailActionParams object,
 * then starts PerformAction on a delegate with BeginInvoke. EndExecute finishes that call, logs
 * any exception it rethrows, and then schedules the next action whether or not sending worked.
 * PerformAction fills call-variable placeholders into the addresses and text and applies bounce
 * protection, first to the message as a whole and then to each recipient, checked against the
 * addresses of every configured SMTP server. It builds a Rebex MailMessage from a template file or
 * from inline text, adds attachments and passes the message to the email extension.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Storage.Common.Helpers;
using Rebex.Mail;
using Rebex.Mime.Headers;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.IO;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Routing.Workflow.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class EmailAction : RoutingActivity
    {
        /// <summary>
        /// Kept in a field so that EndExecute calls EndInvoke on the same delegate instance whose
        /// BeginInvoke started the call, as the delegate async pattern requires.
        /// </summary>
        private readonly Action<IMediaRecord, EmailActionParams> mPerformActionDelegate;
        public EmailAction()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
        }

        public InArgument<EmailFormatType> MailFormat { get; set; }

        public InArgument<Guid> SMTPServerRefId { get; set; }

        public InArgument<string> FromField { get; set; }

        public InArgument<string> ToField { get; set; }

        public InArgument<string> Subject { get; set; }

        public InArgument<string> BodyText { get; set; }

        public InArgument<string> EmailTemplate { get; set; }

        public InArgument<EmailPriorityType> Priority { get; set; }

        public InArgument<string> BccField { get; set; }

        public InArgument<string> CcField { get; set; }

        public InArgument<List<string>> Attachments { get; set; }

        public InArgument<bool> UseTemplate { get; set; }
        
        public InArgument<string> TemplatePath { get; set; }

        /// <summary>
        /// Registers each in-argument with its property name, type and In direction. The
        /// Get(context) calls in BeginExecute can only read arguments that are bound here, so a new
        /// argument needs a line in both places.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            BindArgument(metadata, new RuntimeArgument("MailFormat", typeof(EmailFormatType), ArgumentDirection.In), MailFormat);

            BindArgument(metadata, new RuntimeArgument("SMTPServerRefId", typeof(Guid), ArgumentDirection.In), SMTPServerRefId);

            BindArgument(metadata, new RuntimeArgument("FromField", typeof(string), ArgumentDirection.In), FromField);

            BindArgument(metadata, new RuntimeArgument("ToField", typeof(string), ArgumentDirection.In), ToField);

            BindArgument(metadata, new RuntimeArgument("Subject", typeof(string), ArgumentDirection.In), Subject);

            BindArgument(metadata, new RuntimeArgument("BodyText", typeof(string), ArgumentDirection.In), BodyText);

            BindArgument(metadata, new RuntimeArgument("EmailTemplate", typeof(string), ArgumentDirection.In), EmailTemplate);

            BindArgument(metadata, new RuntimeArgument("Priority", typeof(EmailPriorityType), ArgumentDirection.In), Priority);

            BindArgument(metadata, new RuntimeArgument("BccField", typeof(string), ArgumentDirection.In), BccField);

            BindArgument(metadata, new RuntimeArgument("CcField", typeof(string), ArgumentDirection.In), CcField);

            BindArgument(metadata, new RuntimeArgument("Attachments", typeof(List<string>), ArgumentDirection.In), Attachments);

            BindArgument(metadata, new RuntimeArgument("UseTemplate", typeof(bool), ArgumentDirection.In), UseTemplate);

            BindArgument(metadata, new RuntimeArgument("TemplatePath", typeof(string), ArgumentDirection.In), TemplatePath);

        }

        /// <summary>
        /// Reads every value and extension here, while the context is valid. PerformAction runs on
        /// another thread and must not touch the context, so it only gets the plain values gathered
        /// in EmailActionParams.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            var emailActionParams = new EmailActionParams
            {
                MailFormat = MailFormat.Get(context),
                SmtpServerRefId = SMTPServerRefId.Get(context),
                FromField = FromField.Get(context),
                ToField = ToField.Get(context),
                Subject = Subject.Get(context),
                BodyText = BodyText.Get(context),
                EmailTemplate = EmailTemplate.Get(context),
                Priority = Priority.Get(context),
                BccField = BccField.Get(context),
                CcField = CcField.Get(context),
                Attachments = Attachments.Get(context),
                UseTemplate = UseTemplate.Get(context),
                TemplatePath = TemplatePath.Get(context),
                EmailClient = context.GetExtension<IEmailExtension>(),
                ConfigProvider = context.GetExtension<IConfigProvider>(),
                WorkflowInstanceInfo = context.GetExtension<IWorkflowInstanceInfo>(),
                TrackingParticipant = context.GetExtension<global::Elderix.Routing.Common.WorkflowExtensions.Tracking.ITrackingParticipant>(),
                BounceProtectionExtension = context.GetExtension<IBounceProtectionExtension>(),
                ActivityId = ID
            };

            // The media record is also read here, for the same reason. Passing callback and state
            // through lets the runtime call EndExecute when PerformAction returns.
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context), emailActionParams, callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception that escaped PerformAction. It is logged here
                // and not passed on.
                mPerformActionDelegate.EndInvoke(result);
            }
            catch (Exception ex)
            {
                // Trace exception
                TraceHelper.DbTraceError(this, context, MediaRecord.Get(context), ex);
                TraceHelper.ConversationLog(this, MediaRecord.Get(context), ex, true);
            }
            finally
            {
                // Runs in finally so the workflow moves on to its next step after a send, a
                // skipped send or a failure alike.
                ScheduleNextAction(context);
            }
        }

        /// <summary>
        /// Runs on a background thread. Steps in order: resolve addresses, run the whole-message
        /// bounce check, build the body, set the sender, filter recipients, set the subject and
        /// attachments, then send. Any return before Send leaves the workflow running but sends
        /// nothing.
        /// </summary>
        private void PerformAction(IMediaRecord mediaRecord, EmailActionParams emailActionParams)
        {
            try
            {
                // The server may not be found. The bounce check below still runs, and the later
                // null check then logs an error instead of sending.
                SMTPServer enterpriseSmtpServer = emailActionParams.ConfigProvider.GetSmtpServerByID(emailActionParams.SmtpServerRefId);
                string toAddress = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.ToField, mediaRecord).ActualValue.Replace(";", ",");
                string ccAddresses = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.CcField, mediaRecord).ActualValue.Replace(";", ",");
                string bccAddresses = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.BccField, mediaRecord).ActualValue.Replace(";", ",");
                string origFromAddress = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.FromField, mediaRecord).ActualValue;
                string fromAddress = origFromAddress;

                // A blank From falls back to the selected server's FromEmailAddress. With no
                // server found, it stays blank.
                if (string.IsNullOrEmpty(fromAddress) && enterpriseSmtpServer != null)
                {
                    fromAddress = enterpriseSmtpServer.FromEmailAddress;
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "{0} From email address is blank, using the smtp fromEmailAddress {1} instead",
                                                this, fromAddress);
                }

                // Gives the bare address for the bounce check, without any display name.
                var fromAddressParser = new EmailParser(fromAddress);

                // probably one smtp server but support multiple servers...
                var ownerAddresses = new List<string>();
                // Collects the From address and aliases of every configured SMTP server, not just
                // the selected one. Recipient filtering below compares against this list.
                IList<SMTPServer> mySmtpServers = emailActionParams.ConfigProvider.SmtpServers.ToSafeList();
                foreach (var loopVar in mySmtpServers)
                {
                    ownerAddresses.Add(new EmailParser(loopVar.FromEmailAddress).EmailAddress);
                    if (!string.IsNullOrEmpty(loopVar.EmailAliases))
                        ownerAddresses.AddRange(new EmailParser(loopVar.EmailAliases).EmailAddresses);
                }
                // The whole-message check applies only to email-type workflows with the setting
                // enabled. The extension decides using the activity id, the To string and the From
                // address. Skipping only logs a warning.
                if (WorkflowTypeHelper.IsEmailType(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")) && Settings.Default.ActivityBounceProtectedEnabled &&
                    !emailActionParams.BounceProtectionExtension.ShouldSendEmail(emailActionParams.ActivityId, toAddress, fromAddressParser.EmailAddress))
                {
                    TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "Bounce protection is preventing an email from executing [From: {0}] [To: {1}]", fromAddress, toAddress);
                    return;
                }

                    if (enterpriseSmtpServer != null)
                {
                    // Sets the conversation id on the shared email extension from
                    // <<GlobalCallId>>, or to an empty string when that variable is null.
                    emailActionParams.EmailClient.ConversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>") ?? string.Empty;
                    var mailMessage = new MailMessage();

                    //if using templates then get the file
                    if (emailActionParams.UseTemplate)
                    {
                        // Loads the template from disk. The plain-text body gets its placeholders
                        // replaced and its HTML stripped, and the HTML body uses the HTML-aware
                        // replacement.
                        mailMessage.Load(emailActionParams.TemplatePath);
                        mailMessage.BodyText = ActivityHelper.ReplaceCallVariablesWithValues(mailMessage.BodyText, mediaRecord).MaskValue.StripHtml();

                        // find variables that match inbound call variables wrapped with %%%%
                        mailMessage.BodyHtml = ActivityHelper.ReplaceHTMLCallVariablesWithValues(mailMessage.BodyHtml, mediaRecord).MaskValue;

                        // Clears the template's own sender, recipients and subject so that only
                        // the values from this activity end up on the message.
                        mailMessage.From.Clear();
#pragma warning disable 618
                        mailMessage.To.Clear();
#pragma warning restore 618
                        mailMessage.CC.Clear();
                        mailMessage.Bcc.Clear();
                        mailMessage.Subject = String.Empty;
                    }
                    else // if not use inline text
                    {

                        // Inline mode builds both parts from the same BodyText: a plain part with
                        // HTML stripped, and an HTML part made by ToHtml and then HTML-decoded.
                        mailMessage.BodyText = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.BodyText, mediaRecord).MaskValue.StripHtml();

                        mailMessage.BodyHtml = HttpUtility.HtmlDecode(ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.BodyText, mediaRecord).MaskValue.ToHtml(true, true, true));
                    }

                    string fromName = enterpriseSmtpServer.FromName;

                    // Applies only when the setting equals "queue", ignoring case. The first email
                    // queue listing the From address, matched exactly and case-sensitively,
                    // supplies its name as the display name.
                    if (jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.SMTPServerNameToUse.ToLower() == "queue")
                    {
                        // check to see if emailQueue exists for given fromEmailAddress
                        // if so, then use the name of that queue as the From Name when sending the email.

                        QueueBase foundEmailQueue = emailActionParams.ConfigProvider.EmailQueues.Query(emailQueues =>
                            emailQueues.FirstOrDefault(q => (q as EmailQueue).AllEmailAddresses.Any(address => address == fromAddress)));
                        if (foundEmailQueue != null)
                        {
                            Logger.Log(this, Level.Info, "Overriding FromName [{0}] to [{1}] because queue found with email address [{2}]", fromName, foundEmailQueue.Name, fromAddress);
                            fromName = foundEmailQueue.Name;
                        }
                    }

                    // ReSharper disable AssignNullToNotNullAttribute
                    mailMessage.Priority = emailActionParams.Priority.ToRebexMailPriority();
                    // Uses the possibly fallen-back From address with the display name chosen
                    // above.
                    mailMessage.From = new MailAddress(fromAddress, fromName);

                    //email may be to more than one email address
                    string[] toAddresses = toAddress.Split(new[] { ',', ';' }).Select(a => a.Trim()).ToArray();
                    foreach (string curToAddress in toAddresses)
                    {
                        if (Settings.Default.BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses &&
                            ownerAddresses.Any(a => a.IndexOf(curToAddress, StringComparison.InvariantCultureIgnoreCase) >= 0))
                        {
                            TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "Bounce protection is removing the following address from the To field: {0}", curToAddress);
                        }
                        else
                        {
                            mailMessage.To.Add(curToAddress);
                        }
                    }

                    // Tests the raw field before substitution, then resolves, splits, trims and
                    // filters it the same way as To.
                    if (!string.IsNullOrEmpty(emailActionParams.BccField.Trim()))
                    {

                        string[] bccAddressess = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.BccField, mediaRecord).ActualValue.Replace(";", ",").Split(new[] { ',', ';' }).Select(a => a.Trim()).ToArray();
                        foreach (string curBccAddress in bccAddressess)
                        {
                            if (Settings.Default.BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses &&
                            ownerAddresses.Any(a => a.IndexOf(curBccAddress, StringComparison.InvariantCultureIgnoreCase) >= 0))
                            {
                                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "Bounce protection is removing the following address from the BCC field: {0}", curBccAddress);
                            }
                            else
                            {
                                mailMessage.Bcc.Add(curBccAddress);
                            }
                        }
                    }

                    // CC follows the same resolve, split and filter steps as Bcc.
                    if (!string.IsNullOrEmpty(emailActionParams.CcField.Trim()))
                    {

                        string[] ccAddresss = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.CcField, mediaRecord).ActualValue.Replace(";", ",").Split(new[] { ',', ';' }).Select(a => a.Trim()).ToArray();
                        foreach (string curCcAddress in ccAddresss)
                        {
                            if (Settings.Default.BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses &&
                            ownerAddresses.Any(a => a.IndexOf(curCcAddress, StringComparison.InvariantCultureIgnoreCase) >= 0))
                            {
                                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "Bounce protection is removing the following address from the CC field: {0}", curCcAddress);
                            }
                            else
                            {
                                mailMessage.CC.Add(curCcAddress);
                            }
                        }
                    }

                    // If filtering removed every To, CC and Bcc address, nothing is sent. The log
                    // shows the resolved address strings so the removed recipients can be seen.
                    if (Settings.Default.BounceProtectionEmailActivityAllowSendToOnlyExternalAddresses &&
                        (mailMessage.To.Count + mailMessage.CC.Count + mailMessage.Bcc.Count) == 0)
                    {
                        TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "Bounce protection is preventing an email from executing because all of the destination addresses were removed to prevent potential email loop [From: {0}] [To: {1}] [Cc: {2}] [Bcc: {3}]",
                            fromAddress, toAddress, ccAddresses, bccAddresses);
                        return;
                    }

                    // Set after the template's subject was cleared. Like the body it uses
                    // MaskValue, while the log message below shows the raw Subject argument.
                    mailMessage.Subject = ActivityHelper.ReplaceCallVariablesWithValues(emailActionParams.Subject, mediaRecord).MaskValue;
                    // Added last, so any failure in SetAttachments stays inside that method and
                    // the email still goes out.
                    SetAttachments(mailMessage, mediaRecord, emailActionParams.ConfigProvider, emailActionParams.Attachments);

                    string logMessage = string.Format("Sending email: To [{0}] From: [{1}] Subject: [{2}]", mailMessage.To, mailMessage.From, emailActionParams.Subject);
                    TraceHelper.DbTraceLog(this, emailActionParams.TrackingParticipant, mediaRecord, logMessage, "Activity");
                    TraceHelper.ConversationLog(this, Level.Info, mediaRecord, logMessage);

                    emailActionParams.EmailClient.Send(mailMessage, enterpriseSmtpServer, true);

                    // ReSharper restore AssignNullToNotNullAttribute
                }
                else
                {
                    // A missing server is recorded in both the tracking log and the conversation
                    // log.
                    TraceHelper.DbTraceLog(this, emailActionParams.TrackingParticipant, mediaRecord, "No SMTP server configured. Unable to send mail item", "Activity");
                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, "No SMTP server configured. Unable to send mail item");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so EndExecute normally ends without
                // entering its catch block.
                TraceHelper.ConversationLog(this,  mediaRecord,  ex, true);
                TraceHelper.DbTraceError(this,  emailActionParams.TrackingParticipant,  mediaRecord,  ex);
            }
        }

        /// <summary>
        /// Helper function to parse the attachment list and see if file names are associate with variables that need to be resolved 
        /// </summary>
        private void SetAttachments(MailMessage mailMessage, IMediaRecord mediaRecord, IConfigProvider configProvider, IEnumerable<string> attachments)
        {
            try
            {
                // Each entry has its placeholders resolved and is tried first as given, then as
                // the path from RecordActivity.GenerateFullPath. Missing files are skipped with a
                // warning. A null list or any exception stops the loop; attachments already added
                // stay on the message and the error is logged as a warning.
                foreach (string loopAttachments in attachments)
                {
                    string localAtt = ActivityHelper.ReplaceCallVariablesWithValues(loopAttachments, mediaRecord).ActualValue;

                    // Looked up once per attachment. A null enterprise counts as site-based
                    // security being off.
                    Enterprise enterprise = configProvider.EntityCache.GetEnterprise();
                    var siteBasedSecurityEnabled = enterprise != null && enterprise.UseSiteBasedSecurity;

                    string serverRelativeAttachmentPath = RecordActivity.GenerateFullPath(localAtt, mediaRecord, siteBasedSecurityEnabled).FullName;

                    // Check if full path to file exists.
                    if (File.Exists(localAtt))
                    {
                        TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "EmailAction: Adding attachment to email: [{0}]", localAtt);
                        mailMessage.Attachments.Add(new Attachment(localAtt));
                    }
                    else if (File.Exists(serverRelativeAttachmentPath))
                    {
                        TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "EmailAction: Adding recording attachment to email: [{0}]", serverRelativeAttachmentPath);
                        mailMessage.Attachments.Add(new Attachment(serverRelativeAttachmentPath));
                    }
                    else
                    {
                        TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "EmailAction: filePath {0} does not exist ", localAtt);
                    }
                }
            }
            catch (Exception e)
            {
                TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, "EmailAction: Unable to add attachments to email. The error was {0}", e);
                TraceHelper.ConversationLog(this, mediaRecord, e, false);
            }
        }

    }

    /// <summary>
    /// Carries the values read in BeginExecute over to the background PerformAction call, so that
    /// method never needs the workflow context.
    /// </summary>
    internal class EmailActionParams
    {
        public EmailFormatType MailFormat { get; set; }

        public Guid SmtpServerRefId { get; set; }

        public string FromField { get; set; }

        public string ToField { get; set; }

        public string Subject { get; set; }

        public string BodyText { get; set; }

        public string EmailTemplate { get; set; }

        public EmailPriorityType Priority { get; set; }

        public string BccField { get; set; }

        public string CcField { get; set; }

        /// <summary>
        /// Filled from the List argument. SetAttachments iterates it as is.
        /// </summary>
        public IEnumerable<string> Attachments { get; set; }

        public bool UseTemplate { get; set; }

        public string TemplatePath { get; set; }

        public IEmailExtension EmailClient { get; set; }

        public IConfigProvider ConfigProvider { get; set; }

        public IWorkflowInstanceInfo WorkflowInstanceInfo { get; set; }

        public global::Elderix.Routing.Common.WorkflowExtensions.Tracking.ITrackingParticipant TrackingParticipant { get; set; }

        public IBounceProtectionExtension BounceProtectionExtension { get; set; }

        /// <summary>
        /// Holds the activity's ID and acts as the key the bounce protection extension gets for the
        /// whole-message check.
        /// </summary>
        public Guid ActivityId { get; set; }
    }
}


namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch {
    /// <summary>
    /// Maps the workflow priority onto Rebex priorities. Values other than High, Normal and Low end
    /// up at the Normal return after the switch.
    /// </summary>
    internal static class EmailPriorityTypeExtension {
        public static MailPriority ToRebexMailPriority(this EmailPriorityType priority)
        {
            switch (priority)
            {
                case EmailPriorityType.High: return MailPriority.High;
                case EmailPriorityType.Normal: return MailPriority.Normal;
                case EmailPriorityType.Low: return MailPriority.Low;
            }
            return MailPriority.Normal;
        }
    }
}

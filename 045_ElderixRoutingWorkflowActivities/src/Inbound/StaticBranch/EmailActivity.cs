using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Activities;
using System.Activities.Hosting;
using System.Activities.Statements;
using System.Activities.XamlIntegration;
using System.Activities.Presentation;
using System.Activities.Presentation.View;
using System.Activities.Validation;

using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Exception = System.Exception;
using CommonMediaRecord = Elderix.Routing.Workflow.Common.Media.MediaRecord;

using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using Elderix.Routing.Workflow.Activities.Properties;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
	/// <summary>
	/// This class is the Email activity.
	/// </summary>
	public class EmailActivity : RoutingActivity
	{
		/// <summary>
		/// The child activity that sends the mail; every setting reaches it through the
		/// implementation variables below.
		/// </summary>
		private readonly EmailAction mEmailBody;

		private Variable<EmailFormatType> MailFormatVariable { get; set;  }

		private Variable<Guid> SMTPServerRefIdVariable { get; set; }

		private Variable<string> FromFieldVariable { get; set; }

		private Variable<string> ToFieldVariable { get; set; }

		private Variable<string> SubjectVariable { get; set; }

		private Variable<string> BodyTextVariable { get; set; }

		private Variable<string> EmailTemplateVariable { get; set; }

		private Variable<EmailPriorityType> PriorityVariable { get; set; }

		private Variable<string> BccFieldVariable { get; set; }

		private Variable<string> CcFieldVariable { get; set; }

		private Variable<List<string>> AttachmentsVariable { get; set; }

		private Variable<bool> UseTemplateVariable { get; set; }

		private Variable<string> TemplatePathVariable { get; set; }

		private Variable<IMediaRecord> MediaRecordVariable { get; set; }

		/// <summary>
		/// This method defines the constructor of the activity.
		/// </summary>
		public EmailActivity()
		{
			IsAsync = false;
			MailFormat = EmailFormatType.Text;
			// Send-once is on by default, so a resynced or re-queued item gets no second
			// auto-response unless this is turned off.
			OnlySendOneAutoResponse = true;

			MailFormatVariable = new Variable<EmailFormatType>();
			SMTPServerRefIdVariable = new Variable<Guid>();
			FromFieldVariable = new Variable<string>();
			ToFieldVariable = new Variable<string>();
			SubjectVariable = new Variable<string>();
			BodyTextVariable = new Variable<string>();
			EmailTemplateVariable = new Variable<string>();
			PriorityVariable = new Variable<EmailPriorityType>();
			BccFieldVariable = new Variable<string>();
			CcFieldVariable = new Variable<string>();
			AttachmentsVariable = new Variable<List<string>>();
			UseTemplateVariable = new Variable<bool>();
			TemplatePathVariable = new Variable<string>();
			MediaRecordVariable = new Variable<IMediaRecord>();

			// Each child argument is bound to a variable rather than to a value, because the
			// property values are copied in per run in Execute.
			mEmailBody = new EmailAction
			{
				MailFormat = new InArgument<EmailFormatType>(MailFormatVariable),
				SMTPServerRefId = new InArgument<Guid>(SMTPServerRefIdVariable),
				FromField = new InArgument<string>(FromFieldVariable),
				ToField = new InArgument<string>(ToFieldVariable),
				Subject = new InArgument<string>(SubjectVariable),
				BodyText = new InArgument<string>(BodyTextVariable),
				EmailTemplate = new InArgument<string>(EmailTemplateVariable),
				Priority = new InArgument<EmailPriorityType>(PriorityVariable),
				BccField = new InArgument<string>(BccFieldVariable),
				CcField = new InArgument<string>(CcFieldVariable),
				Attachments = new InArgument<List<string>>(AttachmentsVariable),
				UseTemplate = new InArgument<bool>(UseTemplateVariable),
				TemplatePath = new InArgument<string>(TemplatePathVariable),
				MediaRecord = new InArgument<IMediaRecord>(MediaRecordVariable)
			};
		}

		/// <summary>
		/// This property defines the mail format - always Text.
		/// </summary>
		[Browsable(false)]
		public EmailFormatType MailFormat { get; set; }

		/// <summary>
		/// This property defines the email SMTP server reference id.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("SMTPServerRefId", Description = "Desc_SMTPServerRefId", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
		[Category("Options")]
		public Guid SMTPServerRefId { get; set; }

		/// <summary>
		/// This property defines the source email account of the email from address that will be used
		/// to send this email activity over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string FromField { get; set; }

		/// <summary>
		/// This property defines the recipient email account of the email to address that will be sent this email activity
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string ToField { get; set; }

		/// <summary>
		/// This property defines the email subject that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string Subject { get; set; }

		/// <summary>
		/// This property defines the email body that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string BodyText { get; set; }

		/// <summary>
		/// This property defines the email template that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("EmailTemplate", Description = "Desc_EmailTemplate", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
		[Category("Options")]
		public string EmailTemplate { get; set; }

		/// <summary>
		/// This property defines if the email template uses call data variables.  If that is the case then the email 
		/// template will have to be transmitted for EVERY call instead of just once for all calls.
		/// </summary>
		[Browsable(false)]
		public bool EmailTemplateContainsCallVariables { get; set; }

		/// <summary>
		/// This property defines the email priority that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public EmailPriorityType Priority { get; set; }

		/// <summary>
		/// This property defines the email Bcc fiels that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string BccField { get; set; }

		/// <summary>
		/// This property defines the email Cc fiels that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string CcField { get; set; }

		/// <summary>
		/// This property defines the file attachments that will be sent with this email activity to the recipient email to address
		/// over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public List<string> Attachments { get; set; }

		/// <summary>
		/// This property defines if a file-based template should be used by the email activity.
		/// </summary>
		[Browsable(false)]
		public bool UseTemplate { get; set; }

		/// <summary>
		/// This property defines the fully-qualified path to the file template that should be used for this email activity
		/// to the recipient email to address over the SMTP server that has been assigned.
		/// </summary>
		[Browsable(false)]
		public string TemplatePath { get; set; }

		/// <summary>
		/// This property defines if only one auto response should be sent by the email activity.
		/// </summary>
    [Browsable(true)]
    [GlobalizedProperty("OnlySendOneAutoResponse", Description = "Desc_SendOnlyOneAutoReponse", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
    [Category("Options")]
    public bool OnlySendOneAutoResponse { get; set; }


		/// <summary>
		/// This method is called when the activity caches its metadata.
		/// </summary>
		/// <param name="metadata">The cache metadata to use.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", 
			MessageId = "0", Justification = "Validated in the base class." )]
		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			metadata.AddImplementationVariable(MailFormatVariable);
			metadata.AddImplementationVariable(SMTPServerRefIdVariable);
			metadata.AddImplementationVariable(FromFieldVariable);
			metadata.AddImplementationVariable(ToFieldVariable);
			metadata.AddImplementationVariable(SubjectVariable);
			metadata.AddImplementationVariable(BodyTextVariable);
			metadata.AddImplementationVariable(EmailTemplateVariable);
			metadata.AddImplementationVariable(PriorityVariable);
			metadata.AddImplementationVariable(BccFieldVariable);
			metadata.AddImplementationVariable(CcFieldVariable);
			metadata.AddImplementationVariable(AttachmentsVariable);
			metadata.AddImplementationVariable(UseTemplateVariable);
			metadata.AddImplementationVariable(TemplatePathVariable);
			metadata.AddImplementationVariable(MediaRecordVariable);

			// Without this registration the child could not be scheduled in Execute.
			metadata.AddImplementationChild(mEmailBody);

			Validate(metadata);
		}

		/// <summary>
		/// Picks the identifier used in log messages for the conversation.
		/// </summary>
		private static string GetConversationId(IMediaRecord mediaRecord)
		{
			var platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");
			var globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

			//	Make sure we include a valid conversation Id
			if (platformType == PlatformType.PHONE_SYSTEM_IXVIRA)
			{
				// On this platform type the reporting id takes the place of the global call id.
				globalCallId = mediaRecord.GetVariableData<string>("<<ReportingId>>");
			}

			return globalCallId;
		}

		/// <summary>
		/// This method executes the activity instance.
		/// </summary>
		/// <param name="context">The execution context.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			MessageId = "0", Justification = "Validated in the base class." )]
		protected override void Execute(NativeActivityContext context)
		{
			base.Execute(context);

			var media = MediaRecord.Get(context);
			var mediaImpl = media as CommonMediaRecord;
			// The message index controller is attached once, and only when the record is the
			// shared implementation type and none is set yet.
			if (mediaImpl != null && mediaImpl.GetMessageIndexController() == null)
			{
				var messageIndexController = context.GetExtension<IMessageIndexController>();
				if (messageIndexController != null)
				{
					mediaImpl.SetMessageIndexController(messageIndexController);
				}
			}

			var resyncQueue = media.GetVariableData<bool>("<<ResyncQueue>>");
			var deliverToQueueCause = media.GetVariableData<InQueueEventCause>("<<DeliverToQueueCause>>");

			var conversationId = GetConversationId(media);

			// With send-once on, the mail is skipped on a resync and on any queue cause except a
			// new item or an unknown cause. && binds tighter than ||, so the cause checks pair up
			// as written.
			if (OnlySendOneAutoResponse && (resyncQueue || deliverToQueueCause != InQueueEventCause.NewItem &&
					deliverToQueueCause != InQueueEventCause.Unknown))
			{
				Logger.Log(this, Level.Warn,
					  "Not executing email activity for conversation {0} due to workflow being run " +
						"with Send Once being checked and either this is a resync or the deleiver to queue cause" +
						" is not a new item or inqueue event cause. Here are the values: " +
						"<<ResyncQueue>> = {1} " +
						"<<DeliverToQueueCause>> = {2}",
					  conversationId,
					  resyncQueue,
					  Enum.GetName(typeof(InQueueEventCause), deliverToQueueCause));

				// A skipped send still schedules the next action, so the flow continues from
				// this activity.
				ScheduleNextAction(context);
				return;
			}


			// All values are copied into the variables just before scheduling, so the child always
			// sees this run's settings.
			context.SetValue(MediaRecordVariable, MediaRecord.Get(context));
			context.SetValue(MailFormatVariable, MailFormat);
			context.SetValue(SMTPServerRefIdVariable, SMTPServerRefId);
			context.SetValue(FromFieldVariable, FromField);
			context.SetValue(ToFieldVariable, ToField);
			context.SetValue(SubjectVariable, Subject);
			context.SetValue(BodyTextVariable, BodyText);
			context.SetValue(EmailTemplateVariable, EmailTemplate);
			context.SetValue(PriorityVariable, Priority);
			context.SetValue(BccFieldVariable, BccField);
			context.SetValue(CcFieldVariable, CcField);
			context.SetValue(AttachmentsVariable, Attachments);
			context.SetValue(UseTemplateVariable, UseTemplate);
			context.SetValue(TemplatePathVariable, TemplatePath);

			// The next action runs only after a successful send; a fault goes to BodyFaulted.
			context.ScheduleActivity(mEmailBody, BodyComplete, BodyFaulted);
		}

		/// <summary>
		/// This method evaluates the activity parameters for validation checking.
		/// </summary>
		/// <param name="aMetadata">
		/// The activity metadata that identifies activity parameters
		/// </param>
		protected virtual void Validate(NativeActivityMetadata aMetadata)
		{
			//	Check for SMTP server assignment
			if (SMTPServerRefId == Guid.Empty)
			{
				CacheError(aMetadata, Resources.ErrorSmtpServerIsNotAssigned);
			}

			//	Check for email subject
			if (string.IsNullOrEmpty(Subject)
				|| string.IsNullOrWhiteSpace(Subject))
			{
				CacheError(aMetadata, Resources.ErrorEmailSubjectIsBlank);
			}

			//	Check for "from" address
			if ((string.IsNullOrEmpty(FromField)) || (!ActivityHelper.CheckForValidEmailRecipient(FromField)))
			{
				CacheError(aMetadata, string.Format("{0}  {1}", Resources.ErrorEmailFromAddressInvalid, Resources.ErrorEmailRecipientsCommonDescription));
			}

			//  Check for "to" address, "cc" address or "bcc" address
			//	At least 1 address should be specified
			if (((ToField == null) || (ToField.Trim() == string.Empty)) &&
					((CcField == null) || (CcField.Trim() == string.Empty)) &&
					((BccField == null) || (BccField.Trim() == string.Empty)))
			{
				CacheError(aMetadata, Resources.ErrorEmailRecipientsAreBlank);
			}
			else
			{
				//	Verify that the additional email recipients are valid
				if ((ToField != null) && (!ToField.Trim().Equals(string.Empty)) &&
						(!ActivityHelper.CheckForValidEmailRecipients(ToField)))
				{
					CacheError(aMetadata, string.Format("{0}  {1}", Resources.ErrorEmailToRecipientsAreInvalid, Resources.ErrorEmailRecipientsCommonDescription));
				}

				if ((CcField != null) && (!CcField.Trim().Equals(string.Empty)) && (!ActivityHelper.CheckForValidEmailRecipients(CcField)))
				{
					CacheError(aMetadata, string.Format("{0}  {1}", Resources.ErrorEmailCcRecipientsAreInvalid, Resources.ErrorEmailRecipientsCommonDescription));
				}

				if ((BccField != null) && (!BccField.Trim().Equals(string.Empty)) &&
						(!ActivityHelper.CheckForValidEmailRecipients(BccField)))
				{
					CacheError(aMetadata, string.Format("{0}  {1}", Resources.ErrorEmailBccRecipientsAreInvalid, Resources.ErrorEmailRecipientsCommonDescription));
				}
			}

			//	Check for email body
			if (UseTemplate)
			{
				//	Check if template is specified
				if (string.IsNullOrEmpty(TemplatePath))
				{
					CacheError(aMetadata, Resources.WarningTemplatePathIsBlank);
				}
			}
			else
			{
				if ((string.IsNullOrEmpty(BodyText)) || (string.IsNullOrWhiteSpace(BodyText)))
				{
					CacheError(aMetadata, Resources.WarningEmailBodyIsBlank);
				}
			}
		}

		/// <summary>
		/// This method is executed when the email body action has completed.
		/// </summary>
		/// <param name="context">The execution context.</param>
		/// <param name="instance">The actiivty instance.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			MessageId = "0", Justification = "Validated in the base class." )]
		private void BodyComplete(NativeActivityContext context, ActivityInstance instance)
		{
			ScheduleNextAction(context);
		}

		/// <summary>
		/// This method is executed when the email body activity has faulted.
		/// </summary>
		/// <param name="context">The execution context.</param>
		/// <param name="exception">The fault exception.</param>
		/// <param name="instance">The acitvity instance.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
			MessageId = "0", Justification = "Validated in the base class." )]
		private void BodyFaulted(NativeActivityFaultContext context, Exception exception, ActivityInstance instance)
		{
			if (exception is TimeoutException)
			{
				TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context),
																		"Activity {0} has timed out.",
																		instance.Activity.DisplayName);
			}
			else
			{
				TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context),
					"Activity {0} has thrown an exception {1} : {2}",
					instance.Activity.DisplayName, exception.Message, exception.StackTrace);
			}

			// The fault is handled and children cancelled, so the workflow does not fault, but the
			// next action is never scheduled.
			context.HandleFault();
			context.CancelChildren();
		}
	}
}

/*
 * Sends one SMS per run from a configured sender to a configured list of numbers. Call variables
 * in the addresses and the message are replaced with their values before sending. At design time,
 * CacheMetadata reports a blank message, sender or recipient list, and an invalid recipient list.
 * At run time, BeginExecute gathers the media record and the SMS and service-bus extensions and
 * sends on a delegate thread. EndExecute logs any failure and always moves the workflow on.
 */
using System;
using System.Activities;
using System.ComponentModel;
using MassTransit;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SMSActivity : RoutingActivity
    {
        /// <summary>
        /// Matches PerformAction: media record, sender, recipient list, message text, SMS service
        /// and service bus.
        /// </summary>
        private readonly Action<IMediaRecord, String, String, String, ISmsServiceWrapper, IServiceBus> mPerformActionDelegate;

        public SMSActivity()
            : base()
        {
            IsAsync = true;
            mPerformActionDelegate = PerformAction;
        }

        [Browsable(false)]
        public String ProviderNumber { get; set; }

        [Browsable(false)]
        public String Message { get; set; }

        [Browsable(false)]
        public String SendNumbersList { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("SMSTemplate", Description = "Desc_EmailTemplate", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Options")]
        public String SMSTemplate { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // The properties and extensions are read on the workflow thread and passed in as
            // arguments, so the worker never touches the context.
            return mPerformActionDelegate.BeginInvoke(MediaRecord.Get(context),
                ProviderNumber, SendNumbersList, Message, context.GetExtension<ISmsServiceWrapper>(), context.GetExtension<IServiceBus>(), callback, state);
        }

        /// <summary>
        /// Every exception is caught and logged, and the finally block schedules the next action
        /// even after a failure.
        /// </summary>
        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                mPerformActionDelegate.EndInvoke(result);
            }
            catch (Exception exception)
            {
                Log(context, exception, true);
            }
            finally
            {
                ScheduleNextAction(context);
            }
        }

        /// <summary>
        /// Each problem is reported through CacheError. A blank recipient list returns early, so
        /// the recipient format check runs only on a list that has content.
        /// </summary>
        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // A message of only whitespace counts as missing.
            if (string.IsNullOrEmpty(Message) || string.IsNullOrWhiteSpace(Message))
            {
                CacheError(aMetadata, Resources.MessagetNotConfigured);
            }

            if (String.IsNullOrEmpty(ProviderNumber))
            {
                CacheError(aMetadata, Resources.ErrorSMSFromAddressAreBlank);
            }

            if (String.IsNullOrEmpty(SendNumbersList) || string.IsNullOrWhiteSpace(SendNumbersList))
            {
                CacheError(aMetadata, Resources.ErrorSMSToRecipientsBlank);
                return;
            }

            if (!ActivityHelper.CheckForValidSMSRecipients(SendNumbersList))
            {
                CacheError(aMetadata, Resources.ErrorSMSToRecipientsInValid);
            }
        }

        #region Private Methods

        private void PerformAction(IMediaRecord mediaRecord, String fromAddress, String toAddress, String message, ISmsServiceWrapper smsServiceWrapper, IServiceBus serviceBus)
        {
            // ActualValue holds the address with call variables replaced by their current values.
            var formattedDestAddress = ActivityHelper.ReplaceCallVariablesWithValues(toAddress, mediaRecord);
            var destinationAddress = formattedDestAddress.ActualValue;

            var formattedFromAddress = ActivityHelper.ReplaceCallVariablesWithValues(fromAddress, mediaRecord);
            var sourceAddress = formattedFromAddress.ActualValue;
            // Keeps only the text before the first space of the resolved sender. If the value has
            // no space, it is used whole.
            var spaceIndex = sourceAddress.IndexOf(' ');
            if (spaceIndex >= 0)
            {
                sourceAddress = sourceAddress.Substring(0, spaceIndex);
            }
            
            // The message is trimmed before the empty check and trimmed again after substitution.
            // Variables that expand to blanks at either end do not count toward the length limit.
            var outboundMessage = message.Trim();

            var maxSmsLength = Helper.GetMaxSmsCharacters();
            if (!string.IsNullOrEmpty(outboundMessage))
            {
                outboundMessage = mediaRecord.UpdateMessageWithVariableSubstitution(outboundMessage).Trim();
                // Example: with a limit of 10, a 14-character message keeps its first 10
                // characters, and a warning is logged.
                if (outboundMessage.Length > maxSmsLength)
                {
                    outboundMessage = outboundMessage.Remove(maxSmsLength);
                    Logger.Log(Level.Warning, "Truncating SMS message to the MaxSmsCharacters length of {0}", maxSmsLength.ToString());
                }
            }

            try
            {
                TraceHelper.ConversationLog(this, Level.Info, mediaRecord, "Sending Outbound Message. [{0}]", outboundMessage);
                // Send message to all recipients
                var smsMessage = new SmsMessage(destinationAddress, sourceAddress, outboundMessage)
                {
                    Id = Guid.NewGuid().ToString(),
                    Outgoing = true
                };
                smsServiceWrapper.SendSmsMessage(smsMessage);
            }
            catch (Exception ex)
            {
                // A send failure is logged here and not rethrown, so EndExecute sees a normal
                // completion.
                VwmLogWrapper.Log(this, ex, mediaRecord, true);
            }
        }

        #endregion
    }
}

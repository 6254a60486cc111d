/*
 * Polls Twilio for SMS sent to the configured number, publishes the new ones, and sends outgoing
 * messages, all through an injected ITwilioClientWrapper. LoadConfig must run first: it reads the
 * credentials and paging settings from the connection's property list and validates them. Connect
 * then initializes the client and sets IsConnected. Each Pulse reads inbound messages sent since
 * midnight DaysToSearch days ago, records LastSuccessfulPoll, and pushes to Subject only those
 * that pass the check against the last stored messages for the recipient number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using jaltaRen.Framework.Common.Logging;
using Sms.Common.Attributes;
using Sms.Common.Exceptions;
using Sms.Common.Models;
using Sms.Common.Polling;
using Sms.Providers.Twilio.Properties;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace Sms.Providers.Twilio
{
    [SmsConnection(TwilioProviderType, false)]
    public class TwilioConnection : PollingConnection
    {
        #region Constants

        public const string TwilioProviderType = "Twilio";
        public const string AccountSidName = "AccountSid";
        public const string AuthTokenName = "AuthToken";
        public const string DaysToSearchName = "DaysToSearch";
        public const string MessagesPerPageName = "MessagesPerPage";
        public const string EmptyUri = "http://localhost";

        #endregion

        #region Properties

        /// <summary>
        /// Must be assigned before Connect, Send or Pulse runs, because each of them calls it.
        /// </summary>
        [SmsConnectionInjectedProperty]
        public ITwilioClientWrapper TwilioClientWrapper { get; set; }

        #endregion

        #region Public Methods

        public override void LoadConfig(ConnectionEntity connectionEntity)
        {
            // The Twilio.dll version is read only for the log, so any failure here is logged as a
            // warning and configuration carries on.
            try
            {
                var fileInfo = FileVersionInfo.GetVersionInfo(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory)?.ToString() + "Twilio.dll");

                Logger.Log(this, Level.Debug, "Using [{0}] File: {1}, Version: {2}", fileInfo.Comments, fileInfo.InternalName, fileInfo.FileVersion);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warn, "Unable to get Twilio.dll version. {0}", e);
            }

            #region Load Config

            base.LoadConfig(connectionEntity);
            mAccountSid = GetConfigValue(connectionEntity.PropertyList, AccountSidName);
            mAuthToken = GetConfigValue(connectionEntity.PropertyList, AuthTokenName);
            // With a fallback of 0, an absent setting reaches ValidateConfig as 0 and is rejected,
            // so the field defaults of 3 and 500 do not survive LoadConfig.
            mDaysToSearch = GetConfigValueInt(connectionEntity.PropertyList, DaysToSearchName, 0);
            mMessagesPerPage = GetConfigValueInt(connectionEntity.PropertyList, MessagesPerPageName, 0);
            mLoggingPrefix = string.Format("[{0} | {1}]", PhoneNumber, TwilioProviderType);

            #endregion

            // Validation runs after every field has been read, so all invalid settings are
            // reported together.
            ValidateConfig();

            Logger.Log(this, Level.Debug, "{0} Successfully configured AccountSid [{1}] DaysToSearch [{2}] MessagesPerPage [{3}].", mLoggingPrefix, mAccountSid, mDaysToSearch, mMessagesPerPage);
        }

        public override bool Send(MessageEntity message)
        {
            // Each message produced by the split is sent on its own. An exception from one send
            // stops the loop and leaves later destinations unsent, so true is returned only when
            // every send has returned.
            var messages = SplitMultiDestinationMessages(message);
            foreach (var m in messages)
            {
                TwilioClientWrapper.SendMessage(m.From, m.To, m.Body);
            }

            return true;
        }

        public override void Connect()
        {
            TwilioClientWrapper.Connect(mAccountSid, mAuthToken);

            Logger.Log(this, Level.Debug, "{0} Connected.", mLoggingPrefix);

            // IsConnected is set only after Init returns, so Pulse does nothing until the
            // credentials are in place.
            IsConnected = true;
        }

        public override void Disconnect()
        {
            // The flag is cleared first, so a Pulse already running stops at its next IsConnected
            // check instead of publishing more.
            IsConnected = false;

            TwilioClientWrapper.Disconnect();

            Logger.Log(this, Level.Debug, "{0} Disconnected.", mLoggingPrefix);
        }

        public override void Pulse()
        {
            try
            {
                if (!IsConnected) return;

                var inboundMessages = GetInboundMessages();

                Logger.Log(this, Level.Trace, "{0} Found [{1}] inbound messages...", mLoggingPrefix, inboundMessages.Count());

                foreach (var message in inboundMessages)
                {
                    // The flag is checked again for each message, so a Disconnect during the loop
                    // stops further publishing.
                    if (!IsConnected) return;

                    if (MessageNewerThanLastStoredMessage(message))
                    {
                        Logger.Log(this, Level.Debug, "{0} Publishing unread message [{1}]", mLoggingPrefix, message);

                        Subject.OnNext(message);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from fetching or publishing are logged and swallowed, so a failed pulse
                // does not reach the caller. When the fetch itself fails, LastSuccessfulPoll keeps
                // its old value.
                Logger.Log(this, e);
            }
        }

        #endregion

        #region Overrided Methods

        public override ICollection<Tuple<string, string>> GetConfigurableProperties()
        {
            // Each tuple pairs a property key with its resource description. LoadConfig in this
            // class reads the last four keys itself.
            return new List<Tuple<string, string>>
            {
                new Tuple<string, string>("PhoneNumber", Properties.Resources.PhoneNumber),
                new Tuple<string, string>("ProcessIncoming", Properties.Resources.ProcessIncoming),
                new Tuple<string, string>(AccountSidName, Properties.Resources.AccountSid),
                new Tuple<string, string>(AuthTokenName, Properties.Resources.AuthToken),
                new Tuple<string, string>(DaysToSearchName, Properties.Resources.DaysToSearch),
                new Tuple<string, string>(MessagesPerPageName, Properties.Resources.MessagesPerPage),
            };
        }

        #endregion

        #region Protected Methods

        protected override void ValidateConfig()
        {
            var exceptionList = new List<Exception>();

            if (string.IsNullOrEmpty(mAccountSid))
            {
                exceptionList.Add(new ConnectionCreationException(PhoneNumber, Properties.Resources.AccountSidCannotBeBlank));
            }

            if (string.IsNullOrEmpty(mAuthToken))
            {
                exceptionList.Add(new ConnectionCreationException(PhoneNumber, Properties.Resources.AuthTokenCannotBeBlank));
            }

            // Zero and negative counts are both rejected, so 1 is the smallest accepted value.
            if (0 >= mDaysToSearch)
            {
                exceptionList.Add(new ConnectionCreationException(PhoneNumber, Properties.Resources.DaysToSearchContainsInvalidNumberValidNumberMustBe1OrHigher));
            }

            if (0 >= mMessagesPerPage)
            {
                exceptionList.Add(new ConnectionCreationException(PhoneNumber, Properties.Resources.MessagesPerPageContainsInvalidNumberValidNumberMustBe1OrHigher));
            }

            if (exceptionList.Any())
            {
                // All collected failures are thrown together in one AggregateException, each as a
                // ConnectionCreationException tagged with PhoneNumber.
                throw new AggregateException(exceptionList);
            }
        }

        #endregion

        #region Private Methods

        private List<MessageEntity> GetInboundMessages()
        {
            var options = new ReadMessageOptions();

            options.To = new PhoneNumber(PhoneNumber);

            // The window counts back from midnight today. For example, with DaysToSearch 3, any
            // time on the 10th gives a start of midnight on the 7th.
            options.DateSentAfter = DateTime.Today.Subtract(TimeSpan.FromDays(mDaysToSearch));

            options.PageSize = mMessagesPerPage;

            var messages = TwilioClientWrapper.GetMessages(options);

            // LastSuccessfulPoll is stamped only after GetMessages returns without throwing.
            LastSuccessfulPoll = DateTimeOffset.Now;

            return messages;
        }

        private bool MessageNewerThanLastStoredMessage(MessageEntity messageEntity)
        {
            var lastStoredMessages = LastStoredMessageContainer.GetLastStoredMessageList(messageEntity.To);

            if (lastStoredMessages != null)
            {
                // A message passes when its DateSent is not earlier than the first stored entry's
                // and its Id matches no stored Id. A message sent at that exact instant with a new
                // Id is published, but one with a stored Id is skipped. With no stored list, every
                // message passes.
                return messageEntity.DateSent >= lastStoredMessages.First().DateSent && lastStoredMessages.All(m => m.Id != messageEntity.Id);
            }

            return true;
        }

        #endregion

        #region Fields

        private string mAccountSid = string.Empty;
        private string mAuthToken = string.Empty;
        private int mDaysToSearch = 3;
        private int mMessagesPerPage = 500;
        private string mLoggingPrefix;

        #endregion
    }

    /// <summary>
    /// TwilioConnection reaches the Twilio library only through this interface.
    /// </summary>
    public interface ITwilioClientWrapper
    {
        bool SendMessage(string @from, string to, string body);

        List<MessageEntity> GetMessages(ReadMessageOptions options);

        void Connect(string accountSid, string authToken);

        void Disconnect();
    }
}

/*
 * Simulates an SMS connection for tests. LoadConfig must run first: it reads the configured
 * delays, builds the logging prefix, validates the settings and queues the inbound messages parsed
 * from an XML list, each with a time offset. Connect records a start time. Each Pulse then
 * dequeues every message whose offset has passed since that start and publishes it through the
 * base class's Subject, unless the last stored message list for this number shows it was already
 * seen. Send, Connect and Disconnect only sleep for their delays and log, and reconnecting does
 * not refill the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Xml;

using jaltaRen.Framework.Common.Logging;

using Sms.Common.Attributes;
using Sms.Common.Helpers;
using Sms.Common.Models;
using Sms.Common.Polling;
using Sms.TestCommon;

namespace Sms.Providers.ProgrammableMock
{
	[SmsConnection(ProgrammableMockProviderType, true)]
	public class ProgrammableMockConnection : PollingConnection
	{
		/// <summary>
		/// The same provider type string keys the SmsConnection attribute and forms part of each
		/// log prefix.
		/// </summary>
		public const string ProgrammableMockProviderType = "ProgrammableMock";

		#region Methods

		/// <summary>
		/// Connection configuration goes here
		/// </summary>
		/// <param name="connectionEntity"></param>
		public override void LoadConfig(ConnectionEntity connectionEntity)
		{
			// get base-level parameters
			base.LoadConfig(connectionEntity);

			// get programmablemock-specific config
			mSendDelay = GetConfigValueTimeSpan(connectionEntity.PropertyList, "SendDelay");
			mConnectDelay = GetConfigValueTimeSpan(connectionEntity.PropertyList, "ConnectDelay");
			mDisconnectDelay = GetConfigValueTimeSpan(connectionEntity.PropertyList, "DisconnectDelay");
			mDownloadMessageListDelay = GetConfigValueTimeSpan(connectionEntity.PropertyList,
				"DownloadMessageListDelay");
			mRingMessageDelay = GetConfigValueTimeSpan(connectionEntity.PropertyList, "RingMessageDelay");
			var messageList = GetConfigValue(connectionEntity.PropertyList, "MessageList");

			// set up logging
			mLoggingPrefix = $"[{PhoneNumber} | {ProgrammableMockProviderType}]";

			// validate required fields
			ValidateConfig();

			// load messages to be sent
			LoadOutboundMessages(messageList);

			Logger.Log(this, Level.Info,
				"{0} Successfully configured {1}.",
				mLoggingPrefix, ConfigOptionsToString());
		}

		public override bool Send(MessageEntity message)
		{
			// The message content is never inspected; after the configured delay the send always
			// reports success.
			Thread.Sleep(mSendDelay);

			Logger.Log(this, Level.Debug,
				"{0} Successfully sent message ({1}).",
				mLoggingPrefix, message);

			return true;
		}

		public override void Connect()
		{
			Thread.Sleep(mConnectDelay);

			IsConnected = true;
			// Every message's TimeToSend is measured from this moment, so reconnecting restarts
			// the clock for messages still queued.
			mStartedTime = DateTime.UtcNow;

			Logger.Log(this, Level.Info, "{0} Connected.", mLoggingPrefix);
		}

		public override void Disconnect()
		{
			Thread.Sleep(mDisconnectDelay);
			IsConnected = false;

			Logger.Log(this, Level.Info, "{0} Disconnected.", mLoggingPrefix);
		}

		public override void Pulse()
		{
			// This delay runs before the elapsed time is taken, so it counts toward which messages
			// are due.
			Thread.Sleep(mDownloadMessageListDelay);

			// get the pulse elapsed time
			var currentPulseElapsedTime = DateTime.UtcNow - mStartedTime;

			// check if message list is not empty
			// and next message is within elapsed pulse time
			while (mMessageQueue.Any() && mMessageQueue.Peek().TimeToSend < currentPulseElapsedTime)
			{
				// The check comes before Dequeue, so if the connection is closed the head message
				// stays queued for a later pulse.
				if (!IsConnected) return;

				var curMessage = mMessageQueue.Dequeue();

				// update message sent time before downloading
				curMessage.DateSent = DateTime.UtcNow;

				// if the "last seen" list exists, only publish newer messages not already in it
				var mostSeenMessageList =
					LastStoredMessageContainer.GetLastStoredMessageList(PhoneNumber);

				// DateSent was just set to now, so the date test compares the current time with
				// the first stored entry; the Id test skips any message already in the stored
				// list.
				if (mostSeenMessageList == null
					|| (curMessage.DateSent >= mostSeenMessageList[0].DateSent
						&& mostSeenMessageList.All(m => m.Id != curMessage.Id)))
				{
					// publish
					Logger.Log(this, Level.Info, "{0} Publishing unread message [{1}]", mLoggingPrefix, curMessage);
					Subject.OnNext(curMessage);
				}

				// The delay follows every dequeued message, published or not, and elapsed time is
				// not recomputed. Example: with offsets 2s, 5s and 9s and a pulse 7s after
				// connect, the first two go out and 9s waits.
				Thread.Sleep(mRingMessageDelay);
			}
		}

		public override ICollection<Tuple<string, string>> GetConfigurableProperties()
		{
			// Configurable fields listed.
			return new List<Tuple<string, string>>
			{
				new Tuple<string, string>("PhoneNumber", "PhoneNumber"),
				new Tuple<string, string>("ProcessIncoming", "ProcessIncoming"),
				new Tuple<string, string>("SendDelay", "SendDelay"),
				new Tuple<string, string>("MessageList", "MessageList"),
				new Tuple<string, string>("ConnectDelay", "ConnectDelay"),
				new Tuple<string, string>("DisconnectDelay", "DisconnectDelay"),
				new Tuple<string, string>("DownloadMessageListDelay", "DownloadMessageListDelay"),
				new Tuple<string, string>("RingMessageDelay", "RingMessageDelay"),
				new Tuple<string, string>("MessageTimeRange", "MessageTimeRange"),
				new Tuple<string, string>("MinMessagesPerPulse", "MinMessagesPerPulse"),
				new Tuple<string, string>("MaxMessagesPerPulseName", "MaxMessagesPerPulseName"),
				new Tuple<string, string>("FromPhoneNumber", "FromPhoneNumber")
			};
		}

		private void LoadOutboundMessages(string messageListXmlString)
		{
			// The message list is read as the children of the document's first element; each child
			// becomes one queued message.
			foreach (XmlNode messageRaw in XmlHelper.XmlDocumentFromString(messageListXmlString).ChildNodes.OfType<XmlElement>().First())
			{
				// Turning the element into a property list lets the same config lookups used for
				// the connection read each message.
				var propertyList = XmlHelper.CreatePropertyList(messageRaw);

				// A blank Id gets a fresh GUID, so unnamed messages never match each other in
				// Pulse's Id check; To is always this connection's number.
				var message =
					new SimulatedMessageEntity
					{
						Id = GetConfigValue(propertyList, "Id") != string.Empty ? GetConfigValue(propertyList, "Id") : Guid.NewGuid().ToString(),
						Body = GetConfigValue(propertyList, "Body"),
						TimeToSend = GetConfigValueTimeSpan(propertyList, "TimeToSend"),
						From = GetConfigValue(propertyList, "FromNumber"),
						To = PhoneNumber
					};

				Logger.Log(this, Level.Trace, "{0} Adding message [{1}] {2} to send list.",
						   mLoggingPrefix, message.TimeToSend, message);
				// Queue order is document order, and Pulse only peeks the head, so a message
				// listed later with an earlier TimeToSend waits behind the one before it.
				mMessageQueue.Enqueue(message);
			}

			Logger.Log(this, Level.Trace,
					   "{0} Loaded [{1}] mock messages against this number.",
					   mLoggingPrefix, mMessageQueue.Count);
		}

		private string ConfigOptionsToString()
		{
			return
				$"SendDelay [{mSendDelay}] ConnectDelay [{mConnectDelay}] DisconnectDelay [{mDisconnectDelay}] DownloadMessageListDelay [{mDownloadMessageListDelay}] RingMessageDelay [{mRingMessageDelay}]";
		}
		#endregion

		#region Members

		private TimeSpan mSendDelay = TimeSpan.Zero;

		private TimeSpan mConnectDelay = TimeSpan.Zero;

		private TimeSpan mDisconnectDelay = TimeSpan.Zero;

		private TimeSpan mDownloadMessageListDelay = TimeSpan.Zero;

		private TimeSpan mRingMessageDelay = TimeSpan.Zero;

		/// <summary>
		/// Filled by LoadOutboundMessages and drained by Pulse; a second LoadConfig call appends to
		/// what remains.
		/// </summary>
		private readonly Queue<SimulatedMessageEntity> mMessageQueue = new Queue<SimulatedMessageEntity>();

		/// <summary>
		/// Holds MinValue until Connect sets the reference time for Pulse.
		/// </summary>
		private DateTime mStartedTime = DateTime.MinValue;
		private string mLoggingPrefix;

		#endregion
	}
}

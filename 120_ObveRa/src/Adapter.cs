/*
 * Reads device events from the adapter's EventQueue, dispatches each one by the name of its
 * event-args type, and passes the call events that belong to this adapter's DeviceDN on to
 * m_EventSink. Every handler shown logs locally first, drops events whose DN differs from
 * DeviceDN, then forwards the call ID and the upper-cased cause to the sink. Device_CallDelivered
 * remembers the last call ID and destination it forwarded so it can drop repeats. The transferred,
 * diverted and dropped handlers call ResetStats before they notify the sink. CallDetails, YSGroup
 * and ElderixConstants are plain data and constant holders that sit beside the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using CTIAdapterSharpLib;

using jaltaRen.RTClient;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Events;

using System.Reflection;

namespace ObveRa
{
	public partial class ObveRa : IObveRa
	{
		private static readonly object mSyncLocker = new object();

		/// <summary>
		/// Holds a back-reference to the adapter and drains its EventQueue when ThreadRun is
		/// called, invoking the adapter's handlers one at a time in dequeue order.
		/// </summary>
		internal class DeviceEventThread
		{
			private ObveRa Adapter;

			public DeviceEventThread(ObveRa ElderixAdapter)
			{
				Adapter = ElderixAdapter;
				// Logs through the adapter's sink at construction, so m_EventSink must already be
				// set on the adapter passed in.
				Adapter.m_EventSink.LogAdded(false, string.Format("[{0}] EventQueue starting up", MethodBase.GetCurrentMethod().Name));
			}

			public void ThreadRun()
			{
				DeviceEventQueueArgs args;
				
				// The loop ends only when Dequeue returns false. Each true result yields one entry
				// that is fully handled before the next is taken, so handlers called from this
				// loop never overlap one another.
				while (Adapter.EventQueue.Dequeue(out args))
				{
					object sender = args.Sender;
					string EventName = args.EventName;

					// Dispatch matches the type-name string, not the runtime type. A case runs
					// only if the queued name matches its label exactly, including the spelling
					// "CallRetreivedEventArgs". The `as` cast yields null when the payload is of
					// another type, and the handlers below dereference e without a null check.
					switch (EventName)
					{
						case "MonitorSetEventArgs":
							Adapter.Device_MonitorSet(sender, args.EventArgs as MonitorSetEventArgs);
							break;
						case "CallEventArgs":
							// Entries named "CallEventArgs" go to Device_OutOfService, not to a
							// general call handler.
							Adapter.Device_OutOfService(sender, args.EventArgs as CallEventArgs);
							break;
						case "CallReceivedEventArgs":
							Adapter.Device_CallReceived(sender, args.EventArgs as CallReceivedEventArgs);
							break;
						case "CallEstablishedEventArgs":
							Adapter.Device_CallEstablished(sender, args.EventArgs as CallEstablishedEventArgs);
							break;
						case "CallHeldEventArgs":
							Adapter.Device_CallHeld(sender, args.EventArgs as CallHeldEventArgs);
							break;
						case "CallRetreivedEventArgs":
							Adapter.Device_CallRetrieved(sender, args.EventArgs as CallRetreivedEventArgs);
							break;
						case "CallClearedEventArgs":
							Adapter.Device_CallCleared(sender, args.EventArgs as CallClearedEventArgs);
							break;
						case "CallDeliveredEventArgs":
							Adapter.Device_CallDelivered(sender, args.EventArgs as CallDeliveredEventArgs);
							break;
						case "CallTransferredEventArgs":
							Adapter.Device_CallTransferred(sender, args.EventArgs as CallTransferredEventArgs);
							break;
						case "CallConferencedEventArgs":
							Adapter.Device_CallConferenced(sender, args.EventArgs as CallConferencedEventArgs);
							break;
						case "CallOriginatedEventArgs":
							Adapter.Device_CallOriginated(sender, args.EventArgs as CallOriginatedEventArgs);
							break;
						case "CallFailedEventArgs":
							Adapter.Device_CallFailed(sender, args.EventArgs as CallFailedEventArgs);
							break;
						case "CallQueuedEventArgs":
							Adapter.Device_CallQueued(sender, args.EventArgs as CallQueuedEventArgs);
							break;
						case "CallDivertedEventArgs":
							Adapter.Device_CallDiverted(sender, args.EventArgs as CallDivertedEventArgs);
							break;
						case "DeviceDroppedEventArgs":
							Adapter.Device_DeviceDropped(sender, args.EventArgs as DeviceDroppedEventArgs);
							break;
						case "AgentStateChangedEventArgs":
							// After an agent state change the loop sleeps one second, so every
							// event queued behind it, including ClientCallDetailsEventArgs, is
							// held back at least that long.
							Adapter.Monitors_AgentStateChanged(sender, args.EventArgs as AgentStateChangedEventArgs);
							//ensuring that Aggregator receives agent state before the call details
							Thread.Sleep(1000);
							break;
						case "ClientCallDetailsEventArgs":
							Adapter.ClientCallDetails_Received(sender, args.EventArgs as ClientCallDetailsEventArgs);
							break;
						default:
							// Names with no case are only logged. The event is dropped and the
							// loop continues.
							Adapter.m_EventSink.LogAdded(false, string.Format("[{0}] Unhandled Event: {1}", MethodBase.GetCurrentMethod().Name, EventName));
							break;
					}
				}

				// Reached only after Dequeue has returned false.
				Adapter.m_EventSink.LogAdded(false, string.Format("[{0}] Shutting down EventQueue", MethodBase.GetCurrentMethod().Name));
			}
		}

		/// <summary>
		/// Forwards a delivery at most once for each consecutive call ID and destination pair on
		/// this device.
		/// </summary>
		private void Device_CallDelivered(object sender, CallDeliveredEventArgs e)
		{
			// Read before the DN filter so the log line shows the destination for every device. If
			// CallEventData is not a CallDeliveredEvent, the cast gives null and this line throws.
			string deliveredTo = (e.CallEventData as jaltaRen.CallControl.Events.CallDeliveredEvent).OriginalDestinationDevice.DialedDigits;
			LogLocal(string.Format("[{0}] MiTaiDevice CallDelivered event handler (sender, CallDeliveredEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', deliveredTo: '{5}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString(), deliveredTo));

			// Same ownership filter as the other handlers: events for another DN are logged and
			// discarded without touching any state.
			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}


			// Only the last forwarded pair is remembered. For example, call 42 delivered to "2001"
			// twice in a row is forwarded once. Call 42 to "2002" is forwarded and replaces the
			// stored pair. A repeat of 42 to "2001" after a different call is forwarded again.
			if (CTIUtils.StringIsEqual(m_DeliveredCallID, e.CallID.ID.ToString()) && CTIUtils.StringIsEqual(m_DeliveredTo, deliveredTo))
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Original CallDelivered already received, ignore this one (generated by VM, or Call forward)", MethodBase.GetCurrentMethod().Name));
				return;
			}

			// The pair is stored before the sink call, so a repeat is still suppressed even if the
			// sink call throws.
			m_DeliveredCallID = e.CallID.ID.ToString();
			m_DeliveredTo = deliveredTo;

			m_EventSink.CallDelivered(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper(), deliveredTo);



		}

		private void Device_CallTransferred(object sender, CallTransferredEventArgs e)
		{
			// LineDN is logged as the transfer target and is also the value the sink receives as
			// the destination.
			LogLocal(string.Format("[{0}] MiTaiDevice CallTransferred event handler (sender, CallTransferredEventArgs) called: CallID: '{1}', device DN: '{2}', transferredTo: '{3}', EventState: '{4}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.CallEventData.LineDN, e.EventState.ToString()));
			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}
			// Stats are reset before the sink is told, and only for events that passed the DN
			// filter.
			ResetStats();
			m_EventSink.CallTransferred(e.CallEventData.DN, e.CallID.ID.ToString(), e.CallEventData.LineDN);
		}

		private void Device_CallConferenced(object sender, CallConferencedEventArgs e)
		{

			LogLocal(string.Format("[{0}] MiTaiDevice CallConferenced event handler (sender, CallConferencedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString()));

			// The member list is built and logged before the DN filter, so it appears in the log
			// even for events from other devices.
			IList<ConferenceMember> cmColl = (e.CallEventData as CallConferencedEvent).ConferenceMemberCollection;
			// Each member contributes its RemoteDeviceExtension, or its own DN when that is empty.
			// For example, members {DN "2001", remote ""} and {DN "2002", remote "5551234"} give
			// "2001,5551234".
			List<string> lst = cmColl.ToList().ConvertAll(cm => CTIUtils.StringIsEqual(cm.RemoteDeviceExtension, string.Empty) ? cm.DN : cm.RemoteDeviceExtension);
			string conferenceMembersDNs = string.Join(",", lst.ToArray());
			// Built from the same collection in the same order, so the names line up position by
			// position with the DN list.
			List<string> lstNames = cmColl.ToList().ConvertAll(cm => CTIUtils.StringIsEqual(cm.RemoteDeviceName, string.Empty) ? cm.DeviceName : cm.RemoteDeviceName);
			string conferenceMembersNames = string.Join(",", lstNames.ToArray());
			m_EventSink.LogAdded(false, string.Format("[{0}] callID '{1}', device DN '{2}', cause '{3}', conferenceMembersDNs '{4}', conferenceMembersNames '{5}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), conferenceMembersDNs, conferenceMembersNames));

			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}

			m_EventSink.CallConferenced(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper(), conferenceMembersDNs, conferenceMembersNames);
		}

		private void Device_CallOriginated(object sender, CallOriginatedEventArgs e)
		{

			LogLocal(string.Format("[{0}] MiTaiDevice CallOriginated event handler (sender, CallOriginatedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString()));

			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}
			m_EventSink.CallOriginated(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper());
		}

		private void Device_CallFailed(object sender, CallFailedEventArgs e)
		{

			LogLocal(string.Format("[{0}] MiTaiDevice CallFailed event handler (sender, CallFailedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString()));

			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}
			m_EventSink.CallFailed(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper());
		}

		private void Device_CallQueued(object sender, CallQueuedEventArgs e)
		{

			// WaitingDevice may be null, so it is guarded for the log only. It is not passed to
			// the sink.
			LogLocal(string.Format("[{0}] MiTaiDevice CallQueued event handler (sender, CallQueuedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', WaitingDevice: '{5}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString(), e.WaitingDevice == null ? string.Empty : e.WaitingDevice.Dn));

			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}

			m_EventSink.CallQueued(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper());
		}

		private void Device_CallDiverted(object sender, CallDivertedEventArgs e)
		{
			LogLocal(string.Format("[{0}] MiTaiDevice CallDiverted event handler (sender, CallDivertedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString()));
			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}
			ResetStats();
			// Unlike the other handlers, the event state is also passed to the sink, upper-cased
			// like the cause.
			m_EventSink.CallDiverted(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper(), e.EventState.ToString().ToUpper());
		}

		private void Device_DeviceDropped(object sender, DeviceDroppedEventArgs e)
		{

			// The cast happens before the DN filter. A payload that is not a DeviceDroppedEvent
			// throws here for any device.
			string droppedDeviceDN = (e.CallEventData as DeviceDroppedEvent).DroppedDevice.Dn;
			LogLocal(string.Format("[{0}] MiTaiDevice DeviceDropped event handler (sender, DeviceDroppedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', droppedDeviceDN: '{5}'", MethodBase.GetCurrentMethod().Name, e.CallID.ID.ToString(), e.CallEventData.DN, e.Cause.ToString(), e.EventState.ToString(), droppedDeviceDN));
			if (CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN) == false)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).", MethodBase.GetCurrentMethod().Name, e.CallEventData.DN, DeviceDN));
				return;
			}

			// Silent-monitor drops are discarded after the DN filter but before ResetStats, so
			// they leave stats untouched.
			if (e.Cause == DeviceDroppedCause.ACDSilentMonitorDropped)
			{
				m_EventSink.LogAdded(false, string.Format("[{0}] Ignore the ACDSilentMonitorDropped call event.", MethodBase.GetCurrentMethod().Name));
				return;
			}

			ResetStats();
			m_EventSink.DeviceDropped(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper(), droppedDeviceDN);
		}

		/// <summary>
		/// Every member has an explicit integer value, so reordering the declarations does not
		/// change the numbers.
		/// </summary>
		enum CallInfoStreamType
		{
			PFCALLERNAME = 0,
			PFANI = 1,
			PFDNIS = 2,
			PFVERIFIEDCOLLECTEDDIGITS = 3,
			PFCOLLECTEDINFO = 4,
			AgentID = 5,
			AgentExtension = 6,
			Queue = 7,
			CallingDeviceDomain = 8,
			ExtensionKey = 9,
			ExtensionName = 10,
			ExtensionDescription = 11,
			OriginatingMedia = 12,
			Username = 13,
			Password = 14
		}

		enum GroupType
		{
			QUEUE = 0,
			AGENTGROUP = 1
		}

		enum CodeType
		{
			MKB = 0,
			ACCOUNT = 1
		}
	}

	/// <summary>
	/// Mutable property bag with one settable property per call attribute.
	/// </summary>
	class CallDetails
	{
		public string ANI { get; set; }

		public string ConsultationCallerANI { get; set; }

		public string DNIS { get; set; }

		public string CallerName { get; set; }

		public string ConsultationCallerName { get; set; }

		public string QueueName { get; set; }

		public string CollectedDigits { get; set; }

		public bool IsWrapUpCodeMandatory { get; set; }

		public bool IsWrapUpCodeCancellingWorktimer { get; set; }

		public string CallingDeviceDomain { get; set; }

		public string CallReceivedCause { get; set; }

        /// <summary>
        /// Emits one line per field, but DNIS, CollectedDigits and both wrap-up flags are not
        /// included in the text.
        /// </summary>
        public override string ToString()
		{
			var details = new StringBuilder();
            // The first line holds the runtime type name, so a derived type prints its own name.
            details.AppendLine(string.Format("'{0}'", this.GetType().Name));
			details.AppendLine(string.Format("ANI: '{0}'", ANI));
			details.AppendLine(string.Format("ConsultationCallerANI: '{0}'", ConsultationCallerANI));
			details.AppendLine(string.Format("CallerName: '{0}'", CallerName));
			details.AppendLine(string.Format("ConsultationCallerName: '{0}'", ConsultationCallerName));
			details.AppendLine(string.Format("QueueName: '{0}'", QueueName));
			details.AppendLine(string.Format("CallingDeviceDomain: '{0}'", CallingDeviceDomain));
			details.AppendLine(string.Format("CallReceivedCause: '{0}'", CallReceivedCause));

			return details.ToString();
		}
	}

	/// <summary>
	/// Setters are private, so the key, display name and reporting value are fixed once a
	/// constructor has run.
	/// </summary>
	class YSGroup
	{
		internal Guid PKey { get; private set; }
		public string DisplayName { get; private set; }
		public string Reporting { get; private set; }

		public YSGroup(Guid pKey, string displayName, string reporting)
		{
			this.PKey = pKey;
			this.DisplayName = displayName;
			this.Reporting = reporting;
		}

		/// <summary>
		/// Copies the three values from another group. Passing null throws a NullReferenceException
		/// on the first access.
		/// </summary>
		public YSGroup(YSGroup group)
		{
			this.PKey = group.PKey;
			this.DisplayName = group.DisplayName;
			this.Reporting = group.Reporting;
		}
	}

	/// <summary>
	/// Apart from DataTableColumnReporting, these are static fields, not constants, so their values
	/// are read at run time and can be assigned.
	/// </summary>
	class ElderixConstants
    {
        //internal
        public static string REMEMBER_ME = "REMEMBER_ME";
        /// <summary>
        /// Paired string keys and display labels follow. The keys are upper-case identifiers, and
        /// the LABEL_ entries are user-facing text.
        /// </summary>
        public static string HOTDESKING_AGENT = "HOTDESKING_AGENT";
        public static string RELEASE_ME = "RELEASE_ME";
        public static string CANCEL_CONSULT_CALL = "CANCEL_CONSULT_CALL";
        public static string SPLIT_CONFERENCE = "SPLIT_CONFERENCE";
        public static string WAIT = "WAIT";
        public static string ANSWER_RELEASED_CALL = "ANSWER_RELEASED_CALL";
        public static string TRADE = "TRADE_CALL";
        public static string NEW_LEAD = "NEW_LEAD";
        public static string ACCOUNT_CODES = "ACCOUNT_CODES";

        /// <summary>
        /// Numeric button identifiers. They are spaced apart and not powers of two, so they are
        /// single values, not flags.
        /// </summary>
        public static int BUTTON_CANCEL_CONSULT_CALL = 75;
        public static int BUTTON_SPLIT_CONFERENCE = 85;
        public static int BUTTON_WAIT = 130;
        public static int BUTTON_RELEASE_ME = 140;
        public static int BUTTON_ANSWER_RELEASED_CALL = 150;
        public static int BUTTON_TRADE = 160;
        public static int BUTTON_NEW_LEAD = 170;

        /* Button Flags */
        public static int BUTTON_FLAG_COMPLETE_TRANSFER = 1;
        /// <summary>
        /// The BUTTON_FLAG_ values, starting at 1 above, are distinct powers of two and can be
        /// combined with bitwise OR. For example, CONSULT_IN_PROGRESS | IN_CONFERENCE = 4 | 64 =
        /// 68, and 68 &amp; 64 tests for the conference bit.
        /// </summary>
        public static int BUTTON_FLAG_COMPLETE_CONFERENCE = 2;
        public static int BUTTON_FLAG_CONSULT_IN_PROGRESS = 4;
        public static int BUTTON_FLAG_CONSULT_FAILED_BUSY = 8;
        public static int BUTTON_FLAG_CONSULT_FAILED_INVALID = 16;
        public static int BUTTON_FLAG_ANSWER_RELEASED_CALL = 32;
        public static int BUTTON_FLAG_IN_CONFERENCE = 64;
        public static int BUTTON_FLAG_IN_MULTI_PARTY_CALL = 128;
        public static int BUTTON_FLAG_HOLD_FROM_OTHER_PARTY = 256;
        public static int BUTTON_FLAG_SPLIT = 512;
        public static int BUTTON_FLAG_NEW_LEAD = 1024;

        /*Disconnection Messages*/
        public static string LABEL_DISCONNECTION_CALLCONTROL = "Telephony connection interrupted - System attempting to reconnect...";
        public static string LABEL_DISCONNECTION_ACDCONTROL = "ACD connection interrupted [non-ACD mode entered] - System attempting to reconnect...";

        /* Button labels */
        public static string LABEL_SHOW_ACCOUNT_CODES = " Show Account Codes";
        public static string LABEL_HIDE_ACCOUNT_CODES = " Hide Account Codes";

        public static string LABEL_CANCEL_CONSULT_CALL = "Retrieve From Hold";
        public static string LABEL_TRADE_CALL = "Trade Calls";

        public static string LABEL_ANSWER_RELEASED_CALL = "Answer Released Call";

        public static string LABEL_SPLIT_CONFERENCE = "Split";

        public static string LABEL_RELEASE_ME = "Complete Transfer";
        public static string LABEL_WAIT = "Wait";
        public static string LABEL_NEW_LEAD = "New Lead";

        /*Worktimer expired message*/
        public static string WORKTIMER_EXPIRED = "WORKTIMER_EXPIRED";
        public static string LABEL_WORKTIMER_EXPIRED = "Work timer expired... the entered wrap up information was saved.";

        /*Wrap up code not entered*/
        public static string WRAP_UP_CODE_NOT_ENTERED = "WRAP_UP_CODE_NOT_ENTERED";
        public static string LABEL_WRAP_UP_CODE_NOT_ENTERED = "Wrap up code was not entered...";

        /*Wrap up code entered*/
        public static string WRAP_UP_CODE_CANCEL_WORKTIMER = "WRAP_UP_CODE_CANCEL_WORKTIMER";
        public static string LABEL_WRAP_UP_CODE_CANCEL_WORKTIMER = "Wrap up entered, cancelling worktimer...";

        /*Device out of service*/
        public static string DEVICE_OUT_OF_SERVICE = "DEVICE_OUT_OF_SERVICE";
        public static string LABEL_DEVICE_OUT_OF_SERVICE = "Device is out of service";


        /// <summary>
        /// Declared const, so its value is fixed at compile time and copied into every assembly
        /// that uses it.
        /// </summary>
        public const string DataTableColumnReporting = "Reporting";
    }
}

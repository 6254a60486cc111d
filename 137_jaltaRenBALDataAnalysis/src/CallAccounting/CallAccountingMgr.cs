using System;
using System.Collections.Generic;
using System.Diagnostics;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
	/// <summary>
	/// This class will analyze SMDR records and attempt to cost them.
	/// </summary>
	public class CallAccountingMgr : IMediaStateMachine, IRecordAnalyzedEventPublisher
	{

		/// <summary>
		/// IMediaStateMachine event interface, listening events for record being processed
		/// </summary>
		private List<RecordAnalyzed> m_RecordAnalyzedDelegates = new List<RecordAnalyzed>();

		/// <summary>
		/// Listener event for record being processed
		/// </summary>
		private event RecordAnalyzed OnRecordAnalyzed;

		/// <summary>
		/// Listener event for when record finished process. Send signal up the chain to the media event engine
		/// indicating that this record is ready for inserting into the db.
		/// </summary>
		public event RecordAnalyzed OnRecordAnalyzing;

		/// <summary>
		/// Event that signals when a call has been analyzed. A call does not get considered as analyzed until all records in that call have been 
		/// analyzed. The callSequencer sends the CallAnalyzedEvent when all records in the call have been analyzed. So only when ALL records have been
		/// analyzed. The OnCallAnalyzed event sends the call out to the rest of the system to listen to this event if they care.
		/// This is a list of delegates that care about that.
		/// </summary>
		private List<CallAnalyzedEvent> m_CallAnalyzedDelegates = new List<CallAnalyzedEvent>();

		private event CallAnalyzedEvent OnCallAnalyzed;

		/// <summary>
		/// Indicates whether the subscriber plan should be used when calculating costs.
		/// </summary>
		public bool UseSubscriber
		{
			get;
			set;
		}

		/// <summary>
		/// Indicates whether to perform cost calculations
		/// </summary>
		public bool UseCosting
		{
			get;
			set;
		}
		public DateTime ACDTime
        {
			get
            {
				return DateTime.MinValue;
            }
        }

		/// <summary>
		/// Set the stream to save data from
		/// </summary>
		public void SetStream(IStream dataStream)
		{
		}

		/// <summary>
		/// Set the target datetime to use when determining which streaming data to save
		/// </summary>
		public void SetTime(DateTime time)
		{
		}

		/// <summary>
		/// Indicate which call sequencer to listen on for completed call events
		/// </summary>
		public void SetOnRecordAnalyzed(ICallSequencer callSequencer)
		{
			// Register where to take event data from
			callSequencer.ListenOnRecordAnalyzedEvents(new RecordAnalyzed(OnRecordAnalyzedIncoming));
		}

		/// <summary>
		/// Indicate which call sequencer to listen on for record analyzing
		/// </summary>
		public void SetOnRecordAnalyzing(ICallSequencer callSequencer)
		{
			// Register where to take event data from
			callSequencer.ListenOnRecordAnalyzingEvents(new RecordAnalyzed(OnRecordAnalyzingIncoming));
		}

		/// <summary>
		/// Indicate which call sequencer to listen on for call analyzed
		/// </summary>
		public void SetOnCallAnalyzed(ICallSequencer callSequencer)
		{
			// Register where to take event data from
			callSequencer.ListenOnCallAnalyzedEvents(new CallAnalyzedEvent(OnCallAnalyzedIncomming));
		}

		/// <summary>
		/// Clear all delegates for Record Analyzed Events
		/// </summary>
		public void ClearRecordAnalyzedDelegates()
		{
			try
			{
				// Each delegate is removed from the event through the tracking list, and then the
				// list is cleared, so the event and the list stay in step.
				foreach (RecordAnalyzed del in m_RecordAnalyzedDelegates)
				{
					OnRecordAnalyzed -= del;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, typeof(CallAccountingMgr), "{0} {1}", ex.Message, ex.StackTrace);
			}

			// Clear all delegates from the list
			m_RecordAnalyzedDelegates.Clear();
		}

		/// <summary>
		/// Clear all delegates for Call Analyzed Events
		/// </summary>
		public void ClearCallAnalyzedDelegates()
		{
			try
			{
				foreach (CallAnalyzedEvent del in m_CallAnalyzedDelegates)
				{
					OnCallAnalyzed -= del;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, typeof(CallAccountingMgr), "{0} {1}", ex.Message, ex.StackTrace);
			}
 
			// Clear all delegates from the list
			m_CallAnalyzedDelegates.Clear();
		}

		/// <summary>
		/// Register for standard event
		/// </summary>
		/// <param name="onRecordAnalyzed">delegate invoked when enabled</param>
		/// <returns>true if it could register the event</returns>
		public bool ListenOnRecordAnalyzedEvents(RecordAnalyzed onRecordAnalyzed)
		{
			try
			{
				// Check if delegate already exists
				if (m_RecordAnalyzedDelegates.Contains(onRecordAnalyzed))
				{
					return true;
				}

				OnRecordAnalyzed += onRecordAnalyzed;

				// Register delegate
				m_RecordAnalyzedDelegates.Add(onRecordAnalyzed);

				return true;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, typeof(CallAccountingMgr), "{0} {1}", ex.Message, ex.StackTrace);
			}

			return false;
		}

		/// <summary>
		/// Register for call analyzed event
		/// </summary>
		/// <param name="onCallAnalyzed">delegate invoked when enabled</param>
		/// <returns>true if it could register the event</returns>
		public bool ListenOnCallAnalyzedEvents(CallAnalyzedEvent onCallAnalyzed)
		{
			try
			{
				// Check if delegate already exists
				if (m_CallAnalyzedDelegates.Contains(onCallAnalyzed))
				{
					return true;
				}

				OnCallAnalyzed += onCallAnalyzed;

				// Register delegate
				m_CallAnalyzedDelegates.Add(onCallAnalyzed);

				return true;
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, typeof(CallAccountingMgr), "{0} {1}", ex.Message, ex.StackTrace);
			}

			return false;
		}

		/// <summary>
		/// Clear all event delegates
		/// </summary>
		public void ClearAllEventDelegates()
		{
			ClearRecordAnalyzedDelegates();
			ClearCallAnalyzedDelegates();
		}

		/// <summary>
		/// This method will be called when a record has been analyzed.
		/// 
		/// We will use call type etc. to instantiate a new Cost object with its cost analyzed.
		/// 
		/// 1) Set the start date and ext of the cost equal to that of the record
		/// 2) calculate the cost of the record
		/// 3) call the OnRecordAnalyzedEvent delegate(s)
		/// 4) make sure the call is added to the call list in the costAnalyzed event
		/// 5) Pass only costed records to the queue
		/// </summary>
		/// <param name="sender">who sent this event</param>
		/// <param name="args">record just analyzed</param>
		protected void OnRecordAnalyzedIncoming(object sender, StateMachineEventArgs args)
		{
			if (args == null)
			{
				Logger.Log(Level.Error, typeof(CallAccountingMgr), "Unable to analyse incoming record because args is null");
				return;
			}

			// BUG 48064 - Only cost SMDR records, all other records are passed on as they are
			switch (args.Record.RecordType)
			{
				case RecordTypes.SMDR:
				case RecordTypes.SX2K:

					try
					{
						ISMDRRecord record = (ISMDRRecord)args.Record;

						// verify that event has subscribers
						if (OnRecordAnalyzed != null && record.WasSuccessfullyAnalyzed)
						{
							// Bug47661 skip costing if informational record - false start call
							if (record.IsInformationalRecord)
							{
								OnRecordAnalyzed(this, args);
							}
							else if (UseCosting)
							{
								// Costing is turned on
								CostedRecord costedRecord = CostRecord(record, UseSubscriber);

								// Check whether to use the subscriber calling/called plan
								if (UseSubscriber && record.UseAdvancedSubscriberPlan)
								{
									// Get the costed record to use the advanced subscriber plan
									costedRecord = CostRecordUsingAdvancedSubscriberPlan(record, costedRecord);
								}
	
								// Markup the costed record
								// We have to do this because the markup formula is based off the call length in the carrier plan.
								// For exampe, 35% markup if call is less than 10 minutes, 15% otherwise
								if (UseSubscriber)
								{
									costedRecord = MarkupRecord(costedRecord);
								}

								// The costed record goes on in place of the original arguments. If
								// costing throws, the catch below logs it and nothing is passed on
								// for that record.
								OnRecordAnalyzed(this, new StateMachineEventArgs(costedRecord.Media.ID, costedRecord));
							}
							else
							{
								OnRecordAnalyzed(this, args);
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Log(Level.Error, typeof(CallAccountingMgr), "Problem Costing Record: {0} {1}", ex.Message, ex.StackTrace);
					}

					break;

				default:

					if (OnRecordAnalyzed != null)
					{
						OnRecordAnalyzed(this, args);
					}

					break;
			}
		}

		/// <summary>
		/// This would be used to send notifications for voice conferences that are started etc. 
		/// We won't use those at this time, so don't worry about if you're not going to use it.
		/// Note that the call type would normally be set to unknown.
		/// </summary>
		/// <param name="sender">The object reporting the event</param>
		/// <param name="args">The event arguments</param>
		private void OnRecordAnalyzingIncoming(object sender, StateMachineEventArgs args)
		{
			if (OnRecordAnalyzing != null)
			{
				OnRecordAnalyzing(sender, args);
			}
		}

		/// <summary>
		/// Finds a carrier plan in the outgoing record, if possible, and uses the default if it cannot
		/// </summary>
		/// <param name="record">The current record</param>
		/// <param name="trunk">The trunk, might be able to be deduced from the record.</param>
		/// <returns>a carrier plan to cost the record with.</returns>
		public static CarrierPlan GetCarrierPlan(ISMDRRecord record, Trunk trunk)
		{
			CarrierPlan carrierPlan = null;
			MediaServer media = record.Media;

			// Attempt to obtain via the trunk
			if (trunk != null && trunk.TrunkGroups != null && IsCostingEnabled(trunk))
			{

				// Look through all trunks to find the first with an assigned costing
				foreach (TrunkGrp trunkGroup in trunk.TrunkGroups)
				{
					if (trunkGroup.CarrierPlan != null)
					{
						carrierPlan = trunkGroup.CarrierPlan;
						break;
					}
				}
			}

			if (carrierPlan == null)
			{
				if (media.DefaultCarrierPlan != null)
				{
					carrierPlan = media.DefaultCarrierPlan;
				}
				else
				{
					if (Logger.ShouldLog(Level.Info))
					{
						Logger.Log(Level.Info, typeof(CallAccountingMgr), "Carrier Plan Null For mediaServer: " + media.ID);
					}
				}
			}
			return carrierPlan;
		}

		/// <summary>
		/// Look at whether to use the calling or called subscriber plan. 
		/// </summary>
		/// <param name="record">The record to analyze.</param>
		/// <returns>The right subscriber plan to use for costing</returns>
		private static SubscriberPlan getSubscriberPlan(ISMDRRecord record)
		{
			SubscriberPlan subscriberPlan = null;

			// External inbound calls use the called party's plan, while answered outbound and
			// internal calls use the calling party's plan. An employee is always preferred over a
			// subscriber. Any other record gets no plan.
			if (record.Parser.IsInboundCall && !record.IsInternalCall)
			{
				// Using called subscribers subscriber plan
				if (record.CalledEmployee != null)
				{
					if (record.CalledEmployee != null)
					{
						subscriberPlan = record.CalledEmployee.SubscriberPlan;
					}
				}
				else if (record.CalledSubscriber != null)
				{
					if (record.CalledSubscriber != null)
					{
						subscriberPlan = record.CalledSubscriber.SubscriberPlan;
					}
				}
			}
			else if (record.IsAnsweredOutboundCall || record.IsInternalCall)
			{
				// Using calling subscribers subscriber plan
				subscriberPlan = GetAdvancedSubscriberPlanForOutboundAndInternalCalls(record);

				// When the calling party has no plan on an answered outbound call, the calling
				// party of the first outbound record in the chain is tried.
				if (subscriberPlan == null && record.IsAnsweredOutboundCall)
				{
					subscriberPlan = GetAdvancedSubscriberPlanForOutboundAndInternalCalls(GetFirstOutboundRecord(record));
				}
			}

			return subscriberPlan;
		}

		private static SubscriberPlan GetAdvancedSubscriberPlanForOutboundAndInternalCalls(ISMDRRecord record)
		{
			SubscriberPlan subscriberPlan = null;

			if (record != null)
			{
				if (record.CallingEmployee != null)
				{
					if (record.CallingEmployee != null)
					{
						subscriberPlan = record.CallingEmployee.SubscriberPlan;
					}
				}
				else if (record.CallingSubscriber != null)
				{
					if (record.CallingSubscriber != null)
					{
						subscriberPlan = record.CallingSubscriber.SubscriberPlan;
					}
				}
			}

			return subscriberPlan;
		}

		/// <summary>
		/// Cost the record using the subscriber plan, and apply markup afterwards if needed.
		/// </summary>
		/// <param name="record">The SMDR record</param>
		/// <param name="costedRecord">The costed record from the above method</param>
		/// <returns>The costed record</returns>
		private static CostedRecord CostRecordUsingAdvancedSubscriberPlan(ISMDRRecord record, CostedRecord costedRecord)
		{
			// The record is costed again from scratch, but the carrier fields are copied from the
			// first pass so that only the subscriber fields differ. The subscriber rate key and
			// cost change only when the subscriber plan gives a rate.
			CostedRecord retval = new CostedRecord(record);
			retval.CostedCallType = costedRecord.CostedCallType;
			retval.CallType = costedRecord.CallType;
			retval.CarrierCallRatePKey = costedRecord.CarrierCallRatePKey;
			retval.CarrierPKey = costedRecord.CarrierPKey;
			retval.TollFraudType = costedRecord.TollFraudType;
			retval.Cost = costedRecord.Cost;
			retval.SubscriberCallRatePKey = costedRecord.SubscriberCallRatePKey;
			retval.SubscriberCost = costedRecord.SubscriberCost;

			CallAccountingPlan plan = null;
			CallType callType = null;
			Rate rate = null;
			double cost = 0;

			ExtractCallAccountingInfo(retval, true, ref plan, ref callType, ref rate, ref cost);

			retval.SubscriberCallCostingType = callType;

			if (rate != null)
			{
				retval.SubscriberCallRatePKey = rate.ID;
				retval.SubscriberCost = cost;
			}

			return retval;
		}

		/// <summary>
		/// This method will work with the sequencer and other CDR tracking methods to 
		/// assemble, insert and format a CostedRecord object based on the SMDRRecord
		/// object handed to it.
		/// </summary>
		/// <param name="record">the smdr record to acount for</param>
		/// <returns>a costed record</returns>
		public static CostedRecord CostRecord(ISMDRRecord record, bool useSubscriber)
		{
			CostedRecord costedRecord = new CostedRecord(record);

			CallAccountingPlan plan = null;
			CallType callType = null;
			Rate rate = null;
			double cost = 0;

			ExtractCallAccountingInfo(costedRecord, false, ref plan, ref callType, ref rate, ref cost);

			costedRecord.CallType = callType;

			if (useSubscriber)
			{
				costedRecord.SubscriberCallCostingType = callType;
			}

			if (plan != null)
			{
				costedRecord.CarrierPKey = plan.PKey;
			}

			if (rate != null)
			{
				costedRecord.CarrierCallRatePKey = rate.ID;
				
				// The subscriber rate key is filled from the carrier rate only when nothing set it
				// before, such as a subscriber rate carried over from the first outbound record.
				if (useSubscriber && costedRecord.SubscriberCallRatePKey == Guid.Empty)
				{
					costedRecord.SubscriberCallRatePKey = rate.ID;
				}
				costedRecord.Cost = cost;
			}

			// This runs even when no rate was found, so the subscriber cost always ends up equal
			// to the carrier cost here. Anything carried over from the first outbound record is
			// replaced.
			costedRecord.SubscriberCost = costedRecord.Cost;

			return costedRecord;
		}

		private static void ExtractCallAccountingInfo(CostedRecord costed,
														 bool useAdvancedSubscriberPlan,
														 ref CallAccountingPlan plan,
														 ref CallType callType,
														 ref Rate rate,
														 ref double cost)
		{
			ISMDRRecord record = costed.Record;

			if (record == null)
			{
				return;
			}

			MediaServer media = record.Media;

			int localNumberMinLength = 0;

			if (media is VoiceMediaServer)
			{
				localNumberMinLength = (media as VoiceMediaServer).PhoneRegionalSettings.LocalNumberMinLength;
			}

			bool isFromAutoAttendant = false;

			if (record.IsIntraSwitchInboundCall)
			{
				isFromAutoAttendant = IsAniDigitsForAutoAttendant(record);
			}

			MediaServer sysforOriginatingAniDigits = null;

			Trunk originatingTrunk = null;
			string originatingAniDigits = null;

			DigitPattern digitPattern = null;

			// Simpler calls could get costed against the SX200 based first outbound record if needed.
			SX2KSMDRRecord firstOutboundRecord = GetFirstOutboundRecord(record);

			// The calling party, calling subscriber and advanced-plan flag are copied from the
			// first outbound record onto this record before the plan is picked, so the subscriber
			// plan found later comes from the party that placed the outbound call. The cast
			// assumes the record is an SX2K record whenever a first outbound record exists.
			if (firstOutboundRecord != null)
			{
				((SX2KSMDRRecord)record).SetUseAdvancedSubscriberPlan(firstOutboundRecord.UseAdvancedSubscriberPlan);

				((SX2KSMDRRecord)record).SetCallingParty(firstOutboundRecord.CallingParty);

				((SX2KSMDRRecord)record).SetCallingSubscriber(firstOutboundRecord.CallingSubscriber);

				if (firstOutboundRecord.CostedRecord != null)
				{
					// The subscriber rate key and subscriber cost from the earlier costed outbound
					// record are carried over. This lets CostRecord keep that subscriber rate key
					// rather than overwrite it, since it only fills the key while it is still
					// empty.
					costed.SubscriberCallRatePKey = firstOutboundRecord.CostedRecord.SubscriberCallRatePKey;
					costed.SubscriberCost = firstOutboundRecord.CostedRecord.SubscriberCost;
				}
			}

			ExtractCallAccountingInfo(record, localNumberMinLength, ref isFromAutoAttendant, ref sysforOriginatingAniDigits, ref originatingTrunk, ref originatingAniDigits);

			CalculateCost(record, useAdvancedSubscriberPlan, localNumberMinLength, isFromAutoAttendant, originatingTrunk, originatingAniDigits, ref digitPattern, ref plan, ref callType, ref rate, ref cost);

			// Check if we have accumulate the BilledSeconds
			if (cost > 0)
			{
				// Billed seconds grow only for records that cost more than zero. Those seconds are
				// what the subscriber plan's minimum duration is compared against during markup.
				costed.BilledSeconds += costed.Record.Parser.CallDurationTotalSecs;
			}

			// Determine whether this is a not-allowed number, as we may need to set costed status, and perhaps indicate toll fraud
			if (digitPattern != null && digitPattern.IsTollFraud)
			{
				costed.TollFraudType = CostingTollFraudType.NumberNotAllowed;
				return;
			}

			// Toll fraud by cost is checked only when the enterprise maximum is above zero, so a
			// maximum of zero turns this check off. A number that is not allowed returns before
			// this point, so it keeps that fraud type even when the cost is also too high.
			if (cost > media.DeviceManager.Enterprise.TollFraudMaxCost && media.DeviceManager.Enterprise.TollFraudMaxCost > 0)
			{
				costed.TollFraudType = CostingTollFraudType.CostAboveMaxAllowed;
			}
		}

		private static bool IsAniDigitsForAutoAttendant(ISMDRRecord record)
		{
			bool isAniDigitsForAutoAttendant = false;

			ISMDRParser currentparser = record.Parser;
			// When the ANI reports a trunk, it is not treated as an auto attendant.
			if (!record.Parser.IsANIContainsTrunkReporting)
			{
				MediaServer sysforAniDigits = null;
				StatisticMgr currentMgr = record.Media.DeviceManager;
				if (!String.IsNullOrEmpty(currentparser.AssocCallIDNode) && currentparser.AssocCallIDNode != currentparser.SysID)
				{
					sysforAniDigits = GetMediaBasedOnSysId(currentMgr, currentparser.AssocCallIDNode);
				}
				if (sysforAniDigits == null && !String.IsNullOrEmpty(currentparser.CallIDNode) && currentparser.CallIDNode != currentparser.SysID)
				{
					sysforAniDigits = GetMediaBasedOnSysId(currentMgr, currentparser.CallIDNode);
				}
				if (sysforAniDigits == null)
				{
					sysforAniDigits = record.Media;
				}

				// See if originating ani digits are an autoattendant
				if (sysforAniDigits != null)
				{
					isAniDigitsForAutoAttendant = sysforAniDigits.GetAutoAttendant(currentparser.ANIDigits) != null;
				}
			}
			return isAniDigitsForAutoAttendant;
		}

		private static MediaServer GetMediaBasedOnSysId(StatisticMgr deviceMgr, string sysId)
		{
			MediaServer mediaBasedOnSysId = null;
			if (deviceMgr != null && !String.IsNullOrEmpty(sysId) && deviceMgr.MediaBySysId.ContainsKey(sysId))
			{
				mediaBasedOnSysId = deviceMgr.MediaBySysId[sysId];
			}
			return mediaBasedOnSysId;
		}

		private static void ExtractCallAccountingInfo(ISMDRRecord record,
														 int localNumberMinLength,
														 ref bool isFromAutoAttendant,
														 ref MediaServer mediaServer,
														 ref Trunk trunk,
														 ref string aniDigits)
		{
			ISMDRParser parser = record.Parser;

			// SR 100934798 - Wrongly cost agent consultation hold.  If ANI digits are a hold port in same switch, then use the original callingPartyTrunk (Case 1).
			// Also, only same switch costing will support CCVs calling into the autoAttendant (Case 2); which will give the ability to enforce restriction groups for this scenario.
			// NOTE: We need to find the extension that the autoattendant is associated with, and use that instead, for consultation hold or transfer.
			//       We don't need to do this for a consultation or transfer of an autoattendant transfer (for example calling into IVR, then pressing blind transfer), as the callingparty is from the autoattendant.

			string ani = parser.ANIDigits;

			// Check inbound intraswitch with originalcallingpartytrunk
			if (!isFromAutoAttendant && record.IsIntraSwitchInboundCall && !parser.IsCalledPartyTrunk)
			{
				// Check consultation with autoattendant.  With autoattendant, advanced configurations have 10 digit invalid ANIDigits
				// We need to use this to determine if this is not an autoattendant scenario
				if (parser.IsANIContainsTrunkReporting || String.IsNullOrEmpty(ani) || ani.Length < localNumberMinLength)
				{
					if (parser.IsANIContainsTrunkReporting)
					{
						// The first ANI character is dropped, and the rest is used as the trunk
						// ID.
						string boardPortChannel = parser.ANIDigits.Substring(1);
						trunk = GetDeviceBasedOnAniDigits(record, DeviceTypes.Trunk, boardPortChannel) as Trunk;
					}
					if (trunk == null || trunk.IsIntraSwitch)
					{
						// Make sure the original trunk is used for intraswitch (avaya->avaya, or elderix ->elderix), when no anidigits or anidigits parse fails.
						// If the trunk is a elderix and the call is a Avaya -> Elderix (not an intraswitch), Elderix will tell us the actual trunk (ANI 1A0) and the previous check code will handle this.
						// Before this fix, the Voice Router trunk was used.
						HashSet<ISMDRRecord> hash = new HashSet<ISMDRRecord>();
						ISMDRRecord previousRecord = record.PreviousRecord;
						// Walks back through earlier records to the first one that came in on a
						// trunk that is not intra-switch, and takes that trunk and ANI as the
						// origin. The set stops the walk on a loop.
						while (previousRecord != null && !hash.Contains(previousRecord))
						{
							Trunk currentTrunk = previousRecord.CallingTrunk;
							ISMDRParser currentparser = previousRecord.Parser;
							if (currentTrunk == null && currentparser.IsCallingPartyTrunk && !currentparser.IsCallingPartyIPTrunk)
							{
								currentTrunk = previousRecord.Media.DeviceManager.GetTrunk(previousRecord.Media.ID, currentparser.NormalizedCallingPartyTrunk);
							}
							if (currentTrunk != null && !currentTrunk.IsIntraSwitch)
							{
								mediaServer = previousRecord.Media;
								trunk = currentTrunk;
								aniDigits = currentparser.ANIDigits;
								break;
							}
							else if (currentparser.IsANIContainsTrunkReporting)
							{
								string boardPortChannel = currentparser.ANIDigits.Substring(1);
								currentTrunk = GetDeviceBasedOnAniDigits(previousRecord, DeviceTypes.Trunk, boardPortChannel) as Trunk;
								if (currentTrunk != null && !currentTrunk.IsIntraSwitch)
								{
									trunk = currentTrunk;
									aniDigits = currentparser.ANIDigits;
									break;
								}
							}

							// Found auto attendant from previous calling party, we don't want to
							// continue processing because the previous calling party is leading
							// to another auto attendant, regardless if the ani digits exist.
							if (!previousRecord.Parser.IsCallingPartyTrunk)
							{
								if (previousRecord.Media != null && previousRecord.Media.GetAutoAttendant(previousRecord.Parser.CallingParty) != null)
								{
									isFromAutoAttendant = true;
									break;
								}
							}

							hash.Add(previousRecord);

							previousRecord = previousRecord.PreviousRecord;
						}
					}
					if (mediaServer == null && trunk != null)
					{
						if (!trunk.IsIntraSwitch && trunk is VoiceTrunk)
						{
							mediaServer = ((VoiceTrunk)trunk).MediaServer;
						}
					}
				}
			}

			// Anything not found by the walk falls back to the record's own values. That means the
			// called trunk for an answered outbound call and the calling trunk otherwise, plus
			// this record's media server and ANI.
			if (trunk == null)
			{
				trunk = record.IsAnsweredOutboundCall ? record.CalledTrunk : record.CallingTrunk;
			}
			if (mediaServer == null)
			{
				mediaServer = record.Media;
			}
			if (String.IsNullOrEmpty(aniDigits))
			{
				aniDigits = parser.ANIDigits;
			}
		}

		private static SX2KSMDRRecord GetFirstOutboundRecord(ISMDRRecord record)
		{
			// For everything we need the OgrTrunk with Local duallistenup (calling or called in that sysId should work) and calling or called trunk is IPTrunk
			// Get First SX2k record if it's an outbound SX2k
			// For InternalCalls to external outbound, the CCV's defined restriction groups will not take into account the restrictions of the external outbound call leading to the internal call at time of insert,
			// This is a data warehouse issue only.  The issue is fixed at time of display, by counting a history of restriction groups for the associated costed records.
			// We cannot consider the history at this point because the outbound record may not be in the Datawarehouse yet. Additionally, in order to get that history, the data would need to be passed via EventData.

			if (record.IsOutboundCall && record.Parser.IsCallingPartyTrunk && record.Parser.IsCalledPartyTrunk)
			{
				HashSet<ISMDRRecord> hash = new HashSet<ISMDRRecord>();
				// The set stops the walk if the chain of earlier records loops. The casts assume
				// every earlier record is an SX2K record, and the local-minimum lookup assumes
				// every one sits on a voice media server.
				for (SX2KSMDRRecord sx2kRecord = (SX2KSMDRRecord)record.PreviousRecord; sx2kRecord != null && !hash.Contains(sx2kRecord); sx2kRecord = (SX2KSMDRRecord)sx2kRecord.PreviousRecord)
				{
					ISMDRParser parser = sx2kRecord.Parser;
					VoiceMediaServer voiceMedia = sx2kRecord.Media as VoiceMediaServer;
					int localNumberMinLength = voiceMedia.PhoneRegionalSettings.LocalNumberMinLength;
					string calledDigits = sx2kRecord.OutboundPulsedDigitsDialed;
					if (parser.IsCallingPartyValid && !parser.IsInboundCall && parser.IsANIValid && parser.IsCalledPartyIPTrunk && !sx2kRecord.IsDuplicateRecord && !String.IsNullOrEmpty(calledDigits) && localNumberMinLength > 0 && calledDigits.Length >= localNumberMinLength)
					{

						Device sysIdForCalledDigits = sx2kRecord.CalledParty.MediaServer; // corresponds to call list node id
						if (sysIdForCalledDigits != null)
						{
							// check if this record's called digits are a known internal extension or agent
							string currentSysId = sysIdForCalledDigits.ID;
							StatisticMgr currentMediaMgr = voiceMedia.DeviceManager;

							Extn currentExtn = currentMediaMgr.GetExtn(currentSysId, calledDigits);
							Agent currentAgent = currentMediaMgr.GetAgentByReportingDN(currentSysId, calledDigits);

							if (currentExtn == null && currentAgent == null)
							{
								return sx2kRecord;
							}
						}
					}
					hash.Add(sx2kRecord);
				}
			}
			return null;
		}

		private static Device GetDeviceBasedOnAniDigits(ISMDRRecord record, DeviceTypes deviceType, string deviceId)
		{
			Device device = null;
			ISMDRParser parser = record.Parser;
			StatisticMgr mediaMgr = record.Media.DeviceManager;

			// The associated call node is tried first, then the call node, then this record's own
			// media server. A node equal to the record's own system ID is skipped, because that
			// case is covered by the last lookup.
			if (!String.IsNullOrEmpty(parser.AssocCallIDNode) && parser.AssocCallIDNode != parser.SysID)
			{
				device = GetDeviceBasedOnSysId(mediaMgr, deviceType, parser.AssocCallIDNode, deviceId); // Might be null, in which case stick with SMDR SysID e.g. if statement below.
			}

			if (device == null && !String.IsNullOrEmpty(parser.CallIDNode) && parser.CallIDNode != parser.SysID)
			{
				device = GetDeviceBasedOnSysId(mediaMgr, deviceType, parser.CallIDNode, deviceId); // Might be null, in which case stick with SMDR SysID e.g. if statement below.
			}

			if (device == null)
			{
				device = GetDeviceBasedOnSysId(mediaMgr, deviceType, record.Media.ID, deviceId);
			}
			return device;
		}

		private static Device GetDeviceBasedOnSysId(StatisticMgr deviceMgr, DeviceTypes deviceType, string sysId, string id)
		{
			Device device = null;

			if (deviceMgr != null && !String.IsNullOrEmpty(sysId))
			{
				string currentSysId = null;
				MediaServer currentMediaServer = GetMediaBasedOnSysId(deviceMgr, sysId);

				// A system ID that maps to no known media server is used as given for the device
				// lookup.
				if (currentMediaServer != null)
				{
					currentSysId = currentMediaServer.ID;
				}
				else
				{
					currentSysId = sysId;
				}

				if (deviceType == DeviceTypes.VoiceExtension)
				{
					device = deviceMgr.GetExtn(currentSysId, id);
				}
				else if (deviceType == DeviceTypes.Trunk)
				{
					device = deviceMgr.GetTrunk(currentSysId, id);
				}
			}
			return device;
		}

		private static bool ShouldCostInboundCallAsInternal(ISMDRRecord record,
															bool isFromAutoAttendant,
															Trunk originatingTrunk,
															string originatingAniDigits,
															int minimumDigits)
		{
			if (record.IsIntraSwitchInboundCall && !isFromAutoAttendant)
			{
				if (originatingTrunk == null || originatingTrunk.IsIntraSwitch)
				{
					// Check to see if this call may actually be an outbound call (external to internal trunks)
					// where the originating intraswitch system may have only been the system that redirected IP telephony.
					// Otherwise, we check to see if it is internal, as an IP inbound is internal via intraswitch (only).
					// We can perform this check after checking the original calling trunk because this only happens when its intraswitch and an IP telephony adapter.
					// We test to see if the anidigits is an internal digits or is zero length, which Mitels send always but avaya does not
					if (!String.IsNullOrEmpty(originatingAniDigits))
					{
						return (originatingAniDigits.Length < minimumDigits);
					}
				}
			}
			return false;
		}

		private static bool ShouldCostOutboundCallAsInternal(ISMDRRecord record,
															 int minimumDigits)
		{
			// An empty dialed-digit string counts as internal for intra-switch outbound calls.
			return record.IsIntraSwitchOutboundCall && ((String.IsNullOrEmpty(record.OutboundPulsedDigitsDialed)) || (record.OutboundPulsedDigitsDialed.Length < minimumDigits));
		}

		/// <summary>
		/// Check if a trunk has costing enabled
		/// </summary>
		/// <param name="trunk">	The trunk to check. </param>
		/// <returns>	true if costing enabled, false if not</returns>
		private static bool IsCostingEnabled(Trunk trunk)
		{
			// Costing counts as enabled only when every trunk group allows it. A trunk with no
			// groups counts as enabled.
			for (int i = 0; i < trunk.TrunkGroups.Count; i++)
			{
				if (!trunk.TrunkGroups[i].IsCostingEnabled)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// This method will take a costed record and mark it up
		/// </summary>
		private static CostedRecord MarkupRecord(CostedRecord record)
		{
			if (record == null)
			{
				return null;
			}

			ISMDRRecord smdrRecord = record.Record;

			// An answered outbound call with no calling party of its own is marked up against the
			// first outbound record's parties. If there is no such record, the record is returned
			// without markup.
			if (smdrRecord.IsAnsweredOutboundCall)
            {
				if (smdrRecord.CallingEmployee == null && smdrRecord.CallingSubscriber == null)
				{
					smdrRecord = GetFirstOutboundRecord(smdrRecord);

					if (smdrRecord == null)
					{
						return record;
					}
				}
			}

			// Markup is applied only when exactly one of employee or subscriber is set on a side.
			// When both are set, that side's markup cost is left untouched.
			if (smdrRecord.CalledEmployee != null && smdrRecord.CalledSubscriber == null)
			{
				record.CalledSubscriberCost = CalculateMarkupCost(smdrRecord.CalledEmployee, record);
			}
			else if (smdrRecord.CalledEmployee == null && smdrRecord.CalledSubscriber != null)
			{
				record.CalledSubscriberCost = CalculateMarkupCost(smdrRecord.CalledSubscriber, record);
			}

			if (smdrRecord.CallingEmployee != null && smdrRecord.CallingSubscriber == null)
			{
				record.CallingSubscriberCost = CalculateMarkupCost(smdrRecord.CallingEmployee, record);
			}
			else if (smdrRecord.CallingEmployee == null && smdrRecord.CallingSubscriber != null)
			{
				record.CallingSubscriberCost = CalculateMarkupCost(smdrRecord.CallingSubscriber, record);
			}

			return record;
		}

		private static double CalculateMarkupCost(Device device, CostedRecord record)
		{
            double cost = record.SubscriberCost;

			SubscriberPlan subscriberPlan = null;

			if (device is Subscriber)
			{
				subscriberPlan = (device as Subscriber).SubscriberPlan;
			}

			if (device is Employee)
			{
				subscriberPlan = (device as Employee).SubscriberPlan;
			}

			if (subscriberPlan != null)
			{
				// A fixed cost above zero replaces the cost outright, with no minimum-duration
				// check, percent markup or ceiling applied.
				if (subscriberPlan.FixedCost > 0)
				{
					cost = (double)subscriberPlan.FixedCost;
					return cost;
				}

				// Markup applies only when the billed seconds reach the plan's minimum. Example: a
				// cost of 2.00 with a 35% markup and a 0.10 fixed markup gives 2.00 + 0.70 + 0.10
				// = 2.80. A ceiling above zero then caps the result at that ceiling.
				if (record.BilledSeconds >= subscriberPlan.MinDurationToCost)
				{
					cost += (cost * subscriberPlan.SimplePercentMarkup) / 100;
					cost += (double)subscriberPlan.FixedCostMarkup;

					// Check ceiling
					if (subscriberPlan.CostCeiling > 0 && cost >= (double)subscriberPlan.CostCeiling)
					{
						cost = (double)subscriberPlan.CostCeiling;
					}
				}
			}
			// Else, the cost will remain as is, i.e. the unmarked up costed record

			return cost;
		}

		/// <summary>
		/// This method will simply send the call received from the callsequencer out to any delegates
		/// who are listening for a completed call to act on it. Nothing special is done here.
		/// </summary>
		/// <param name="sender">who sent this event</param>
		/// <param name="call">a completed call</param>
		protected void OnCallAnalyzedIncomming(object sender, Call call)
		{
			if (OnCallAnalyzed != null)
			{
				OnCallAnalyzed(this, call);
			}
		}

		/// <summary>
		/// This method is intended to combine CostRecord, and CostRecordUsingAdvancedSubscriberPlan into a single more testable method.
		/// </summary>
		private static void CalculateCost(ISMDRRecord record,
											 bool useAdvancedSubscriberPlan,
											 int minimumDigits,
											 bool isFromAutoAttendant,
											 Trunk originatingTrunk,
											 string originatingAniDigits,
											 ref DigitPattern pattern,
											 ref CallAccountingPlan plan,
											 ref CallType callType,
											 ref Rate rate,
											 ref double cost)
		{
			int minDurationToCost = 0;

			if (useAdvancedSubscriberPlan)
			{
				plan = getSubscriberPlan(record);
			}
			else
			{
				plan = GetCarrierPlan(record, originatingTrunk);
			}

			if (plan == null)
			{
				if (Logger.ShouldLog(Level.Warning))
				{
					Logger.Log(Level.Warning, typeof(CallAccountingMgr), "Problem Costing Record: Can not get a carrier plan");
				}
			}
			else
			{
				// Internal costing wins over outbound and inbound. A record is costed as internal
				// when it is flagged internal, when it is an intra-switch outbound call with fewer
				// dialed digits than the local minimum, or when it is an intra-switch inbound call
				// whose originating ANI is shorter than that minimum.
				if (record.IsInternalCall || ShouldCostOutboundCallAsInternal(record, minimumDigits) || ShouldCostInboundCallAsInternal(record, isFromAutoAttendant, originatingTrunk, originatingAniDigits, minimumDigits))
				{
					rate = plan.InternalPatternRoot.Rate;
					callType = plan.InternalPatternRoot.CallType;
				}
				else if (record.IsAnsweredOutboundCall)
				{
					// When no digit pattern matches the dialed digits, the outbound root rate and
					// call type are used instead. The pattern is still returned so the caller can
					// check it for toll fraud.
					pattern = plan.OutboundTree.Traverse(record.OutboundPulsedDigitsDialed);
					if (pattern != null)
					{
						rate = pattern.Rate;
						callType = pattern.CallType;
					}
					else
					{
						rate = plan.OutboundPatternRoot.Rate;
						callType = plan.OutboundPatternRoot.CallType;
					}
				}
				else if (record.Parser.IsInboundCall)
				{
					// Records that are neither internal, answered outbound nor inbound get no rate
					// and no call type, so their cost stays 0.
					callType = plan.InboundPatternRoot.CallType;
					rate = plan.InboundPatternRoot.Rate;

					if (record.DNISDigits != null)
					{
						DNISDigits digits = record.DNISDigits;

						// A DNIS-specific call type or rate replaces the inbound root value only
						// when the plan has one. Otherwise the root value is kept.
						callType = plan.GetDNISCallType(digits) ?? callType;

						rate = plan.GetDNISRate(digits) ?? rate;
					}
				}
			}

			if (plan != null)
			{
				minDurationToCost = plan.MinDurationToCost;
			}

			if (rate != null)
			{
				// The duration passed to the rate is built from whole seconds only, and the plan's
				// minimum duration is zero when there is no plan.
				cost = (double)rate.CostCall(record.Parser.RecordStarted,
							   new TimeSpan(0, 0, 0, record.Parser.CallDurationTotalSecs),
							   minDurationToCost);

				// Round up to nearest cent.
				decimal roundCost = Convert.ToDecimal(cost) * 100;
				// Rounds up to the next whole cent, never down. Example: 1.2345 becomes 123.45
				// cents, floor gives 123, which is below 123.45, so it becomes 124 and the cost is
				// 1.24. A cost already on a whole cent, such as 1.20, is left as it is.
				decimal floorCost = Decimal.Floor(roundCost);
				if (floorCost < roundCost)
				{
					floorCost += 1;
				}
				cost = Convert.ToDouble(floorCost / 100);
			}
		}
	}
}

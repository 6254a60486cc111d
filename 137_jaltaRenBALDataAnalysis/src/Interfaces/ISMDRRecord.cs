/*
 * Declares what one parsed SMDR call record exposes to the analysis layer. It holds the parties it
 * resolved in calling, called and third roles, and many true/false classifications of the call.
 * Credit methods hand counts and durations back to the caller through ref parameters. Records
 * point to their neighbours through PreviousRecord and NextRecord, and to a Call, a record matcher
 * and a call sequencer. PreProcessRecord and PostProcessRecord each return bool. Because the
 * interface extends ISMDRReorderBufferRecord, every implementation also carries the call IDs and
 * timestamps that reorder buffer code reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Sequencer;


using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface ISMDRRecord : IRecord, ISMDRReorderBufferRecord
	{


        #region Properties

        bool ConferencePeg{ get; set; }
        bool IsSystemIDStripedInANI { get; set; }
		/// <summary>
		/// Each party kind appears in three roles (calling, called, third) and all are getter-only,
		/// so callers can read what the record resolved but cannot replace it. CallingParty,
		/// CalledParty and ThirdParty give the same three roles typed as the base Device.
		/// </summary>
		Trunk CallingTrunk{get;}
		Trunk CalledTrunk{get;}
		Trunk ThirdTrunk{get;}
		Extn CallingExtn{get;}
		Extn CalledExtn{get;}
		Extn ThirdExtn{get;}
		Agent CallingAgent{get;}
		Agent CalledAgent{get;}
		Agent ThirdAgent{get;}
		Employee CallingEmployee { get; }
		Employee CalledEmployee { get; }
		Employee ThirdEmployee { get; }
		Subscriber CallingSubscriber { get; }
		Subscriber CalledSubscriber { get; }
		Subscriber ThirdSubscriber { get; }
		Queue DigitsDialedQueue{get;}
		Queue ThirdQueue{get;}
		AgentGrp AnsweringAgentGrp{get;}
		AccCode AccountCode{get;}
		ANIDigits ANIDigits{get;}
		Device CallingParty{get;}
		Device CalledParty{get;}
        Device ThirdParty{get;}
        /// <summary>
        /// Peg flags come in Count and Duration pairs. Among them only CallingPegCount and
        /// CalledPegCount have setters, so these are the only ones outside code can change.
        /// </summary>
        bool CallingPegCount { get; set; }
        bool CallingPegDuration { get; }
        bool QueuePegCount { get; }
        bool QueuePegDuration { get; }
		bool IsVWMCall{get;}
        bool IsVWMCallback { get;}
        int AnsBy{get;}
        bool AgentGrpPegCount {get;}
        bool AgentGrpPegDuration { get;}
        bool CalledPegCount { get; set; }
        bool CalledPegDuration { get;}
        bool ThirdPegCount { get; }
        bool ThirdPegDuration { get; }
        bool AccCodePegCount { get; }
        bool AccCodePegDuration { get; }
        bool ANIPegCount { get; }
        bool ANIPegDuration { get; }
        bool DNISPegCount { get; }
        bool DNISPegDuration { get; }
        bool TransferPegCount { get; }
        bool IsIntraSwitchInboundCall{get;}
        bool IsCalledPartyExternalTrunk { get; }
        bool IsACDCall { get; }
		bool IsAnsweredACDCall{get;}
		bool IsNonACDCall{get;}
		bool IsAnsweredNonACDCall{get;}
		bool IsOutboundCall{get;}
		bool IsAnsweredOutboundCall{get;}
		bool IsIntraSwitchOutboundCall{get;}
		bool IsAnsweredExternalOutboundCall{get;}
		bool IsExternalOutboundCall{get;}
		string OutboundDigitsDialed{get;}
		string OutboundPulsedDigitsDialed{get;}
		string DigitsDialed{get;}
		string PulsedDigitsDialed{get;}
        bool IsAccountCodeEnteredByCaller { get;}
        bool IsAccountCodeEnteredByCalled { get;}
        bool IsInternalCall { get;}
		bool IsNotAnsweredCall{get;}
		bool IsTransferedCall{get;}
		bool IsSupervisedTransferedCall{get;}
		bool IsUnsupervisedTransferedCall{get;}
		bool IsConferencedCall{get;}
		bool IsTransferedConferencedCall{get;}
		bool IsInterflowedCall{get;}
        bool IsInterflowedAbandonedCall { get;}
		bool IsUnavailableCall{get;}
        bool IsUnavailableAbandonedCall { get;}
		bool IsRequeuedCall{get;}
        bool IsContinuingCall { get; }
        bool IsRouteOptimizedCall { get;}
        bool IsPreRouteOptimizedRecord { get;}
        bool IsPostRouteOptimizedRecord {get;}
        bool UseAdvancedSubscriberPlan { get; }
        bool IsAbandonedCall { get; }
        bool IsACDAbandonedCall { get; }
        bool IsForwardedCall { get;}
        bool IsSpeedCall { get; }
        bool IsInformationalRecord { get; }
        bool IsCallator5000 { get; }
        SMDRRecordReturnCodes LastError { get; }
        bool WasSuccessfullyAnalyzed { get; }
        Device PhoneNumber { get; }
        bool IsEHDAOutboundSummaryRecordWithAccountCode { get; }
        bool IsRingGroupOverflowCall { get; }
        bool IsExternalRingGroupOverflowCall { get; }
        bool IsInternalRingGroupOverflowCall { get; }
        bool IsInternalRingGroupDNDOverflowCall{get;}
        bool IsCalledPartyRingGroupOverflowPoint { get; }
      
        #endregion Properties

        #region Methods
        /// <summary>
        /// The Credit methods return bool and write results into the caller's variables through
        /// ref, so pegCount, duration and timeToAns must be definitely assigned before the call.
        /// These overloads differ only in whether time to answer or a second device is also
        /// involved.
        /// </summary>
        bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration);
        bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns);
        bool CreditAnswerACD(Device device, Device SecondaryDevice, ref bool pegCount, ref int duration, ref int timeToAns);
        bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration);
        bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns);
        /// <summary>
        /// This is the only Credit method that also takes an IMedia.
        /// </summary>
        bool CreditAnswerOutbound(Device device, IMedia media, ref bool pegCount, ref int duration);
        bool CreditAbandonned(Device device, ref bool pegCount, ref int duration);
        bool CreditACDAbandonned(Device device, ref bool pegCount, ref int duration);
        bool CreditRequeued(Device device, ref bool pegCount);
        bool CreditRequeued(Device device, ref bool pegCount, ref int timeToRequeue);
        bool CreditInterflowed(Device device, ref bool pegCount, ref int duration);
        bool CreditUnavailable(Device device, ref bool pegCount, ref int duration);
        /// <summary>
        /// These four take just the device and report only through their bool result, with no ref
        /// outputs.
        /// </summary>
        bool CreditTransferredOut(Device device);
        bool CreditTransferredIn(Device device);
        bool CreditConferenced(Device device);
        bool CreditAccountCode(Device device);
        /// <summary>
        /// Returned as a HashSet, so a device that fills several roles in the record appears once
        /// under Device's equality.
        /// </summary>
        HashSet<Device> GetUniqueDevicesToCredit();
        bool PreProcessRecord();
        bool PostProcessRecord();
        #endregion Methods
        #region Backwards Compatibility

        /// <summary>
        /// Both links are settable, so records can be chained to their neighbours. The interface
        /// does not keep PreviousRecord and NextRecord consistent with each other; that falls to
        /// whoever sets them.
        /// </summary>
        ISMDRRecord PreviousRecord { get; set; }
        ISMDRRecord NextRecord { get; set; }

		string UniqueID { get; set; }

		int SequenceNum { get; set; }
		/// <summary>
		/// AssociatedCall and RecordMatcher can be assigned from outside, while CallSequencer is
		/// getter-only and must be supplied by the implementation itself.
		/// </summary>
		Call AssociatedCall { get; set; }
        IRecordMatcher RecordMatcher { get; set; }
        ICallSequencer CallSequencer { get; }

        #endregion

        /// <summary>
        /// Increments the Time to the SMDR Record by the provided timespan.
        /// </summary>
        void AdjustTime(TimeSpan ts);

        Device AttendantConsole { get; set; }

        Device AutoAttendant { get; set; }
        bool IsCredited { get; set; }
        CostedRecord CostedRecord { get; set; }
        bool IsInternalCallToOrganisation { get; }
        bool IsInternalCallForSupervisedTransferringToCalledPartyFromTrunk { get; }
        bool IsContinuingCallRecord { get; set; }
        bool IsContinuingCallRecordForSameCall();
        bool IsDNISToBePegged();
        /// <summary>
        /// This overload also receives the records already processed, so the check can look beyond
        /// this record.
        /// </summary>
        bool IsDNISToBePegged(List<ISMDRRecord> alreadyProcessed);
        bool IsTransferInToBePegged { get; }
        bool ShouldUseConversationMetadata();
        bool IgnoreForTrace { get; }
    }
}

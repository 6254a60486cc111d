using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
  /// <summary>
  /// Fake call record for tests: only the flags, parties and peg settings tests assign are live,
  /// and most processing and crediting members throw NotImplementedException so an unexpected call
  /// fails the test loudly.
  /// </summary>
  class TestingSmdrRecord : ISMDRRecord
  {
    /// <summary>
    /// Fixed once per instance, so InstanceID stays the same for the life of the record and differs
    /// between records.
    /// </summary>
    private readonly Guid guid = Guid.NewGuid();

    /// <summary>
    /// Defaults describe an answered call of type Answer, so a test only sets what differs from
    /// that case.
    /// </summary>
    public TestingSmdrRecord()
    {
      IsAnswered = true;
      RecordType = RecordTypes.Answer;
      // A parser is always present so code that reads Parser, such as TestingTrunk.CreditDevice,
      // gets a non-null value unless a test replaces it.
      Parser = new TestingSmdrParser();
    }

    #region IRecord Members

    /// <summary>
    /// Tests are expected to drive crediting directly rather than run the record through the full
    /// processing cycle.
    /// </summary>
    public bool ProcessRecord()
    {
      throw new NotImplementedException();
    }

    public void ResetRecord()
    {
      throw new NotImplementedException();
    }

    public Guid InstanceID
    {
      get { return guid; }
    }

    public MediaServer Media { get; set; }

    public bool IsCalledPartyExternalTrunk
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsVWMCall { get; set; }

    public bool IsVWMCallback { get; set; }

    #endregion


    public RecordTypes RecordType { get; set; }

    public bool IsEHDAOutboundSummaryRecordWithAccountCode { get; set; }

    // not required
    public bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }
    public bool CreditAnswerACD(Device device, Device secondaryDevice, ref bool pegCount, ref int duration, ref int timeToAns)
    {
      throw new NotImplementedException();
    }

    public bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
    {
      throw new NotImplementedException();
    }

    public bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
    {
      throw new NotImplementedException();
    }

    public bool CreditAnswerOutbound(Device device, IMedia media, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditAbandonned(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditACDAbandonned(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditRequeued(Device device, ref bool pegCount)
    {
      throw new NotImplementedException();
    }

    public bool CreditRequeued(Device device, ref bool pegCount, ref int timeToRequeue)
    {
      throw new NotImplementedException();
    }

    public bool CreditInterflowed(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditUnavailable(Device device, ref bool pegCount, ref int duration)
    {
      throw new NotImplementedException();
    }

    public bool CreditTransferredOut(Device device)
    {
      throw new NotImplementedException();
    }

    public bool CreditTransferredIn(Device device)
    {
      throw new NotImplementedException();
    }

    public bool CreditConferenced(Device device)
    {
      throw new NotImplementedException();
    }

    public bool CreditAccountCode(Device device)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Builds the distinct, non-null set of the three parties. A device that fills two roles is
    /// credited once; with no parties set the result is empty.
    /// </summary>
    public HashSet<Device> GetUniqueDevicesToCredit()
    {
      HashSet<Device> uniqueValues = new HashSet<Device> { CallingParty, CalledParty, ThirdParty };
      // The collection initializer adds null for each unset party, so null is removed after the
      // set is built.
      uniqueValues.Remove(null);
      return uniqueValues;
    }

    public bool PreProcessRecord()
    {
      throw new NotImplementedException();
    }

    public bool PostProcessRecord()
    {
      throw new NotImplementedException();
    }

    public void AdjustTime(TimeSpan ts)
    {
      throw new NotImplementedException();
    }

    public bool ConferencePeg
    {
      get
      {
        throw new NotImplementedException();
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    public bool IsSystemIDStripedInANI
    {
      get
      {
        throw new NotImplementedException();
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    public ISMDRParser Parser { get; set; }

    /// <summary>
    /// The typed party views below are casts of the three party slots and return null when the slot
    /// holds another device type or is unset.
    /// </summary>
    public Trunk CallingTrunk
    {
      get { return CallingParty as Trunk; }
    }

    public Trunk CalledTrunk
    {
      get { return CalledParty as Trunk; }
    }

    public Trunk ThirdTrunk
    {
      get { return ThirdParty as Trunk; }
    }

    public Extn CallingExtn
    {
      get { return CallingParty as Extn; }
    }

    public Extn CalledExtn
    {
      get { return CalledParty as Extn; }
    }

    public Extn ThirdExtn
    {
      get { return ThirdParty as Extn; }
    }

    public Agent CallingAgent
    {
      get { return CallingParty as Agent; }
    }

    public Agent CalledAgent
    {
      get { return CalledParty as Agent; }
    }

    public Agent ThirdAgent
    {
      get { return ThirdParty as Agent; }
    }

    public Employee CallingEmployee
    {
      get { return CallingParty as Employee; }
    }

    public Employee CalledEmployee
    {
      get { return CalledParty as Employee; }
    }

    public Employee ThirdEmployee
    {
      get { return ThirdParty as Employee; }
    }

    public Subscriber CallingSubscriber
    {
      get { return CallingParty as Subscriber; }
    }

    public Subscriber CalledSubscriber
    {
      get { return CalledParty as Subscriber; }
    }

    public Subscriber ThirdSubscriber
    {
      get { return ThirdParty as Subscriber; }
    }

    /// <summary>
    /// Set on its own, unlike ThirdQueue, which is a cast of ThirdParty.
    /// </summary>
    public Queue DigitsDialedQueue { get; set; }

    public Queue ThirdQueue
    {
      get { return ThirdParty as Queue; }
    }

    public AgentGrp AnsweringAgentGrp { get; set; }

    public AccCode AccountCode { get; set; }

    public ANIDigits ANIDigits{ get; set; }

    public DNISDigits DNISDigits{ get; set; }

    public Device CallingParty { get; set; }

    public Device CalledParty { get; set; }

    public Device ThirdParty { get; set; }

    public bool CallingPegCount { get; set; }

    public bool CallingPegDuration { get; set; }

    public bool QueuePegCount { get; set; }

    public bool QueuePegDuration { get; set; }

    public int AnsBy {get; set; }

    public bool AgentGrpPegCount { get; set; }

    public bool AgentGrpPegDuration { get; set; }

    public bool CalledPegCount { get; set; }

    public bool CalledPegDuration { get; set; }

    public bool ThirdPegCount { get; set; }

    public bool ThirdPegDuration { get; set; }

    public bool AccCodePegCount { get; set; }

    public bool AccCodePegDuration { get; set; }

    public bool ANIPegCount { get; set; }

    public bool ANIPegDuration { get; set; }

    public bool DNISPegCount { get; set; }

    public bool DNISPegDuration { get; set; }

    public bool TransferPegCount
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsIntraSwitchInboundCall { get; set; }

    public bool IsACDCall { get; set; }

    public bool IsAnswered { get; set; }

    public bool IsAnsweredACDCall { get; set; }

    public bool IsNonACDCall { get; set; }

    public bool IsAnsweredNonACDCall { get; set; }

    public bool IsOutboundCall { get; set; }

    public bool IsAnsweredOutboundCall { get; set; }

    public bool IsIntraSwitchOutboundCall { get; set; }

    public bool IsAnsweredExternalOutboundCall { get; set; }

    public bool IsExternalOutboundCall { get; set; }

    public bool IsRingGroupOverflowCall { get; set; }

    public bool IsExternalRingGroupOverflowCall { get; set; }

    public bool IsInternalRingGroupOverflowCall { get; set; }

    public bool IsInternalRingGroupDNDOverflowCall { get; set; }

    public bool IsCalledPartyRingGroupOverflowPoint { get; set; }

    public string OutboundDigitsDialed { get; set; }

    public string OutboundPulsedDigitsDialed { get; set; }

    public string DigitsDialed
    {
      get { throw new NotImplementedException(); }
    }

    public string PulsedDigitsDialed
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsAccountCodeEnteredByCaller { get; set; }

    public bool IsAccountCodeEnteredByCalled { get; set; }

    public bool IsInternalCall { get; set; }

    public bool IsNotAnsweredCall { get; set; }

    #region - Properties added for Callvantage -
    /// <summary>
    /// Is this a Transfered Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsTransferedCall { get; set; }

    /// <summary>
    /// Is this a Supervised Transfered Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsSupervisedTransferedCall { get; set; }


    /// <summary>
    /// Is this a UnSupervised Transfered Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsUnsupervisedTransferedCall { get; set; }

    /// <summary>
    /// Is this a Conferenced Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsConferencedCall { get; set; }

    /// <summary>
    /// Is this a Transfered Conferenced Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsTransferedConferencedCall { get; set; }

    /// <summary>
    /// Is this a Interfloed Call - to be used for 
    /// CallVantage only (Different from Interflow as the 
    /// count is handled differently for the hunt groups and the queues
    /// </summary>
    public bool IsInterflowedCall { get; set; }

    /// <summary>
    /// Is this a Interflowed Abandoned Call - to be used for 
    /// Callvantage only - 3000
    /// </summary>
    public bool IsInterflowedAbandonedCall { get; set; }


    /// <summary>
    /// Is this a Unavailable Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsUnavailableCall { get; set; }

    /// <summary>
    /// Is this a Unavailable By Routing Abandoned Call - to be used for 
    /// Callvantage only - 3000 
    /// </summary>
    public bool IsUnavailableAbandonedCall { get; set; }

    /// <summary>
    /// Is this a Requeued Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsRequeuedCall { get; set; }

    /// <summary>
    /// Is this a Continuing Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsContinuingCall { get; set; }

    /// <summary>
    /// Is this a Route Optimized Call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsRouteOptimizedCall { get; set; }

    /// <summary>
    /// Is this a Pre Route Optimized Record - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsPreRouteOptimizedRecord { get; set; }

    /// <summary>
    /// Is this a Post Route Optimized Record - to be used for 
    /// Callvantage only
    /// </summary>
    public bool IsPostRouteOptimizedRecord { get; set; }

    /// <summary>
    /// Use Advanced Subscriber plan when processing 
    /// records for this call - to be used for 
    /// Callvantage only
    /// </summary>
    public bool UseAdvancedSubscriberPlan { get; set; }

    #endregion

    /// <summary>
    /// For Merlin Attendant console and Ring groups only indicates if a
    /// general call has been abandoned
    /// </summary>
    public bool IsAbandonedCall { get; set; }

    /// <summary>
    /// For Merlin Attendant console and Ring groups only indicates if a
    /// ACD call has been abandoned
    /// </summary>
    public bool IsACDAbandonedCall { get; set; }

    /// <summary>
    /// For Merlin Attendant console and Ring groups only indicates if 
    /// this is a forwarded CLEC call
    /// </summary>
    public bool IsForwardedCall { get; set; }

    public bool IsSpeedCall { get; set; }

    public bool IsInformationalRecord { get; set; }

    public SMDRRecordReturnCodes LastError { get; set; }

    public bool WasSuccessfullyAnalyzed { get; set; }

    public Device PhoneNumber { get; set; }

    public ISMDRRecord PreviousRecord { get; set; }

    public ISMDRRecord NextRecord { get; set; }

    #region ISMDRReorderBufferRecord Members

    public string UniqueID { get; set; }

    public int SequenceNum { get; set; }

    public Call AssociatedCall { get; set; }

    public IRecordMatcher RecordMatcher { get; set; }

    public ICallSequencer CallSequencer { get; set; }

    #endregion

    public Device AttendantConsole { get; set; }

    public Device AutoAttendant { get; set; }

    public bool IsCredited { get; set; }

    #region - Costing -
    /// <summary>
    /// Record cost amount
    /// </summary>
    public CostedRecord CostedRecord { get; set; }
    
    /// <summary>
    /// Is this an internal call from one site to another site on the same server - to 
    /// be used for Callvantage only
    /// </summary>
    public bool IsInternalCallToOrganisation
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsInternalCallForSupervisedTransferringToCalledPartyFromTrunk
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsContinuingCallRecord { get; set; }

    /// <summary>
    /// Always reports success so continuing-call checks never block a test.
    /// </summary>
    public bool SetContinuingCallRecord()
    {
      return true;
    }

    public bool IsContinuingCallRecordForSameCall()
    {
      return true;
    }

    /// <summary>
    /// Starts the recursive check with an empty list of already processed records.
    /// </summary>
    public bool IsDNISToBePegged()
    {
      List<ISMDRRecord> alreadyProcessed = new List<ISMDRRecord>();
      return IsDNISToBePegged(alreadyProcessed);
    }

    /// <summary>
    /// Always pegs DNIS, whatever records are passed.
    /// </summary>
    public bool IsDNISToBePegged(List<ISMDRRecord> alreadyProcessed)
    {
      return true;
    }
    #endregion Costing

    /// <summary>
    /// These call identity values have private setters and nothing here assigns them, so they keep
    /// their defaults: empty DateTime, null strings, '\0' and false.
    /// </summary>
    public DateTime RecordGenerated
    {
      get; private set;
    }

    public string CallID
    {
      get; private set;
    }

    public string AssocCallID
    {
      get; private set;
    }

    public char CallIDSeq
    {
      get; private set;
    }

    public DateTime RecordStarted
    {
      get; private set;
    }

    public bool IsAssocCallIDValid
    {
      get; private set;
    }

    public bool IsCallIDValid
    {
      get; private set;
    }

    public int ReplaySequenceNumber
    {
      get; set;
    }

    public RBCall ReorderBufferCall
    {
      get; set;
    }

    public bool IsConferencedInternal
    {
      get { throw new NotImplementedException(); }
    }

    public bool IsCallator5000
    {
      get
      {
        throw new NotImplementedException();
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    public bool IsTransferInToBePegged
    {
      get;
      // Never set within this class, so it reads false.
      protected set;
    }

    /// <summary>
    /// Always false, so conversation metadata is never used for this record.
    /// </summary>
    public bool ShouldUseConversationMetadata()
    {
      return false;
    }

    public bool IgnoreForTrace { get; set; }
  }
}

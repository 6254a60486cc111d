/*
 * Declares two sets of read-only boolean flags that classify a parsed record's event.
 * IACDFunctionCode covers agent login, DND, make busy, ringing, answer, hold, idle and work-timer
 * events, plus queue, agent group, date, PBX, call-detail, recording and raw events.
 * IMiTAIFunctionCode covers MiTAI request and confirmation pairs for login, DND and make busy,
 * sync start, finish and per-device sync events, and stream events. IACDParser inherits
 * IACDFunctionCode, so one parser object answers these questions about the line it parsed.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IACDFunctionCode
	{
		 bool IsAgentLoginEvent { get; }
		 bool IsAgentLogoutEvent { get;}
		 bool IsAgentSetDNDEvent { get;}
		 bool IsAgentRemoveDNDEvent { get;}
		 bool IsAgentSetMKBEvent { get;}
		 bool IsAgentRemoveMKBEvent { get;}
		 bool IsAgentRingingEvent { get;}
		 bool IsAgentStopRingingEvent { get;}
		 bool IsAgentAnsACDEvent { get;}
		 bool IsAgentAnsNonACDEvent { get;}
		 bool IsAgentOutboundEvent { get;}
		 bool IsAgentIdleEvent{get;}				
		 bool IsAgentNonIdleEvent{get;}
		 bool IsAgentWorktimerEvent { get;}
		 bool IsAgentRemoveWorktimerEvent { get;}
		 bool IsAgentHoldEvent { get; }
		 bool IsAgentRetrieveHoldEvent { get; }
		 bool IsAgentHoldAbdnEvent { get;}
		 bool IsAgentAnsNetACDEvent {get;}
		 bool IsQueueEvent { get; }
		 bool IsAgentGrpEvent { get;}
		 bool IsDateEvent { get; }
		 bool IsPBXEvent { get; }
		 /// <summary>
		 /// A second PBX check that adds a time condition to IsPBXEvent above.
		 /// </summary>
		 bool IsPBXEventWithValidTime { get;}

		 bool IsMiTAIRequestEvent { get; }
		 bool IsAgentNetworkEvent { get; }
		 bool IsClientCallDetailEvent { get; }
		 bool IsEventWithValidDateTime { get; }
		 bool IsClientCallAnnotationEvent { get;}
		 bool IsCallRecordingEvent { get; }
		 bool IsRawOAIEvent {get;}

		 bool IsExtnCallClassificationCode { get;}
		 bool IsVWMEvent {get;}
		 /// <summary>
		 /// Named as a state indicator rather than an event, unlike most members here.
		 /// </summary>
		 bool IndicatesAgentInService {get;}
	}

	 public interface IMiTAIFunctionCode
	 {
		  bool IsMiTAIAgentRingingEvent { get;}

		  bool IsMiTAIQueueSetDNDReqEvent { get;}
		  bool IsMiTAIQueueSetDNDEvent { get;}
		  bool IsMiTAIQueueRemoveDNDReqEvent { get; }
		  bool IsMiTAIQueueRemoveDNDEvent { get;}
		  bool IsMiTAIAnyQueueDNDEvent { get;}

		  bool IsMiTAIAgentLoginReqEvent { get;}
		  bool IsMiTAIAgentLoginEvent { get;}
		  bool IsMiTAIAgentLogoutReqEvent { get;}
		  bool IsMiTAIAgentLogoutEvent {get;}

		  bool IsMiTAIAgentSetMKBReqEvent { get;}
		  bool IsMiTAIAgentSetMKBEvent{get;}
		  bool IsMiTAIAgentRemoveMKBReqEvent{get;}
		  bool IsMiTAIAgentRemoveMKBEvent{get;}

		  bool IsMiTAIAgentSetDNDReqEvent{get;}
		  bool IsMiTAIAgentSetDNDEvent{get;}
		  bool IsMiTAIAgentRemoveDNDReqEvent{get;}
		  bool IsMiTAIAgentRemoveDNDEvent{get;}

		  bool IsMiTAIAgentSyncQueueEvent{get;}
		  bool IsMiTAIAgentSyncAgentGrpEvent{get;}
		  bool IsMiTAIAgentSyncAgentEvent{get;}

		  bool IsMiTAISyncFinishEvent{get;}
		  bool IsMiTAISyncStartEvent{get;}
		  bool IsMiTAISyncEvent{get;}

		  /// <summary>
		  /// The stream flags and the CallControlEvent string sit together here. The string is the
		  /// only non-boolean member of this interface.
		  /// </summary>
		  bool IsPFMiTAIStreamEvent{get;}
		  bool IsCallControlEventValid{get;}
		  string CallControlEvent{get;}

		  bool IsPFMiTAIStreamInfoEvent{get;}
		  bool IsMitaiJustBeforeMidnight { get;}

    }
}

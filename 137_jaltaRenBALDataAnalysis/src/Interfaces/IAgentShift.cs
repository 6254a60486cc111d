/*
 * Summarizes one agent login shift. It gives login and logout times and count/duration pairs for
 * DND, make busy, work timer and ringing. It also gives ACD, non-ACD and outbound calls, each with
 * a hold pair. Within this interface the External... counters, LoggedInNotPresentDuration and
 * RequeueCount are the only settable members.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	 public interface IAgentShift : IData
	 {
		  Agent Agent { get; }
		  Extn Extn { get; }

		  DateTime Login { get; }
		  DateTime Logout { get; }
		  int ShiftDuration{get;}

		  int DNDCount { get; }
		  int DNDDuration { get; }
		  int MKBCount { get; }
		  int MKBDuration { get; }
		  int WTCount { get; }
		  int WTDuration { get; }
		  int RingingACDCount { get; }
		  int RingingACDDuration { get; }

		  int ACDCount { get; }
          int ShortACDCount { get; }
          int ACDDuration { get; }
		  int HoldACDCount { get; }
		  int HoldACDDuration { get; }

		  int NonACDCount { get; }
		  int NonACDDuration { get; }
		  int HoldNonACDCount { get; }
		  int HoldNonACDDuration { get; }

		  int OutCount { get; }
		  int OutDuration { get; }
		  int HoldOutCount { get; }
		  int HoldOutDuration { get; }

		  int ExternalACDCount { get; set; }
		  int ExternalACDDuration { get; set; }
		  int ExternalNonACDCount { get; set; }
		  int ExternalNonACDDuration { get; set; }
		  int ExternalOutboundCount { get; set; }
		  int ExternalOutboundDuration { get; set; }

		  double AvgACDDuration { get;}

		  /// <summary>
		  /// Takes a time and a forceCredit flag. It is grouped with the four LastCredited members
		  /// that follow.
		  /// </summary>
		  void CreditShift(DateTime time,  bool forceCredit);
				

		  DateTime LastCreditedTime { get;}		
		  AgentStates LastCreditedState { get;}		
		  int LastCreditedDuration { get;}		
		  bool LastCreditedPegCount { get;}
		  
		  int LoggedInNotPresentDuration { get; set; }
		  
		  /// <summary>
		  /// Occupancy is exposed as an int, while AvgACDDuration above is a double.
		  /// </summary>
		  int Occupancy { get; }
		  int RequeueCount{get;set;} 
	 }
}

/*
 * Extends IParser with the fields of an SMDR call record. These include record, generation and
 * start times, date parts and the AM/PM character, and call duration in parts and in total. They
 * also cover time to answer, digits dialed, the calling, called and third parties, account code,
 * ANI and DNIS digits, call IDs and single-character flags. The settable members are the three
 * DateTime values, Year, TimeToAnswer, TimeToAnswerSecs, ANIDigits, DefaultANIAreaCode and
 * DNISDigits. SetCallDuration takes seconds.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{

	 public interface ISMDRParser : IParser
	 {
		  DateTime RecordTime { get; set; }
		  DateTime RecordGenerated { get; set; }
		  DateTime RecordStarted { get; set; }
		  int Year { get; set; }
		  int Month { get; }
		  int Day { get; }
		  char AMPM { get; }

		  /// <summary>
		  /// IsCallDurationBlank comes before the duration parts and their total.
		  /// </summary>
		  bool IsCallDurationBlank { get; }
		  int CallDurationHours { get; }
		  int CallDurationMins { get; }
		  int CallDurationSecs { get; }
		  int CallDurationTotalSecs { get; }
		  /// <summary>
		  /// Time to answer is available both as text and as a seconds count, and both are
		  /// settable.
		  /// </summary>
		  string TimeToAnswer { get; set; }
		  int TimeToAnswerSecs { get; set; }
		  
		  string DigitsDialed { get; }
		  
		  bool DoesDigitsDialedContainQueueReporting { get; }
		  /// <summary>
		  /// One of two methods declared here. It takes a StatisticMgr and a node string, while the
		  /// neighbouring digit checks are plain properties.
		  /// </summary>
		  bool DoesDigitsDialedContainRingGroup(jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr mgr, string node);
		  bool DoesDigitsDialedStartWithQueue{ get; }
		  string[] DigitsDialedParsed { get; }
		  bool IsDigitsDialedValid { get; }
		  string AnsweringAgentGrp { get; }
		  
		  char CallCompletionFlag { get; }
		  /// <summary>
		  /// Calling, called and third parties each get valid, trunk, IP-trunk and queue checks
		  /// plus a normalized trunk string. Only calling and called also have a hot-desk check.
		  /// </summary>
		  string CallingParty { get; }
		  bool IsCallingPartyValid { get; }
		  bool IsCallingPartyTrunk { get; }
		  bool IsCallingHotDeskUserValid { get; }
		  bool IsCallingPartyIPTrunk { get; }
		  bool IsCallingPartyQueue { get; }
		  string NormalizedCallingPartyTrunk { get; }

		  string CalledParty { get; }
		  bool IsCalledPartyValid { get; }
		  bool IsCalledPartyTrunk { get; }
		  bool IsCalledHotDeskUserValid { get; }

		  bool IsCalledPartyIPTrunk { get; }
		  string NormalizedCalledPartyTrunk { get; }		  
		  bool IsCalledPartyQueue { get; }
		  char TransConfFlag { get; }
		  string ThirdParty { get; }
		  bool IsThirdPartyValid { get; }
		  bool IsThirdPartyTrunk { get; }
		  bool IsThirdPartyIPTrunk { get; }
		  string NormalizedThirdPartyTrunk { get; }
		  bool IsThirdPartyQueue { get; }
		  bool IsAccCodeValid { get; }
		  string AccCode { get; }
		  string NormalizedAccCode { get; }
		  char RouteOptFlag { get; }
		  bool IsSysIDValid { get; }
		  string SysID { get; }	
		  string ANIDigits { get; set; }
		  string DefaultANIAreaCode { get; set; }
		  bool IsANIValid { get; }
		  string ANIAreaCode { get; }
		  string ANIAreaOfficeCode { get; }		  
		  string DNISDigits { get; set; }
		  bool IsDNISDigitsValid { get; }
		  /// <summary>
		  /// CallID is exposed whole and as CallIDNode and the single-character CallIDSeq.
		  /// AssocCallID has a node part only.
		  /// </summary>
		  string CallID { get; }
		  bool IsCallIDValid { get; }
		  string CallIDNode { get; }
		  char CallIDSeq { get;}
		  string AssocCallID { get;}
		  string AssocCallIDNode { get;}
		  bool IsAssocCallIDValid { get; }
		  bool IsRouteOptimizedIncomplete { get; }
		  bool IsInboundCall { get; }
		  bool IsExternalOut { get; }
		  bool IsAnsweredCall { get; }
		  bool IsBusy { get; }
		  SMDRParserErrors LastError { get; }
		  SMDRFormat Format { get; }
		  bool IsNotExtendedFormat { get; }

		  char AttendantFlag { get; }
		  bool IsAttendantFlagSet { get; }
		  char SpeedForwardCallFlag { get; }
		  string LdnCalled { get; }
		  string BChannelTransferIdentifier { get; }
		  char CallPriorityLevel { get; }
		  string CallingHotDeskUser { get; }
		  string CalledHotDeskUser { get; }
		  /// <summary>
		  /// Takes a duration in seconds, whereas the duration properties above are read-only.
		  /// </summary>
		  void SetCallDuration(int seconds);

		  bool IsANIContainsTrunkReporting { get; }
		  bool IsTimeStamp { get; }
	 }
}

/*
 * Defines the numeric identifiers for every data variable, grouped into blocks by thousands, plus
 * the variable categories and the message display effects. Within a block the values are implicit,
 * so each member is the block's base plus its position. Inserting a member mid-block therefore
 * renumbers every later member of that block.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	public enum eVARIABLE_NAME
	{
		/// <summary>
		/// The agent block starts at 1000 and later members count up by one, so agtDataMKBCode is
		/// 1008.
		/// </summary>
		agtDataName					=	1000,
		agtDataReporting,
		agtDataMediaServer,
		agtDataExtension,
		agtDataAvailableState,
		agtDataEventState,
		agtDataEventStartTime,
		agtDataTimeinState,
		agtDataMKBCode,
		/// <summary>
		/// Agent shift values restart at 2000, and with 27 members the block ends at
		/// agtSHIFTDataAgentUnavailablePercent, 2026.
		/// </summary>
		agtSHIFTDataName					=	2000,
		agtSHIFTDataReporting,
		agtSHIFTDataMediaServer,
		agtSHIFTDataExtension,
		agtSHIFTDataLoginTime,
		agtSHIFTDataLogoutTime,
		agtSHIFTDataACDCount,
		agtSHIFTDataACDTime,
		agtSHIFTDataHoldACDCount,
		agtSHIFTDataHoldACDTime,
		agtSHIFTDataNonACDCount,
		agtSHIFTDataNonACDTime,
		agtSHIFTDataNonACDHoldCount,
		agtSHIFTDataNonACDHoldTime,
		agtSHIFTDataOutboundCount,
		agtSHIFTDataOutboundTime,
		agtSHIFTDataOutboundHoldCount,
		agtSHIFTDataOutboundHoldTime,
		agtSHIFTDataMKBCount,
		agtSHIFTDataMKBTime,
		agtSHIFTDataShiftDuration,
		agtSHIFTDataShortACDCount,
		agtSHIFTDataWorkTimerTime,
		agtSHIFTDataDNDCount,
		agtSHIFTDataDNDTime,
		agtSHIFTDataAverageHandledCalls,
		agtSHIFTDataAgentUnavailablePercent,

		/// <summary>
		/// Employee values run from 3000 to 3007, ending at empDataMediaType.
		/// </summary>
		empDataName					=	3000,
		empDataReporting,
		empDataAvailableState,
		empDataEventState,
		empDataEventStartTime,
		empDataTimeinState,
		empDataMKBCode,
		empDataMediaType,

		/// <summary>
		/// Extension values run from 4000 to 4007, ending at extDataMKBCode.
		/// </summary>
		extDataAgentName				=	4000,
		extDataAgentID,
		extDataExtension,
		extDataAvailableState,
		extDataEventState,
		extDataEventStartTime,
		extDataTimeinState,
		extDataMKBCode,

		/// <summary>
		/// Queue values span 5000 to 5052, with qDataDialOutOfQueue at 5026 and qDataCallsOffered
		/// last.
		/// </summary>
		qDataName					=	5000,
		qDataReporting,
		qDataState,
		qDataMediaServer,
		qDataAgentsAvailable,
		qDataACDCount,
		qDataCallsWaiting,
		qDataIdleCount,
		qDataLongestWaiting,
		qDataNonACDCount,
		qDataOutboundCount,
		qDataRemoteCallsWaitingCount,
		qDataRemoteLongestWaiting,
		qDataUnavailableCount,
		qDataAbandonedCalls,
		qDataAnsweredCalls,
		qDataAnswerBy1perc,
		qDataAnswerBy2perc,
		qDataAnswerBy3perc,
		qDataAnswerBy4perc,
		qDataAnsweredPercentage,
		qDataAverageTalkTime,
		qDataAverageTimeToAbandon,
		qDataAverageTimeToAnswer,
		qDataCurrentUnavailable,
		qDataInterflowedCalls,
		qDataDialOutOfQueue,
		qDataRequeuedCalls,
		qDataServiceLevel,
		qDataTotalTalkTime,
		qDataTotalUnavailable,
		qDataTotalAbandonedPercentage,
		qDataLastHourOffered,
		qDataLastHourTimeToAnswer,
		qDataLastHourAnsweredPercentage,
		qDataLastHourTSF,
		qDataLastHourAnsweredCalls,
		qDataLastHourAbandoned,
		qDataLastHourInterflowed,
		qDataLastHourUnavailable,
		qDataLastHourTalkTime,
		qDataLastHourAbandonedPercentage,
		qDataLast15MinsOffered,
		qDataLast15MinsTimeToAnswer,
		qDataLast15MinsAnsweredPercentage,
		qDataLast15MinsTSF,
		qDataLast15MinsAnsweredCalls,
		qDataLast15MinsAbandoned,
		qDataLast15MinsInterflowed,
		qDataLast15MinsUnavailable,
		qDataLast15MinsTalkTime,
		qDataLast15MinsAbandonedPercentage,
		qDataCallsOffered,

		/// <summary>
		/// Queue group values span 6000 to 6049. The block lacks the queue block's State,
		/// MediaServer and DialOutOfQueue members, so offsets don't line up: qDataAgentsAvailable
		/// is 5004 but qgrpDataAgentsAvailable is 6002.
		/// </summary>
		qgrpDataName					=	6000,
		qgrpDataReporting,
		qgrpDataAgentsAvailable,
		qgrpDataACDCount,
		qgrpDataCallsWaiting,
		qgrpDataIdleCount,
		qgrpDataLongestWaiting,
		qgrpDataNonACDCount,
		qgrpDataOutboundCount,
		qgrpDataRemoteCallsWaitingCount,
		qgrpDataRemoteLongestWaiting,
		qgrpDataUnavailableCount,
		qgrpDataAbandonedCalls,
		qgrpDataAnsweredCalls,
		qgrpDataAnswerBy1perc,
		qgrpDataAnswerBy2perc,
		qgrpDataAnswerBy3perc,
		qgrpDataAnswerBy4perc,
		qgrpDataAnsweredPercentage,
		qgrpDataAverageTalkTime,
		qgrpDataAverageTimeToAbandon,
		qgrpDataAverageTimeToAnswer,
		qgrpDataCurrentUnavailable,
		qgrpDataInterflowedCalls,
		qgrpDataRequeuedCalls,
		qgrpDataServiceLevel,
		qgrpDataTotalTalkTime,
		qgrpDataTotalUnavailable,
		qgrpDataTotalAbandonedPercentage,
		qgrpDataLastHourOffered,
		qgrpDataLastHourTimeToAnswer,
		qgrpDataLastHourAnsweredPercentage,
		qgrpDataLastHourTSF,
		qgrpDataLastHourAnsweredCalls,
		qgrpDataLastHourAbandoned,
		qgrpDataLastHourInterflowed,
		qgrpDataLastHourUnavailable,
		qgrpDataLastHourTalkTime,
		qgrpDataLastHourAbandonedPercentage,
		qgrpDataLast15MinsOffered,
		qgrpDataLast15MinsTimeToAnswer,
		qgrpDataLast15MinsAnsweredPercentage,
		qgrpDataLast15MinsTSF,
		qgrpDataLast15MinsAnsweredCalls,
		qgrpDataLast15MinsAbandoned,
		qgrpDataLast15MinsInterflowed,
		qgrpDataLast15MinsUnavailable,
		qgrpDataLast15MinsTalkTime,
		qgrpDataLast15MinsAbandonedPercentage,
		qgrpDataCallsOffered,

		/// <summary>
		/// Queue period values span 7000 to 7018.
		/// </summary>
		qPerDataName					=	7000,
		qPerDataReporting,
		qPerDataAbandonCount,
		qPerDataAverageTalkTime,
		qPerDataAverageTimeToAbandon,
		qPerDataAverageTimeToHandle,
		qPerDataAverageTimeToInterflow,
		qPerDataAnswerBy1perc,
		qPerDataAnswerBy2perc,
		qPerDataAnswerBy3perc,
		qPerDataAnswerBy4perc,
		qPerDataHandledCount,
		qPerDataHandledPercentage,
		qPerDataInterflowCount,
		qPerDataOfferedCount,
		qPerDataRequeueCount,
		qPerDataServiceLevel,
		qPerDataShortAbandon,
		qPerDataTotalTalkTime,

		/// <summary>
		/// qFileErrors through qTooManyNodes take 8000 to 8005.
		/// </summary>
		qFileErrors				=	8000,
		qLowDiskSpace,
		qSqlServerDow,
		qNodeOffline,
		qTooManyAgents,
		qTooManyNodes,
		/// <summary>
		/// The explicit 9000 restarts the count, leaving 8006 to 8999 unused, and
		/// qDataDialOutOfQueueCalls lands on 9008.
		/// </summary>
		qNodeName				=	9000,
		qSMDRDataTimeout,
		qACDDataTimeout,
		qInvalidConfiguration,
		qSMDRDataAsNotExtended,
		qExchangeLinkDown,
		qACDRecordErrors,
		qSMDRRecordErrors,
		qDataDialOutOfQueueCalls
	};

	/// <summary>
	/// Numbered implicitly from eAGENTDATA at 0 to ePORTDATA at 9, independent of the thousands
	/// blocks above.
	/// </summary>
	public enum eVARIABLE_TYPE
	{
		eAGENTDATA,
		eAGENTSHIFTDATA,
		eEMPDATA,
		eEXTDATA,
		eQUEUEDATA,
		eQGRPDATA,
		eQPERIODDATA,
		eENTERPRISESERVERDATA,
		eENTERPRISENODEDATA,
		ePORTDATA
	};

	/// <summary>
	/// Effects numbered implicitly from eErode at 0 to eStack at 10.
	/// </summary>
	public enum eMessageEffects
	{
		eErode,
		eFadeIn,
		eFadeOut,
		ePause,
		eScrollDown,
		eScrollLeft,
		eScrollRight,
		eScrollUp,
		eSparkle,
		eStrobe,
		eStack
	};
}

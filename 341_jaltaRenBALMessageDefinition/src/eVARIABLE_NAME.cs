/*
 * Gives every variable name a fixed integer code by splitting the range into nine blocks of a
 * thousand, one block per group of variables, from 1000 through 9000. Only the first member of
 * each block sets its value, and each later member is one more than the member above it. No member
 * equals 0, so default(eVARIABLE_NAME) and an uninitialised field hold 0, which matches no named
 * variable.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	
    /// <summary>
    /// Enumerates the list of variables that can be passed for every variable type
    /// </summary>
	public enum eVARIABLE_NAME 
	{
        /// <summary>
        /// Each block's explicit value fixes its base, so the order of the members after it decides
        /// their codes: here 1000 through 1008, with agtDataReporting as 1001 and agtDataMKBCode as
        /// 1008. Adding a member in the middle of a block moves the code of every later member in
        /// that block, while adding at the end keeps the existing codes.
        /// </summary>
        agtDataName = 1000,
        agtDataReporting,
        agtDataMediaServer,
        agtDataExtension,
        agtDataAvailableState,
        agtDataEventState,
        agtDataEventStartTime,
        agtDataTimeinState,
        agtDataMKBCode,
        /// <summary>
        /// The shift block counts up from 2000 to agtSHIFTDataAverageHandledCalls at 2025, 26 codes
        /// in all.
        /// </summary>
        agtSHIFTDataName  = 2000,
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
        /// <summary>
        /// The employee block runs from 3000 to empDataMediaType at 3007.
        /// </summary>
        empDataName = 3000,
        empDataReporting,
        empDataAvailableState,
        empDataEventState,
        empDataEventStartTime,
        empDataTimeinState,
        empDataMKBCode,
        empDataMediaType,
        /// <summary>
        /// The extension block runs from 4000 to extDataMKBCode at 4007, with extDataAgentID at
        /// 4001.
        /// </summary>
        extDataAgentName = 4000,
        extDataAgentID,
        extDataExtension,
        extDataAvailableState,
        extDataEventState,
        extDataEventStartTime,
        extDataTimeinState,
        extDataMKBCode,
        /// <summary>
        /// The queue block is the largest, running from 5000 to qDataCallsOffered at 5051.
        /// </summary>
        qDataName = 5000,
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
        qDataRequeuedCalls,
        qDataServiceLevel,
        qDataTotalTalkTime,
        qDataTotalUnavailable,
        qDataTotalAbandonedPercentage,
        /// <summary>
        /// The last-hour and last-15-minute members are counted from the block base like every
        /// other member, so qDataLastHourOffered is 5031 and qDataLast15MinsOffered is 5041.
        /// </summary>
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
        /// The queue group block has no State or MediaServer member, so it ends at
        /// qgrpDataCallsOffered with 6049 while the queue block ends at 5051. Members with matching
        /// suffixes therefore do not differ by a fixed 1000.
        /// </summary>
        qgrpDataName = 6000,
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
        /// The period block runs from 7000 to qPerDataTotalTalkTime at 7018.
        /// </summary>
        qPerDataName = 7000,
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
        /// This block counts up from 8000, giving qLowDiskSpace 8001 and qTooManyNodes 8005.
        /// </summary>
        qFileErrors = 8000,
        qLowDiskSpace,
        qSqlServerDow,
        qNodeOffline,
        qTooManyAgents,
        qTooManyNodes,

        /// <summary>
        /// The last block runs from 9000 to qSMDRRecordErrors at 9007.
        /// </summary>
        qNodeName = 9000,
        qSMDRDataTimeout,
        qACDDataTimeout,
        qInvalidConfiguration,
        qSMDRDataAsNotExtended,
        qExchangeLinkDown,
        qACDRecordErrors,
        /// <summary>
        /// No block comes after 9000, so members added here take 9008 and up without meeting
        /// another block.
        /// </summary>
        qSMDRRecordErrors

	}
}

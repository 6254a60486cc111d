namespace jaltaRen.BAL.DataAnalysis.DataExport
{
    /// <summary>
    /// The call type that StatStreamHelper.CalcCallType gives an SMDR record (the costing trace's
    /// call type): Unknown (0) when the record is not classified, else its ACD, non-ACD, outbound,
    /// interflowed, requeued or unavailable kind on an internal or external party.
    /// </summary>
    public enum CallTypes
    {
        Unknown = 0,
        AnsweredACDCallOnInternalDevice = 1,
        UnansweredACDCallOnInternalDevice = 2,
        AnsweredACDCallOnExternalDevice = 3,
        UnansweredACDCallOnExternalDevice = 4,
        AnsweredInternalNonAcdCall = 5,
        AnsweredExternalNonAcdCall = 6,
        UnansweredNonAcdCall = 7,
        IntraSwitchOutboundCall = 8,
        OutboundFaxCall = 9,
        OutboundCall = 10,
        InterflowedFromInternalCaller = 11,
        InterflowedFromExternalCaller = 12,
        RequeuedFromInternalCaller = 13,
        RequeuedFromExternalCaller = 14,
        UnavailableFromInternalCaller = 15,
        UnavailableFromExternalCaller = 16,
    }
}

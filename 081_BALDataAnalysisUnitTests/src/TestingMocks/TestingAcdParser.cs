/*
 * Stands in for an IACDParser in tests by exposing almost every parsed field as a settable
 * property, so a test can describe a parsed line without parsing any text. Parse always returns
 * true and ignores its argument, and ResetParser does nothing, so both can be called freely.
 * CompareTo, Clone, SetNodeID and RecordStartTime throw NotImplementedException. The one computed
 * member, IndicatesAgentInService, is derived from four of the event flags, so a test controls it
 * by setting those flags.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    internal class TestingAcdParser : IACDParser
    {
        #region Testing methods

        public int CompareTo( object obj )
        { throw new NotImplementedException(); }

        public object Clone()
        { throw new NotImplementedException(); }

        #endregion

        #region Testing properties

        public int DataFileLineNumber
        { get; set; }

        public DateTime DataFileDate
        { get; set; }

        /// <summary>
        /// Every plain property here keeps its type's default value (null, 0, false or the enum's
        /// zero value) until a test assigns it.
        /// </summary>
        public ParserTypes ParserType
        { get; set; }

        public string Record
        { get; set; }

        public bool IsParsed
        { get; set; }

        public bool IsParsedSuccessfully
        { get; set; }

        public int Hours
        { get; set; }

        public int Minutes
        { get; set; }

        public int Seconds
        { get; set; }

        /// <summary>
        /// Stored separately from Hours, Minutes and Seconds, and no member derives one from the
        /// others, so a test must set each value it later reads.
        /// </summary>
        public int RecordGeneratedTime_HHMMSS_InSecs
        { get; set; }

        public int RecordGeneratedTime_HHMM_InSecs
        { get; set; }

        public int RecordStartTime
        { get { throw new NotImplementedException(); } }

        #endregion

        #region Testing methods

        /// <summary>
        /// Returns true without reading record or assigning Record, IsParsed or any other field, so
        /// after the call the properties still hold whatever the test assigned.
        /// </summary>
        public bool Parse( string record )
        { return true; }

        /// <summary>
        /// Clears nothing, so a test that reuses an instance must reset the values it changed.
        /// </summary>
        public void ResetParser()
        { }

        public void SetNodeID( int ID )
        { throw new NotImplementedException(); }

        #endregion

        #region Testing properties

        public int SeqNumber
        { get; set; }

        public int Year
        { get; set; }

        public int Month
        { get; set; }

        public int Day
        { get; set; }

        public char FunctionCode
        { get; set; }

        public string Extn
        { get; set; }

        public bool IsExtnValid
        { get; set; }

        public string AccountCode
        { get; set; }

        public bool IsAccountCodeValid
        { get; set; }

        public string Agent
        { get; set; }

        public bool IsAgentValid
        { get; set; }

        public string Queue
        { get; set; }

        public bool IsQueueValid
        { get; set; }

        public string AgentGrp
        { get; set; }

        public bool IsAgentGrpValid
        { get; set; }

        public string Cluster
        { get; set; }

        public bool IsClusterValid
        { get; set; }

        public int Version
        { get; set; }

        public int Line
        { get; set; }

        public IdleAgentModifier IdleModifier
        { get; set; }

        public int AgentsAvail
        { get; set; }

        public int CallsWaiting
        { get; set; }

        public int LongestWaiting
        { get; set; }

        public int RemoteCallsWaiting
        { get; set; }

        public int RemoteLongestWaiting
        { get; set; }

        /// <summary>
        /// Holds the enum's zero value until a test assigns one.
        /// </summary>
        public ACDParserReturnCodes LastError
        { get; set; }

        public string CausedByIP
        { get; set; }

        public string CausedByName
        { get; set; }

        public string Reason
        { get; set; }

        public string CallID
        { get; set; }

        public string CallInfo
        { get; set; }

        public string UserNotes
        { get; set; }

        /// <summary>
        /// The event flags are independent booleans, all false on a fresh instance. Several can be
        /// true at once because nothing here makes them exclusive.
        /// </summary>
        public bool IsAgentLoginEvent
        { get; set; }

        public bool IsAgentLogoutEvent
        { get; set; }

        public bool IsAgentSetDNDEvent
        { get; set; }

        public bool IsAgentRemoveDNDEvent
        { get; set; }

        public bool IsAgentSetMKBEvent
        { get; set; }

        public bool IsAgentRemoveMKBEvent
        { get; set; }

        public bool IsAgentRingingEvent
        { get; set; }

        public bool IsAgentStopRingingEvent
        { get; set; }

        public bool IsAgentAnsACDEvent
        { get; set; }

        public bool IsAgentAnsNonACDEvent
        { get; set; }

        public bool IsAgentOutboundEvent
        { get; set; }

        public bool IsAgentIdleEvent
        { get; set; }

        public bool IsAgentNonIdleEvent
        { get; set; }

        public bool IsAgentWorktimerEvent
        { get; set; }

        public bool IsAgentRemoveWorktimerEvent
        { get; set; }

        public bool IsAgentHoldEvent
        { get; set; }

        public bool IsAgentRetrieveHoldEvent
        { get; set; }

        public bool IsAgentHoldAbdnEvent
        { get; set; }

        public bool IsAgentAnsNetACDEvent
        { get; set; }

        public bool IsQueueEvent
        { get; set; }

        public bool IsAgentGrpEvent
        { get; set; }

        public bool IsDateEvent
        { get; set; }

        public bool IsPBXEvent
        { get; set; }

        public bool IsPBXEventWithValidTime
        { get; set; }

        public bool IsMiTAIRequestEvent
        { get; set; }

        public bool IsAgentNetworkEvent
        { get; set; }

        public bool IsClientCallDetailEvent
        { get; set; }

        public bool IsEventWithValidDateTime
        { get; set; }

        public bool IsClientCallAnnotationEvent
        { get; set; }

        public bool IsCallRecordingEvent
        { get; set; }

        public bool IsRawOAIEvent
        { get; set; }

        public bool IsExtnCallClassificationCode
        { get; set; }

        public string GlobalCallID
        { get; set; }

        public bool IsVWMEvent
        { get; set; }

        /// <summary>
        /// True only when IsPBXEvent is set and none of IsAgentLogoutEvent, IsAgentIdleEvent or
        /// IsAgentHoldAbdnEvent is set. For example, IsPBXEvent true with IsAgentIdleEvent true
        /// gives false, and IsPBXEvent true with all three clear gives true. With IsPBXEvent false
        /// the result is false whatever the other flags are. The value is recomputed on every read,
        /// so changing a flag changes it at once.
        /// </summary>
        public bool IndicatesAgentInService
        { get { return IsPBXEvent && !IsAgentLogoutEvent && !IsAgentIdleEvent && !IsAgentHoldAbdnEvent; } }

        #endregion
    }
}

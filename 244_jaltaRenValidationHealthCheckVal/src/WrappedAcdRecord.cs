/*
 * Adapts an IACDParser to the AcdRecord type, so code that takes AcdRecord objects can read
 * results from a separately supplied parser. The constructor hands the raw text to the AcdRecord
 * base, while each override reads its value from WrappedParser at the moment it is read. Nothing
 * is cached, so later changes in the parser show through. WrappedParser has to be assigned after
 * construction and before any override is read; while it is null, each of them throws
 * NullReferenceException. Type is the one override that translates a value; the rest pass the
 * parser's member through unchanged.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// Only the members below are redirected to WrappedParser; any base member not overridden here
    /// still answers from the AcdRecord base class.
    /// </summary>
    public class WrappedAcdRecord : AcdRecord
    {
        /// <summary>
        /// Passes rawRecord to the AcdRecord constructor only; the parser is not set here, so the
        /// overrides cannot be read until WrappedParser is assigned.
        /// </summary>
        public WrappedAcdRecord(string rawRecord) : base(rawRecord)
        {
        }
        /// <summary>
        /// Converts the parser's FunctionCode to an int and checks it against the members declared
        /// in AcdRecord.RecordType. A code that matches a member is cast straight to that member.
        /// Any other value, such as one that falls between or beyond the declared member values,
        /// yields RecordType.Unknown instead of an undeclared enum value, so a switch over Type
        /// always lands on a named member.
        /// </summary>
        public override AcdRecord.RecordType Type
        {
            get
            {
                // Enum.IsDefined accepts only values equal to a declared member, so a combination
                // of member values counts as undefined here.
                if (Enum.IsDefined(typeof(AcdRecord.RecordType), (int)WrappedParser.FunctionCode))
                    return (AcdRecord.RecordType)WrappedParser.FunctionCode;
                else
                    return AcdRecord.RecordType.Unknown;
            }
        }

        /// <summary>
        /// Source of every overridden value below. It is a public settable property, so the parser
        /// can be swapped after construction, and later reads follow the new parser.
        /// </summary>
        public IACDParser WrappedParser { get; set; }

        /// <summary>
        /// IsParsed and IsParsedSuccessfully come straight from the parser, so the parse state
        /// reported here is the parser's, not the base record's.
        /// </summary>
        public override bool IsParsed
        {
            get
            {
                return WrappedParser.IsParsed;
            }
        }

        public override bool IsParsedSuccessfully
        {
            get
            {
                return WrappedParser.IsParsedSuccessfully;
            }
        }

        /// <summary>
        /// Hours, Minutes and Seconds are forwarded one by one; this wrapper does no range checking
        /// and does not combine them.
        /// </summary>
        public override int Hours
        {
            get
            {
                return WrappedParser.Hours;
            }
        }

        public override int Minutes
        {
            get
            {
                return WrappedParser.Minutes;
            }
        }

        public override int Seconds
        {
            get
            {
                return WrappedParser.Seconds;
            }
        }

        /// <summary>
        /// Reads the parser member RecordGeneratedTime_HHMMSS_InSecs, whose name differs from this
        /// property's. It is the one override whose source member has a different name, so renaming
        /// either side has to keep this mapping.
        /// </summary>
        public override int RecordGeneratedTime
        {
            get
            {
                return WrappedParser.RecordGeneratedTime_HHMMSS_InSecs;
            }
        }

        /// <summary>
        /// Forwarded unchanged; unlike RecordGeneratedTime, it reads a parser member of the same
        /// name.
        /// </summary>
        public override int RecordStartTime
        {
            get
            {
                return WrappedParser.RecordStartTime;
            }
        }

        /// <summary>
        /// Each event flag from here on forwards one boolean from the parser; this wrapper does not
        /// check that at most one of them is true for a record.
        /// </summary>
        public override bool IsAgentLoginEvent
        {
            get
            {
                return WrappedParser.IsAgentLoginEvent;
            }
        }

        public override bool IsAgentLogoutEvent
        {
            get
            {
                return WrappedParser.IsAgentLogoutEvent;
            }
        }

        public override bool IsAgentSetDNDEvent
        {
            get
            {
                return WrappedParser.IsAgentSetDNDEvent;
            }
        }

        public override bool IsAgentRemoveDNDEvent
        {
            get
            {
                return WrappedParser.IsAgentRemoveDNDEvent;
            }
        }

        public override bool IsAgentSetMKBEvent
        {
            get
            {
                return WrappedParser.IsAgentSetMKBEvent;
            }
        }

        public override bool IsAgentRemoveMKBEvent
        {
            get
            {
                return WrappedParser.IsAgentRemoveMKBEvent;
            }
        }

        public override bool IsAgentRingingEvent
        {
            get
            {
                return WrappedParser.IsAgentRingingEvent;
            }
        }

        public override bool IsAgentStopRingingEvent
        {
            get
            {
                return WrappedParser.IsAgentStopRingingEvent;
            }
        }

        /// <summary>
        /// The ACD-answered, non-ACD-answered and network-ACD-answered events are separate flags in
        /// the parser and are passed through independently of each other.
        /// </summary>
        public override bool IsAgentAnsACDEvent
        {
            get
            {
                return WrappedParser.IsAgentAnsACDEvent;
            }
        }


        public override bool IsAgentAnsNonACDEvent
        {
            get
            {
                return WrappedParser.IsAgentAnsNonACDEvent;
            }
        }


        public override bool IsAgentOutboundEvent
        {
            get
            {
                return WrappedParser.IsAgentOutboundEvent;
            }
        }



        public override bool IsAgentIdleEvent
        {
            get
            {
                return WrappedParser.IsAgentIdleEvent;
            }
        }



        public override bool IsAgentNonIdleEvent
        {
            get
            {
                return WrappedParser.IsAgentNonIdleEvent;
            }
        }




        public override bool IsAgentWorktimerEvent
        {
            get
            {
                return WrappedParser.IsAgentWorktimerEvent;
            }
        }

        public override bool IsAgentRemoveWorktimerEvent
        {
            get
            {
                return WrappedParser.IsAgentRemoveWorktimerEvent;
            }
        }


        public override bool IsAgentHoldEvent
        {
            get
            {
                return WrappedParser.IsAgentHoldEvent;
            }
        }


        public override bool IsAgentRetrieveHoldEvent
        {
            get
            {
                return WrappedParser.IsAgentRetrieveHoldEvent;
            }
        }


        public override bool IsAgentHoldAbdnEvent
        {
            get
            {
                return WrappedParser.IsAgentHoldAbdnEvent;
            }
        }

        public override bool IsAgentAnsNetACDEvent
        {
            get
            {
                return WrappedParser.IsAgentAnsNetACDEvent;
            }
        }

        /// <summary>
        /// Queue, agent group, date, PBX and the remaining category flags are forwarded the same
        /// way as the agent event flags above.
        /// </summary>
        public override bool IsQueueEvent
        {
            get
            {
                return WrappedParser.IsQueueEvent;
            }
        }

        public override bool IsAgentGrpEvent
        {
            get
            {
                return WrappedParser.IsAgentGrpEvent;
            }
        }

        public override bool IsDateEvent
        {
            get
            {
                return WrappedParser.IsDateEvent;
            }
        }


        public override bool IsPBXEvent
        {
            get
            {
                return WrappedParser.IsPBXEvent;
            }
        }
        public override bool IsMiTAIRequestEvent
        {
            get
            {
                return WrappedParser.IsMiTAIRequestEvent;
            }
        }
        public override bool IsRawOAIEvent
        {
            get
            {
                return WrappedParser.IsRawOAIEvent;
            }
        }
        public override bool IsAgentNetworkEvent
        {
            get
            {
                return WrappedParser.IsAgentNetworkEvent;
            }
        }

        public override bool IsClientCallDetailEvent
        {
            get
            {
                return WrappedParser.IsClientCallDetailEvent;
            }
        }

        public override bool IsClientCallAnnotationEvent
        {
            get
            {
                return WrappedParser.IsClientCallAnnotationEvent;
            }
        }

        public override bool IsCallRecordingEvent
        {
            get
            {
                return WrappedParser.IsCallRecordingEvent;
            }
        }

        public override bool IsExtnCallClassificationCode
        {
            get
            {
                return WrappedParser.IsExtnCallClassificationCode;
            }
        }
        /// <summary>
        /// SeqNumber, Year, Month and Day pass through as the parser's integers; no date is built
        /// from them here, so this class does no calendar validation.
        /// </summary>
        public override int SeqNumber
        {
            get
            {
                return WrappedParser.SeqNumber;
            }
        }

        public override int Year
        {
            get
            {
                return WrappedParser.Year;
            }
        }

        public override int Month
        {
            get
            {
                return WrappedParser.Month;
            }
        }

        public override int Day
        {
            get
            {
                return WrappedParser.Day;
            }
        }

        /// <summary>
        /// Each string field from here on is paired with an Is...Valid flag. The string is returned
        /// whether or not its flag is true, so callers must check the flag themselves.
        /// </summary>
        public override string Extn
        {
            get
            {
                return WrappedParser.Extn;
            }
        }

        public override bool IsExtnValid
        {
            get
            {
                return WrappedParser.IsExtnValid;
            }
        }

        public override string AccountCode
        {
            get
            {
                return WrappedParser.AccountCode;
            }
        }

        public override bool IsAccountCodeValid
        {
            get
            {
                return WrappedParser.IsAccountCodeValid;
            }
        }

        public override string Agent
        {
            get
            {
                return WrappedParser.Agent;
            }
        }

        public override bool IsAgentValid
        {
            get
            {
                return WrappedParser.IsAgentValid;
            }
        }

        public override string Queue
        {
            get
            {
                return WrappedParser.Queue;
            }
        }

        public override bool IsQueueValid
        {
            get
            {
                return WrappedParser.IsQueueValid;
            }
        }

        public override string AgentGrp
        {
            get
            {
                return WrappedParser.AgentGrp;
            }
        }

        public override bool IsAgentGrpValid
        {
            get
            {
                return WrappedParser.IsAgentGrpValid;
            }
        }


        public override string Cluster
        {
            get
            {
                return WrappedParser.Cluster;
            }
        }

        public override bool IsClusterValid
        {
            get
            {
                return WrappedParser.IsClusterValid;
            }
        }

        /// <summary>
        /// Line, IdleModifier and the queue statistics that follow are forwarded without
        /// conversion; IdleModifier keeps the parser's IdleAgentModifier value.
        /// </summary>
        public override int Line
        {
            get
            {
                return WrappedParser.Line;
            }
        }

        public override IdleAgentModifier IdleModifier
        {
            get
            {
                return WrappedParser.IdleModifier;
            }
        }


        /// <summary>
        /// AgentsAvail, CallsWaiting, LongestWaiting and their remote counterparts each read a
        /// separate parser member; local and remote figures are not summed here.
        /// </summary>
        public override int AgentsAvail
        {
            get
            {
                return WrappedParser.AgentsAvail;
            }
        }


        public override int CallsWaiting
        {
            get
            {
                return WrappedParser.CallsWaiting;
            }
        }


        public override int LongestWaiting
        {
            get
            {
                return WrappedParser.LongestWaiting;
            }
        }


        public override int RemoteCallsWaiting
        {
            get
            {
                return WrappedParser.RemoteCallsWaiting;
            }
        }


        public override int RemoteLongestWaiting
        {
            get
            {
                return WrappedParser.RemoteLongestWaiting;
            }
        }


        /// <summary>
        /// CausedByIP, CausedByName and Reason return the parser's strings as they are, including
        /// null if the parser returns null.
        /// </summary>
        public override string CausedByIP
        {
            get
            {
                return WrappedParser.CausedByIP;
            }
        }

        public override string CausedByName
        {
            get
            {
                return WrappedParser.CausedByName;
            }
        }


        public override string Reason
        {
            get
            {
                return WrappedParser.Reason;
            }
        }

        /// <summary>
        /// CallID, CallInfo and UserNotes end the wrapper with the same direct forwarding; none of
        /// them has a validity flag in this class.
        /// </summary>
        public override string CallID
        {
            get
            {
                return WrappedParser.CallID;
            }
        }


        public override string CallInfo
        {
            get
            {
                return WrappedParser.CallInfo;
            }
        }

        public override string UserNotes
        {
            get
            {
                return WrappedParser.UserNotes;
            }
        }
    }
}

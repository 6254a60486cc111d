
/*
 * Exposes the reporting assembly's localized labels, tooltip texts and messages as public
 * read-only properties. Each property forwards to the matching internal Resources property, which
 * asks the ResourceManager for a string by key using the class's resource culture. Nothing is
 * cached or changed here, so every read makes a fresh lookup and the text follows whatever
 * resources are in effect at that moment. Most labels come in pairs with a tooltip sibling whose
 * public name drops the underscore of the key: for example, TrunkOutCounttooltip reads the key
 * TrunkOutCount_tooltip. Every property returns a string, so the bitmap resources stay internal.
 */
namespace jaltaRen.Reporting
{
    using jaltaRen.Reporting.Properties;
    /// <summary>
    /// Static and holds no fields, so no setup call is needed and the properties may be read in any
    /// order. It widens access: Resources is internal, while these properties are public and
    /// visible outside the assembly.
    /// </summary>
    public static class Strings
    {
        #region "Simple Strings"
        /// <summary>
        /// Members in this region follow alphabetical order ignoring case, with Top first. Top
        /// reads a single key and, like TrunkGroupAbandoned further down, has no tooltip companion.
        /// </summary>
        public static string Top
        {
            get
            {
                // When the resource set has no entry for the key, ResourceManager.GetString
                // returns null rather than throwing, and that null reaches the caller unchanged.
                // The same holds for every getter in this class.
                return Resources.Top;
            }
        }

        /// <summary>
        /// The label and the tooltip below come from two independent lookups, so one key can be
        /// present in a culture's resources while the other is absent.
        /// </summary>
        public static string TotalDurationSecsExtensionAnsweredDIDCalls
        {
            get
            {
                return Resources.TotalDurationSecsExtensionAnsweredDIDCalls;
            }
        }

        /// <summary>
        /// This getter binds at compile time to the Resources member name, while the key string
        /// lives only inside Resources. If a key is renamed in the resource file, the Resources
        /// member changes, and this line stays valid as long as the member keeps its name.
        /// </summary>
        public static string TotalDurationSecsExtensionAnsweredDIDCallstooltip
        {
            get
            {
                return Resources.TotalDurationSecsExtensionAnsweredDIDCalls_tooltip;
            }
        }

        /// <summary>
        /// Outbound counterpart of the answered-call pair above. Both pairs share the
        /// TotalDurationSecsExtension prefix, and each pair makes one label lookup and one tooltip
        /// lookup.
        /// </summary>
        public static string TotalDurationSecsExtensionExternalOutboundCalls
        {
            get
            {
                return Resources.TotalDurationSecsExtensionExternalOutboundCalls;
            }
        }

        public static string TotalDurationSecsExtensionExternalOutboundCallstooltip
        {
            get
            {
                return Resources.TotalDurationSecsExtensionExternalOutboundCalls_tooltip;
            }
        }

        /// <summary>
        /// TotalTalkTime and the three TotalTimeTo entries after it each pair a label with a
        /// tooltip. Each lookup succeeds or yields null on its own.
        /// </summary>
        public static string TotalTalkTime
        {
            get
            {
                return Resources.TotalTalkTime;
            }
        }

        public static string TotalTalkTimetooltip
        {
            get
            {
                return Resources.TotalTalkTime_tooltip;
            }
        }

        /// <summary>
        /// Abandon sorts before Answer here because the order is alphabetical by full name, not
        /// grouped by meaning.
        /// </summary>
        public static string TotalTimeToAbandon
        {
            get
            {
                return Resources.TotalTimeToAbandon;
            }
        }

        public static string TotalTimeToAbandontooltip
        {
            get
            {
                return Resources.TotalTimeToAbandon_tooltip;
            }
        }

        public static string TotalTimeToAnswer
        {
            get
            {
                return Resources.TotalTimeToAnswer;
            }
        }

        public static string TotalTimeToAnswertooltip
        {
            get
            {
                return Resources.TotalTimeToAnswer_tooltip;
            }
        }

        /// <summary>
        /// Last of the TotalTimeTo entries; its tooltip reads the key TotalTimeToInterflow_tooltip.
        /// </summary>
        public static string TotalTimeToInterflow
        {
            get
            {
                return Resources.TotalTimeToInterflow;
            }
        }

        public static string TotalTimeToInterflowtooltip
        {
            get
            {
                return Resources.TotalTimeToInterflow_tooltip;
            }
        }

        /// <summary>
        /// Starts the TransTo group. TransToAgent has Count, Duration, HoldCount and HoldDuration
        /// labels, each with a tooltip, while TransToNotAgent has only a Count pair.
        /// </summary>
        public static string TransToAgentCount
        {
            get
            {
                return Resources.TransToAgentCount;
            }
        }

        public static string TransToAgentCounttooltip
        {
            get
            {
                return Resources.TransToAgentCount_tooltip;
            }
        }

        public static string TransToAgentDuration
        {
            get
            {
                return Resources.TransToAgentDuration;
            }
        }

        public static string TransToAgentDurationtooltip
        {
            get
            {
                return Resources.TransToAgentDuration_tooltip;
            }
        }

        /// <summary>
        /// The Hold entries sort after Duration because the names compare letter by letter:
        /// TransToAgentH follows TransToAgentD.
        /// </summary>
        public static string TransToAgentHoldCount
        {
            get
            {
                return Resources.TransToAgentHoldCount;
            }
        }

        public static string TransToAgentHoldCounttooltip
        {
            get
            {
                return Resources.TransToAgentHoldCount_tooltip;
            }
        }

        public static string TransToAgentHoldDuration
        {
            get
            {
                return Resources.TransToAgentHoldDuration;
            }
        }

        public static string TransToAgentHoldDurationtooltip
        {
            get
            {
                return Resources.TransToAgentHoldDuration_tooltip;
            }
        }

        /// <summary>
        /// Only Count exists for TransToNotAgent; there is no Duration or Hold variant in this
        /// class.
        /// </summary>
        public static string TransToNotAgentCount
        {
            get
            {
                return Resources.TransToNotAgentCount;
            }
        }

        public static string TransToNotAgentCounttooltip
        {
            get
            {
                return Resources.TransToNotAgentCount_tooltip;
            }
        }

        /// <summary>
        /// Opens the Trunk entries, which make up most of this region. Every Trunk entry except
        /// TrunkGroupAbandoned has a sibling whose name ends in tooltip.
        /// </summary>
        public static string TrunkAbandonCount
        {
            get
            {
                return Resources.TrunkAbandonCount;
            }
        }

        public static string TrunkAbandonCounttooltip
        {
            get
            {
                return Resources.TrunkAbandonCount_tooltip;
            }
        }

        /// <summary>
        /// TrunkAccountCodes and TrunkOutAccountCodes are separate keys. They sit far apart in this
        /// list because the order follows the full name.
        /// </summary>
        public static string TrunkAccountCodes
        {
            get
            {
                return Resources.TrunkAccountCodes;
            }
        }

        public static string TrunkAccountCodestooltip
        {
            get
            {
                return Resources.TrunkAccountCodes_tooltip;
            }
        }

        /// <summary>
        /// Non-averaged ACD entries: Count, Duration and TimeToAnswer. The averaged forms appear
        /// later with Avg inserted after Trunk, as with TrunkACDDuration and TrunkAvgACDDuration.
        /// </summary>
        public static string TrunkACDCount
        {
            get
            {
                return Resources.TrunkACDCount;
            }
        }

        public static string TrunkACDCounttooltip
        {
            get
            {
                return Resources.TrunkACDCount_tooltip;
            }
        }

        /// <summary>
        /// TrunkACDDuration_tooltip is the key read by the tooltip getter that follows.
        /// </summary>
        public static string TrunkACDDuration
        {
            get
            {
                return Resources.TrunkACDDuration;
            }
        }

        public static string TrunkACDDurationtooltip
        {
            get
            {
                return Resources.TrunkACDDuration_tooltip;
            }
        }

        public static string TrunkACDTimeToAnswer
        {
            get
            {
                return Resources.TrunkACDTimeToAnswer;
            }
        }

        public static string TrunkACDTimeToAnswertooltip
        {
            get
            {
                return Resources.TrunkACDTimeToAnswer_tooltip;
            }
        }

        /// <summary>
        /// Starts the Avg block. It covers ACD and NonACD durations and answer times, External and
        /// Internal splits, Out, and TimeToAbandon.
        /// </summary>
        public static string TrunkAvgACDDuration
        {
            get
            {
                return Resources.TrunkAvgACDDuration;
            }
        }

        public static string TrunkAvgACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgACDDuration_tooltip;
            }
        }

        public static string TrunkAvgACDTimeToAnswer
        {
            get
            {
                return Resources.TrunkAvgACDTimeToAnswer;
            }
        }

        public static string TrunkAvgACDTimeToAnswertooltip
        {
            get
            {
                return Resources.TrunkAvgACDTimeToAnswer_tooltip;
            }
        }

        /// <summary>
        /// External and Internal each split the averages into ACD, NonACD and Out. The same
        /// three-way split reappears below for the non-averaged Count and Duration entries.
        /// </summary>
        public static string TrunkAvgExternalACDDuration
        {
            get
            {
                return Resources.TrunkAvgExternalACDDuration;
            }
        }

        public static string TrunkAvgExternalACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgExternalACDDuration_tooltip;
            }
        }

        public static string TrunkAvgExternalNonACDDuration
        {
            get
            {
                return Resources.TrunkAvgExternalNonACDDuration;
            }
        }

        public static string TrunkAvgExternalNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgExternalNonACDDuration_tooltip;
            }
        }

        public static string TrunkAvgExternalOutDuration
        {
            get
            {
                return Resources.TrunkAvgExternalOutDuration;
            }
        }

        public static string TrunkAvgExternalOutDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgExternalOutDuration_tooltip;
            }
        }

        /// <summary>
        /// Internal twin of TrunkAvgExternalACDDuration; the two differ only in the External or
        /// Internal part of the key.
        /// </summary>
        public static string TrunkAvgInternalACDDuration
        {
            get
            {
                return Resources.TrunkAvgInternalACDDuration;
            }
        }

        public static string TrunkAvgInternalACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgInternalACDDuration_tooltip;
            }
        }

        public static string TrunkAvgInternalNonACDDuration
        {
            get
            {
                return Resources.TrunkAvgInternalNonACDDuration;
            }
        }

        public static string TrunkAvgInternalNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgInternalNonACDDuration_tooltip;
            }
        }

        public static string TrunkAvgInternalOutDuration
        {
            get
            {
                return Resources.TrunkAvgInternalOutDuration;
            }
        }

        public static string TrunkAvgInternalOutDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgInternalOutDuration_tooltip;
            }
        }

        /// <summary>
        /// NonACD averages with no External or Internal part, alongside TrunkAvgACDDuration near
        /// the start of the block.
        /// </summary>
        public static string TrunkAvgNonACDDuration
        {
            get
            {
                return Resources.TrunkAvgNonACDDuration;
            }
        }

        public static string TrunkAvgNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgNonACDDuration_tooltip;
            }
        }

        /// <summary>
        /// Pairs with TrunkAvgACDTimeToAnswer above and with TrunkNonACDTimeToAnswer further down;
        /// each of the three has its own tooltip key.
        /// </summary>
        public static string TrunkAvgNonACDTimeToAnswer
        {
            get
            {
                return Resources.TrunkAvgNonACDTimeToAnswer;
            }
        }

        public static string TrunkAvgNonACDTimeToAnswertooltip
        {
            get
            {
                return Resources.TrunkAvgNonACDTimeToAnswer_tooltip;
            }
        }

        public static string TrunkAvgOutDuration
        {
            get
            {
                return Resources.TrunkAvgOutDuration;
            }
        }

        public static string TrunkAvgOutDurationtooltip
        {
            get
            {
                return Resources.TrunkAvgOutDuration_tooltip;
            }
        }

        /// <summary>
        /// Averaged form of TrunkTimeToAbandon, which appears near the end of the region under its
        /// own name.
        /// </summary>
        public static string TrunkAvgTimeToAbandon
        {
            get
            {
                return Resources.TrunkAvgTimeToAbandon;
            }
        }

        public static string TrunkAvgTimeToAbandontooltip
        {
            get
            {
                return Resources.TrunkAvgTimeToAbandon_tooltip;
            }
        }

        /// <summary>
        /// The name ends in the digit 1 and stands as it is; no other TrunkBusyPeak entry is
        /// exposed, and its tooltip key is TrunkBusyPeak1_tooltip.
        /// </summary>
        public static string TrunkBusyPeak1
        {
            get
            {
                return Resources.TrunkBusyPeak1;
            }
        }

        public static string TrunkBusyPeak1tooltip
        {
            get
            {
                return Resources.TrunkBusyPeak1_tooltip;
            }
        }

        /// <summary>
        /// TrunkConference is a single label-and-tooltip pair with no Count or Duration variants.
        /// </summary>
        public static string TrunkConference
        {
            get
            {
                return Resources.TrunkConference;
            }
        }

        public static string TrunkConferencetooltip
        {
            get
            {
                return Resources.TrunkConference_tooltip;
            }
        }

        /// <summary>
        /// Non-averaged External entries: Count and Duration for ACD, NonACD and Out, six labels
        /// with six tooltips.
        /// </summary>
        public static string TrunkExternalACDCount
        {
            get
            {
                return Resources.TrunkExternalACDCount;
            }
        }

        public static string TrunkExternalACDCounttooltip
        {
            get
            {
                return Resources.TrunkExternalACDCount_tooltip;
            }
        }

        public static string TrunkExternalACDDuration
        {
            get
            {
                return Resources.TrunkExternalACDDuration;
            }
        }

        public static string TrunkExternalACDDurationtooltip
        {
            get
            {
                return Resources.TrunkExternalACDDuration_tooltip;
            }
        }

        public static string TrunkExternalNonACDCount
        {
            get
            {
                return Resources.TrunkExternalNonACDCount;
            }
        }

        public static string TrunkExternalNonACDCounttooltip
        {
            get
            {
                return Resources.TrunkExternalNonACDCount_tooltip;
            }
        }

        public static string TrunkExternalNonACDDuration
        {
            get
            {
                return Resources.TrunkExternalNonACDDuration;
            }
        }

        public static string TrunkExternalNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkExternalNonACDDuration_tooltip;
            }
        }

        public static string TrunkExternalOutCount
        {
            get
            {
                return Resources.TrunkExternalOutCount;
            }
        }

        public static string TrunkExternalOutCounttooltip
        {
            get
            {
                return Resources.TrunkExternalOutCount_tooltip;
            }
        }

        public static string TrunkExternalOutDuration
        {
            get
            {
                return Resources.TrunkExternalOutDuration;
            }
        }

        public static string TrunkExternalOutDurationtooltip
        {
            get
            {
                return Resources.TrunkExternalOutDuration_tooltip;
            }
        }

        /// <summary>
        /// The only Trunk entry with no tooltip property, so a caller has no matching tooltip
        /// member to read here.
        /// </summary>
        public static string TrunkGroupAbandoned
        {
            get
            {
                return Resources.TrunkGroupAbandoned;
            }
        }

        /// <summary>
        /// Internal block with the same six Count and Duration entries as the External block above,
        /// each backed by its own key.
        /// </summary>
        public static string TrunkInternalACDCount
        {
            get
            {
                return Resources.TrunkInternalACDCount;
            }
        }

        public static string TrunkInternalACDCounttooltip
        {
            get
            {
                return Resources.TrunkInternalACDCount_tooltip;
            }
        }

        public static string TrunkInternalACDDuration
        {
            get
            {
                return Resources.TrunkInternalACDDuration;
            }
        }

        public static string TrunkInternalACDDurationtooltip
        {
            get
            {
                return Resources.TrunkInternalACDDuration_tooltip;
            }
        }

        public static string TrunkInternalNonACDCount
        {
            get
            {
                return Resources.TrunkInternalNonACDCount;
            }
        }

        public static string TrunkInternalNonACDCounttooltip
        {
            get
            {
                return Resources.TrunkInternalNonACDCount_tooltip;
            }
        }

        public static string TrunkInternalNonACDDuration
        {
            get
            {
                return Resources.TrunkInternalNonACDDuration;
            }
        }

        public static string TrunkInternalNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkInternalNonACDDuration_tooltip;
            }
        }

        public static string TrunkInternalOutCount
        {
            get
            {
                return Resources.TrunkInternalOutCount;
            }
        }

        public static string TrunkInternalOutCounttooltip
        {
            get
            {
                return Resources.TrunkInternalOutCount_tooltip;
            }
        }

        public static string TrunkInternalOutDuration
        {
            get
            {
                return Resources.TrunkInternalOutDuration;
            }
        }

        public static string TrunkInternalOutDurationtooltip
        {
            get
            {
                return Resources.TrunkInternalOutDuration_tooltip;
            }
        }

        /// <summary>
        /// NonACD entries with no External or Internal part: Count, Duration and TimeToAnswer.
        /// </summary>
        public static string TrunkNonACDCount
        {
            get
            {
                return Resources.TrunkNonACDCount;
            }
        }

        public static string TrunkNonACDCounttooltip
        {
            get
            {
                return Resources.TrunkNonACDCount_tooltip;
            }
        }

        public static string TrunkNonACDDuration
        {
            get
            {
                return Resources.TrunkNonACDDuration;
            }
        }

        public static string TrunkNonACDDurationtooltip
        {
            get
            {
                return Resources.TrunkNonACDDuration_tooltip;
            }
        }

        public static string TrunkNonACDTimeToAnswer
        {
            get
            {
                return Resources.TrunkNonACDTimeToAnswer;
            }
        }

        public static string TrunkNonACDTimeToAnswertooltip
        {
            get
            {
                return Resources.TrunkNonACDTimeToAnswer_tooltip;
            }
        }

        /// <summary>
        /// Account-code label for the Out entries, separate from TrunkAccountCodes near the top of
        /// the Trunk entries.
        /// </summary>
        public static string TrunkOutAccountCodes
        {
            get
            {
                return Resources.TrunkOutAccountCodes;
            }
        }

        public static string TrunkOutAccountCodestooltip
        {
            get
            {
                return Resources.TrunkOutAccountCodes_tooltip;
            }
        }

        /// <summary>
        /// Out Count and Duration with no External or Internal part; the averaged Out duration is
        /// TrunkAvgOutDuration.
        /// </summary>
        public static string TrunkOutCount
        {
            get
            {
                return Resources.TrunkOutCount;
            }
        }

        public static string TrunkOutCounttooltip
        {
            get
            {
                return Resources.TrunkOutCount_tooltip;
            }
        }

        public static string TrunkOutDuration
        {
            get
            {
                return Resources.TrunkOutDuration;
            }
        }

        public static string TrunkOutDurationtooltip
        {
            get
            {
                return Resources.TrunkOutDuration_tooltip;
            }
        }

        /// <summary>
        /// TrunkRequeueCount has only a Count form; no Duration variant is exposed.
        /// </summary>
        public static string TrunkRequeueCount
        {
            get
            {
                return Resources.TrunkRequeueCount;
            }
        }

        public static string TrunkRequeueCounttooltip
        {
            get
            {
                return Resources.TrunkRequeueCount_tooltip;
            }
        }

        /// <summary>
        /// TrunkShortACD, TrunkShortNonACD and TrunkShortOut follow the ACD, NonACD and Out split
        /// used throughout the Trunk entries.
        /// </summary>
        public static string TrunkShortACD
        {
            get
            {
                return Resources.TrunkShortACD;
            }
        }

        public static string TrunkShortACDtooltip
        {
            get
            {
                return Resources.TrunkShortACD_tooltip;
            }
        }

        public static string TrunkShortNonACD
        {
            get
            {
                return Resources.TrunkShortNonACD;
            }
        }

        public static string TrunkShortNonACDtooltip
        {
            get
            {
                return Resources.TrunkShortNonACD_tooltip;
            }
        }

        public static string TrunkShortOut
        {
            get
            {
                return Resources.TrunkShortOut;
            }
        }

        public static string TrunkShortOuttooltip
        {
            get
            {
                return Resources.TrunkShortOut_tooltip;
            }
        }

        /// <summary>
        /// Non-averaged partner of TrunkAvgTimeToAbandon; both read keys with the same ending.
        /// </summary>
        public static string TrunkTimeToAbandon
        {
            get
            {
                return Resources.TrunkTimeToAbandon;
            }
        }

        public static string TrunkTimeToAbandontooltip
        {
            get
            {
                return Resources.TrunkTimeToAbandon_tooltip;
            }
        }

        /// <summary>
        /// TrunkTransferIn and TrunkTransferOut are two separate label-and-tooltip pairs.
        /// </summary>
        public static string TrunkTransferIn
        {
            get
            {
                return Resources.TrunkTransferIn;
            }
        }

        public static string TrunkTransferIntooltip
        {
            get
            {
                return Resources.TrunkTransferIn_tooltip;
            }
        }

        public static string TrunkTransferOut
        {
            get
            {
                return Resources.TrunkTransferOut;
            }
        }

        public static string TrunkTransferOuttooltip
        {
            get
            {
                return Resources.TrunkTransferOut_tooltip;
            }
        }

        /// <summary>
        /// Reads the keys Unavailable and Unavailable_tooltip. Resources also holds an
        /// UnauthorizedAccess string that this class does not expose.
        /// </summary>
        public static string Unavailable
        {
            get
            {
                return Resources.Unavailable;
            }
        }

        public static string Unavailabletooltip
        {
            get
            {
                return Resources.Unavailable_tooltip;
            }
        }

        /// <summary>
        /// Last pair group of the region; WTByAgent is used as it stands, with Count and Duration
        /// labels each backed by a _tooltip key.
        /// </summary>
        public static string WTByAgentCount
        {
            get
            {
                return Resources.WTByAgentCount;
            }
        }

        public static string WTByAgentCounttooltip
        {
            get
            {
                return Resources.WTByAgentCount_tooltip;
            }
        }

        public static string WTByAgentDuration
        {
            get
            {
                return Resources.WTByAgentDuration;
            }
        }

        public static string WTByAgentDurationtooltip
        {
            get
            {
                return Resources.WTByAgentDuration_tooltip;
            }
        }
        #endregion

        #region Dynamic
        /// <summary>
        /// Unlike the region above, members here keep the underscore of their resource key in the
        /// public name. So UnFreezeColumn_ToolTip maps directly to the key of the same name,
        /// spelled with a capital T.
        /// </summary>
        public static string UnFreezeColumn_ToolTip
        {
            get
            {
                return Resources.UnFreezeColumn_ToolTip;
            }
        }
        /// <summary>
        /// Text for the action whose tooltip is just above. The UnFreezeColumn and unFrozenColumn
        /// bitmaps in Resources are not exposed here, so icon access stays inside the assembly
        /// through Resources.
        /// </summary>
        public static string UnFreezeColumn_Text
        {
            get
            {
                return Resources.UnFreezeColumn_Text;
            }
        }

        /// <summary>
        /// A lone string with no tooltip partner; its key Untitled_Text matches the public name
        /// exactly.
        /// </summary>
        public static string Untitled_Text
        {
            get
            {
                return Resources.Untitled_Text;
            }
        }

        /// <summary>
        /// Message text rather than a column label, and like Untitled_Text it has no tooltip. The
        /// Resources string named value has no counterpart in this class.
        /// </summary>
        public static string UsernameBlankMessage
        {
            get
            {
                return Resources.UsernameBlankMessage;
            }
        }
        #endregion



    }
}

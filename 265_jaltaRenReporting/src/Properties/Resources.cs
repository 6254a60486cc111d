/*
 * Exposes localized text as static string properties, each reading one named entry through
 * ResourceManager.GetString with the class-wide resourceCulture. Most entries come in pairs, a
 * base key and the same key with a _tooltip suffix, so callers can fetch a label and its tooltip
 * text separately. Nothing is cached here: every property access does a new lookup, so changing
 * resourceCulture between two reads changes which localized text comes back. The properties are
 * ordered alphabetically by key, ignoring case, and new entries can keep that order.
 */
namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {
        
        /// <summary>
        /// The lookup key is the string literal, not the property name. Renaming the property
        /// leaves the lookup intact, but changing the literal needs a resource entry with exactly
        /// the new name, matched character for character.
        /// </summary>
        internal static string egNonACDHoldDuration_tooltip {
            get {
                // When no entry matches the key, ResourceManager.GetString returns null rather
                // than throwing, so a mistyped key shows up as null text at the caller, not as an
                // error here.
                return ResourceManager.GetString("egNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eg-prefixed keys share one shape with the e- and Emp-prefixed keys further down. A
        /// base key is read by one property and its _tooltip variant by the next, so adding a
        /// metric usually means adding both accessors and both resource entries.
        /// </summary>
        internal static string egOutCount {
            get {
                return ResourceManager.GetString("egOutCount", resourceCulture);
            }
        }
        
        internal static string egOutCount_tooltip {
            get {
                return ResourceManager.GetString("egOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egOutDuration {
            get {
                return ResourceManager.GetString("egOutDuration", resourceCulture);
            }
        }
        
        internal static string egOutDuration_tooltip {
            get {
                return ResourceManager.GetString("egOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egOutHoldDuration {
            get {
                return ResourceManager.GetString("egOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string egOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("egOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egRingingCount {
            get {
                return ResourceManager.GetString("egRingingCount", resourceCulture);
            }
        }
        
        internal static string egRingingCount_tooltip {
            get {
                return ResourceManager.GetString("egRingingCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egRingingDuration {
            get {
                return ResourceManager.GetString("egRingingDuration", resourceCulture);
            }
        }
        
        internal static string egRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("egRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egShiftDuration {
            get {
                return ResourceManager.GetString("egShiftDuration", resourceCulture);
            }
        }
        
        internal static string egShiftDuration_tooltip {
            get {
                return ResourceManager.GetString("egShiftDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egShortACD {
            get {
                return ResourceManager.GetString("egShortACD", resourceCulture);
            }
        }

        internal static string egShortACD_tooltip {
            get {
                return ResourceManager.GetString("egShortACD_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three TotalHold keys (average, count and duration) have no _tooltip accessors in
        /// this class, so only their label text can be read through these properties.
        /// </summary>
        internal static string egTotalHoldAverage {
            get {
                return ResourceManager.GetString("egTotalHoldAverage", resourceCulture);
            }
        }
        
        internal static string egTotalHoldCount {
            get {
                return ResourceManager.GetString("egTotalHoldCount", resourceCulture);
            }
        }
        
        internal static string egTotalHoldDuration {
            get {
                return ResourceManager.GetString("egTotalHoldDuration", resourceCulture);
            }
        }
        
        internal static string egWrapUpDuration {
            get {
                return ResourceManager.GetString("egWrapUpDuration", resourceCulture);
            }
        }
        
        internal static string egWrapUpDuration_tooltip {
            get {
                return ResourceManager.GetString("egWrapUpDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The e-prefixed keys sort after every eg key under case-insensitive ordering ("eg" before
        /// "eh"), which is why this block starts here and not among the eg entries.
        /// </summary>
        internal static string eHoldACDCount {
            get {
                return ResourceManager.GetString("eHoldACDCount", resourceCulture);
            }
        }
        
        internal static string eHoldACDCount_tooltip {
            get {
                return ResourceManager.GetString("eHoldACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eHoldNonACDCount {
            get {
                return ResourceManager.GetString("eHoldNonACDCount", resourceCulture);
            }
        }
        
        internal static string eHoldNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("eHoldNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eHoldOutCount {
            get {
                return ResourceManager.GetString("eHoldOutCount", resourceCulture);
            }
        }
        
        internal static string eHoldOutCount_tooltip {
            get {
                return ResourceManager.GetString("eHoldOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eIdleTime {
            get {
                return ResourceManager.GetString("eIdleTime", resourceCulture);
            }
        }
        
        internal static string eIdleTime_tooltip {
            get {
                return ResourceManager.GetString("eIdleTime_tooltip", resourceCulture);
            }
        }
        
        internal static string eMakeBusyCount {
            get {
                return ResourceManager.GetString("eMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string eMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("eMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eMakeBusyDuration {
            get {
                return ResourceManager.GetString("eMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string eMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("eMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// EmpByAgentEventFirstLogin and EmpByAgentEventLastLogout are exposed as label text only.
        /// No _tooltip accessor is defined for either key.
        /// </summary>
        internal static string EmpByAgentEventFirstLogin {
            get {
                return ResourceManager.GetString("EmpByAgentEventFirstLogin", resourceCulture);
            }
        }
        
        internal static string EmpByAgentEventLastLogout {
            get {
                return ResourceManager.GetString("EmpByAgentEventLastLogout", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAbandon {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAbandon", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAbandon_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAccountCodes {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAccountCodes", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDCount", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from EmpGrpByEmpACDCount, so the plain count text and the
        /// account-code count text are localized independently and can differ per culture.
        /// </summary>
        internal static string EmpGrpByEmpACDCountWithAccountCode {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDCountWithAccountCode", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDCountWithAccountCode_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDCountWithAccountCode_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpAvgACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgDNDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgExternalACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgExternalNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalNonACDDuration", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpAvgExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgExternalOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpConference {
            get {
                return ResourceManager.GetString("EmpGrpByEmpConference", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpConference_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpConference_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpDNDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpDNDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpDNDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpDNDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpDNDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpDNDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAgentOccupancy {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAgentOccupancy", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAgentOccupancy_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAgentOccupancy_tooltip", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpEventAvgACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgACDHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgOutHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgRingingDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgRingingDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventAvgRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventAvgRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventCallsPerHour {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventCallsPerHour", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventCallsPerHour_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventCallsPerHour_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FirstLogin and LastLogout keys in the EmpGrpByEmpEvent group also have no _tooltip
        /// accessors, unlike most of their neighbours in this group.
        /// </summary>
        internal static string EmpGrpByEmpEventFirstLogin {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventFirstLogin", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldNonACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldNonACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldNonACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventHoldOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventHoldOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventIdleTime {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventIdleTime", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventIdleTime_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventIdleTime_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventLastLogout {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventLastLogout", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOutHoldDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventRinging {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventRinging", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventRinging_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventRinging_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventRingingDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventRingingDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventShortACD {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventShortACD", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpEventShortACD_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpEventShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalACDCount", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpExternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// EmpGrpByEmpExternalNonACDCount is read without a _tooltip companion, while the duration
        /// key that follows has one. A caller that wants tooltip text for this count gets none from
        /// this class.
        /// </summary>
        internal static string EmpGrpByEmpExternalNonACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalACDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalNonACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalOut {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalOut", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalOut_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalOutDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpMakeBusyCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpMakeBusyDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Emp-prefixed key is looked up with the same resourceCulture as every other property
        /// here. One culture setting therefore governs the labels and tooltips read while that
        /// culture is in effect.
        /// </summary>
        internal static string EmpGrpByEmpName {
            get {
                return ResourceManager.GetString("EmpGrpByEmpName", resourceCulture);
            }
        }

        internal static string EmpGrpByEmpName_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpName_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDDuration {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpOutAccountCodes {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutAccountCodes", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpOutAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpOutCount {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutCount", resourceCulture);
            }
        }
        
        internal static string EmpGrpByEmpOutCount_tooltip {
            get {
                return ResourceManager.GetString("EmpGrpByEmpOutCount_tooltip", resourceCulture);
            }
        }
    }
}

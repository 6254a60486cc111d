#pragma warning disable 1591

namespace jaltaRen.Reporting.Properties {
    
    internal partial class Resources {
        
        internal static string EByAgentAvgInternalACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalACDDuration", resourceCulture);
            }
        }

        internal static string EByAgentAvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgInternalNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgInternalOutDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EByAgentAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgOutDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("EByAgentAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentConference {
            get {
                return ResourceManager.GetString("EByAgentConference", resourceCulture);
            }
        }
        
        internal static string EByAgentConference_tooltip {
            get {
                return ResourceManager.GetString("EByAgentConference_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentDNDCount {
            get {
                return ResourceManager.GetString("EByAgentDNDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentDNDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentDNDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentDNDDuration {
            get {
                return ResourceManager.GetString("EByAgentDNDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDCount {
            get {
                return ResourceManager.GetString("EByAgentEventACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDDuration {
            get {
                return ResourceManager.GetString("EByAgentEventACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgACDDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgACDHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgOutDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgOutHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgRingingDuration {
            get {
                return ResourceManager.GetString("EByAgentEventAvgRingingDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventAvgRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventAvgRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventCallsPerHour {
            get {
                return ResourceManager.GetString("EByAgentEventCallsPerHour", resourceCulture);
            }
        }
        
        internal static string EByAgentEventCallsPerHour_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventCallsPerHour_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldACD {
            get {
                return ResourceManager.GetString("EByAgentEventHoldACD", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventHoldACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldNonACD {
            get {
                return ResourceManager.GetString("EByAgentEventHoldNonACD", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldNonACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventHoldNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldOut {
            get {
                return ResourceManager.GetString("EByAgentEventHoldOut", resourceCulture);
            }
        }
        
        internal static string EByAgentEventHoldOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventHoldOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventIdleTime {
            get {
                return ResourceManager.GetString("EByAgentEventIdleTime", resourceCulture);
            }
        }
        
        internal static string EByAgentEventIdleTime_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventIdleTime_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACD {
            get {
                return ResourceManager.GetString("EByAgentEventNonACD", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentEventNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACDHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOut {
            get {
                return ResourceManager.GetString("EByAgentEventOut", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOutDuration {
            get {
                return ResourceManager.GetString("EByAgentEventOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOutHoldDuration {
            get {
                return ResourceManager.GetString("EByAgentEventOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventRinging {
            get {
                return ResourceManager.GetString("EByAgentEventRinging", resourceCulture);
            }
        }
        
        internal static string EByAgentEventRinging_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventRinging_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventRingingDuration {
            get {
                return ResourceManager.GetString("EByAgentEventRingingDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentEventRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentEventShortACD {
            get {
                return ResourceManager.GetString("EByAgentEventShortACD", resourceCulture);
            }
        }
        
        internal static string EByAgentEventShortACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentEventShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalACDCount {
            get {
                return ResourceManager.GetString("EByAgentExternalACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalACDDuration {
            get {
                return ResourceManager.GetString("EByAgentExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalNonACDCount {
            get {
                return ResourceManager.GetString("EByAgentExternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalOut {
            get {
                return ResourceManager.GetString("EByAgentExternalOut", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalOutDuration {
            get {
                return ResourceManager.GetString("EByAgentExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalACDCount {
            get {
                return ResourceManager.GetString("EByAgentInternalACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalACDDuration {
            get {
                return ResourceManager.GetString("EByAgentInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalNonACDCount {
            get {
                return ResourceManager.GetString("EByAgentInternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalOut {
            get {
                return ResourceManager.GetString("EByAgentInternalOut", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalOutDuration {
            get {
                return ResourceManager.GetString("EByAgentInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentMakeBusyCount {
            get {
                return ResourceManager.GetString("EByAgentMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string EByAgentMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentMakeBusyDuration {
            get {
                return ResourceManager.GetString("EByAgentMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentName {
            get {
                return ResourceManager.GetString("EByAgentName", resourceCulture);
            }
        }
        
        internal static string EByAgentName_tooltip {
            get {
                return ResourceManager.GetString("EByAgentName_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDCount {
            get {
                return ResourceManager.GetString("EByAgentNonACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EByAgentNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EByAgentNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EByAgentNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentOutAccountCodes {
            get {
                return ResourceManager.GetString("EByAgentOutAccountCodes", resourceCulture);
            }
        }
        
        internal static string EByAgentOutAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("EByAgentOutAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentOutCount {
            get {
                return ResourceManager.GetString("EByAgentOutCount", resourceCulture);
            }
        }
        
        internal static string EByAgentOutCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentOutDuration {
            get {
                return ResourceManager.GetString("EByAgentOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentPercentShiftACD {
            get {
                return ResourceManager.GetString("EByAgentPercentShiftACD", resourceCulture);
            }
        }
        
        internal static string EByAgentPercentShiftMakeBusy {
            get {
                return ResourceManager.GetString("EByAgentPercentShiftMakeBusy", resourceCulture);
            }
        }
        
        internal static string EByAgentPercentShiftNonACD {
            get {
                return ResourceManager.GetString("EByAgentPercentShiftNonACD", resourceCulture);
            }
        }
        
        internal static string EByAgentPercentShiftOut {
            get {
                return ResourceManager.GetString("EByAgentPercentShiftOut", resourceCulture);
            }
        }
        
        internal static string EByAgentReporting {
            get {
                return ResourceManager.GetString("EByAgentReporting", resourceCulture);
            }
        }
        
        internal static string EByAgentReporting_tooltip {
            get {
                return ResourceManager.GetString("EByAgentReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentRequeue {
            get {
                return ResourceManager.GetString("EByAgentRequeue", resourceCulture);
            }
        }
        
        internal static string EByAgentRequeue_tooltip {
            get {
                return ResourceManager.GetString("EByAgentRequeue_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentShiftDuration {
            get {
                return ResourceManager.GetString("EByAgentShiftDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentShiftDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentShiftDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentShortACD {
            get {
                return ResourceManager.GetString("EByAgentShortACD", resourceCulture);
            }
        }
        
        internal static string EByAgentShortACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentShortACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentShortNonACD {
            get {
                return ResourceManager.GetString("EByAgentShortNonACD", resourceCulture);
            }
        }
        
        internal static string EByAgentShortNonACD_tooltip {
            get {
                return ResourceManager.GetString("EByAgentShortNonACD_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentShortOut {
            get {
                return ResourceManager.GetString("EByAgentShortOut", resourceCulture);
            }
        }
        
        internal static string EByAgentShortOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentShortOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentTimeToAbandon {
            get {
                return ResourceManager.GetString("EByAgentTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string EByAgentTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("EByAgentTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentTransferIn {
            get {
                return ResourceManager.GetString("EByAgentTransferIn", resourceCulture);
            }
        }
        
        internal static string EByAgentTransferIn_tooltip {
            get {
                return ResourceManager.GetString("EByAgentTransferIn_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentTransferOut {
            get {
                return ResourceManager.GetString("EByAgentTransferOut", resourceCulture);
            }
        }
        
        internal static string EByAgentTransferOut_tooltip {
            get {
                return ResourceManager.GetString("EByAgentTransferOut_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentWrapUpDuration {
            get {
                return ResourceManager.GetString("EByAgentWrapUpDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentWrapUpDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentWrapUpDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentWrapUpDurationAvg {
            get {
                return ResourceManager.GetString("EByAgentWrapUpDurationAvg", resourceCulture);
            }
        }
        
        internal static string eCallsPerHour {
            get {
                return ResourceManager.GetString("eCallsPerHour", resourceCulture);
            }
        }
        
        internal static string eCallsPerHour_tooltip {
            get {
                return ResourceManager.GetString("eCallsPerHour_tooltip", resourceCulture);
            }
        }
        
        internal static string eDNDCount {
            get {
                return ResourceManager.GetString("eDNDCount", resourceCulture);
            }
        }
        
        internal static string eDNDCount_tooltip {
            get {
                return ResourceManager.GetString("eDNDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eDNDDuration {
            get {
                return ResourceManager.GetString("eDNDDuration", resourceCulture);
            }
        }
        
        internal static string eDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("eDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egACDCount {
            get {
                return ResourceManager.GetString("egACDCount", resourceCulture);
            }
        }
        
        internal static string egACDCount_tooltip {
            get {
                return ResourceManager.GetString("egACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egACDDuration {
            get {
                return ResourceManager.GetString("egACDDuration", resourceCulture);
            }
        }
        
        internal static string egACDDuration_tooltip {
            get {
                return ResourceManager.GetString("egACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egACDHoldDuration {
            get {
                return ResourceManager.GetString("egACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string egACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("egACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAgentOccupancy {
            get {
                return ResourceManager.GetString("egAgentOccupancy", resourceCulture);
            }
        }
        
        internal static string egAgentOccupancy_tooltip {
            get {
                return ResourceManager.GetString("egAgentOccupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgACDDuration {
            get {
                return ResourceManager.GetString("egAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string egAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgACDHoldDuration {
            get {
                return ResourceManager.GetString("egAvgACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string egAvgACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgDNDDuration {
            get {
                return ResourceManager.GetString("egAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string egAvgDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("egAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string egAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgMannedAgents {
            get {
                return ResourceManager.GetString("egAvgMannedAgents", resourceCulture);
            }
        }
        
        internal static string egAvgNonACDDuration {
            get {
                return ResourceManager.GetString("egAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string egAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgNonACDHoldDuration {
            get {
                return ResourceManager.GetString("egAvgNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string egAvgNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgOutDuration {
            get {
                return ResourceManager.GetString("egAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string egAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgOutHoldDuration {
            get {
                return ResourceManager.GetString("egAvgOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string egAvgOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgRingingDuration {
            get {
                return ResourceManager.GetString("egAvgRingingDuration", resourceCulture);
            }
        }
        
        internal static string egAvgRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("egAvgRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egAvgWrapDuration {
            get {
                return ResourceManager.GetString("egAvgWrapDuration", resourceCulture);
            }
        }
        
        internal static string egCallsPerHour {
            get {
                return ResourceManager.GetString("egCallsPerHour", resourceCulture);
            }
        }
        
        internal static string egCallsPerHour_tooltip {
            get {
                return ResourceManager.GetString("egCallsPerHour_tooltip", resourceCulture);
            }
        }
        
        internal static string egDNDCount {
            get {
                return ResourceManager.GetString("egDNDCount", resourceCulture);
            }
        }
        
        internal static string egDNDCount_tooltip {
            get {
                return ResourceManager.GetString("egDNDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egDNDDuration {
            get {
                return ResourceManager.GetString("egDNDDuration", resourceCulture);
            }
        }
        
        internal static string egDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("egDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egHoldACDCount {
            get {
                return ResourceManager.GetString("egHoldACDCount", resourceCulture);
            }
        }
        
        internal static string egHoldACDCount_tooltip {
            get {
                return ResourceManager.GetString("egHoldACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egHoldNonACDCount {
            get {
                return ResourceManager.GetString("egHoldNonACDCount", resourceCulture);
            }
        }
        
        internal static string egHoldNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("egHoldNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egHoldOutCount {
            get {
                return ResourceManager.GetString("egHoldOutCount", resourceCulture);
            }
        }
        
        internal static string egHoldOutCount_tooltip {
            get {
                return ResourceManager.GetString("egHoldOutCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egIdlegTimeg {
            get {
                return ResourceManager.GetString("egIdlegTimeg", resourceCulture);
            }
        }
        
        internal static string egIdlegTimeg_tooltip {
            get {
                return ResourceManager.GetString("egIdlegTimeg_tooltip", resourceCulture);
            }
        }
        
        internal static string egIdleTime {
            get {
                return ResourceManager.GetString("egIdleTime", resourceCulture);
            }
        }
        
        internal static string egMakeBusyCount {
            get {
                return ResourceManager.GetString("egMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string egMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("egMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egMakeBusyDuration {
            get {
                return ResourceManager.GetString("egMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string egMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("egMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egNonACDCount {
            get {
                return ResourceManager.GetString("egNonACDCount", resourceCulture);
            }
        }
        
        internal static string egNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("egNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string egNonACDDuration {
            get {
                return ResourceManager.GetString("egNonACDDuration", resourceCulture);
            }
        }
        
        internal static string egNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("egNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string egNonACDHoldDuration {
            get {
                return ResourceManager.GetString("egNonACDHoldDuration", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591

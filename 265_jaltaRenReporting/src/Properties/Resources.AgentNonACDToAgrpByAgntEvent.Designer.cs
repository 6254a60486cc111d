namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {

        internal static string AgentNonACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentNonACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentNonACDCount {
            get {
                return ResourceManager.GetString("AgentNonACDCount", resourceCulture);
            }
        }
        
        internal static string AgentNonACDDuration {
            get {
                return ResourceManager.GetString("AgentNonACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentNonACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("AgentNonACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentNonACDHoldCount {
            get {
                return ResourceManager.GetString("AgentNonACDHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentNonACDHoldDuration {
            get {
                return ResourceManager.GetString("AgentNonACDHoldDuration", resourceCulture);
            }
        }
        internal static string AgentOutAvgDuration {
            get {
                return ResourceManager.GetString("AgentOutAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentOutCount {
            get {
                return ResourceManager.GetString("AgentOutCount", resourceCulture);
            }
        }
        
        internal static string AgentOutDuration {
            get {
                return ResourceManager.GetString("AgentOutDuration", resourceCulture);
            }
        }
        
        internal static string AgentOutHoldAvgDuration {
            get {
                return ResourceManager.GetString("AgentOutHoldAvgDuration", resourceCulture);
            }
        }

        internal static string AgentOutHoldCount {
            get {
                return ResourceManager.GetString("AgentOutHoldCount", resourceCulture);
            }
        }

        internal static string AgentOutHoldDuration {
            get {
                return ResourceManager.GetString("AgentOutHoldDuration", resourceCulture);
            }
        }

        internal static string AgentRingingAvgDuration {
            get {
                return ResourceManager.GetString("AgentRingingAvgDuration", resourceCulture);
            }
        }

        internal static string AgentRingingCount {
            get {
                return ResourceManager.GetString("AgentRingingCount", resourceCulture);
            }
        }

        internal static string AgentRingingDuration {
            get {
                return ResourceManager.GetString("AgentRingingDuration", resourceCulture);
            }
        }
        
        internal static string AgentShiftDuration {
            get {
                return ResourceManager.GetString("AgentShiftDuration", resourceCulture);
            }
        }

        internal static string AgentWorkTimerDuration {
            get {
                return ResourceManager.GetString("AgentWorkTimerDuration", resourceCulture);
            }
        }

        internal static string AgentWrapUpAvgDuration {
            get {
                return ResourceManager.GetString("AgentWrapUpAvgDuration", resourceCulture);
            }
        }
        
        internal static string agExternaglACDCount {
            get {
                return ResourceManager.GetString("agExternaglACDCount", resourceCulture);
            }
        }
        
        internal static string agExternaglACDCount_tooltip {
            get {
                return ResourceManager.GetString("agExternaglACDCount_tooltip", resourceCulture);
            }
        }

        internal static string agExternaglACDDuragtion {
            get {
                return ResourceManager.GetString("agExternaglACDDuragtion", resourceCulture);
            }
        }
        
        internal static string agExternaglACDDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agExternaglACDDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternaglNonACDCount {
            get {
                return ResourceManager.GetString("agExternaglNonACDCount", resourceCulture);
            }
        }
        
        internal static string agExternaglNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("agExternaglNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternaglNonACDDuragtion {
            get {
                return ResourceManager.GetString("agExternaglNonACDDuragtion", resourceCulture);
            }
        }
        
        internal static string agExternaglNonACDDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agExternaglNonACDDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternaglNonACDDuration {
            get {
                return ResourceManager.GetString("agExternaglNonACDDuration", resourceCulture);
            }
        }
        
        internal static string agExternaglOutCount {
            get {
                return ResourceManager.GetString("agExternaglOutCount", resourceCulture);
            }
        }
        
        internal static string agExternaglOutCount_tooltip {
            get {
                return ResourceManager.GetString("agExternaglOutCount_tooltip", resourceCulture);
            }
        }

        internal static string agExternaglOutDuragtion {
            get {
                return ResourceManager.GetString("agExternaglOutDuragtion", resourceCulture);
            }
        }
        
        internal static string agExternaglOutDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agExternaglOutDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternalACDCount {
            get {
                return ResourceManager.GetString("agExternalACDCount", resourceCulture);
            }
        }
        
        internal static string agExternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("agExternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternalACDDuration {
            get {
                return ResourceManager.GetString("agExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string agExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("agExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternalNonACDCount {
            get {
                return ResourceManager.GetString("agExternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string agExternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("agExternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternalNonACDDuration {
            get {
                return ResourceManager.GetString("agExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string agExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("agExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agExternalOutCount {
            get {
                return ResourceManager.GetString("agExternalOutCount", resourceCulture);
            }
        }
        
        internal static string agExternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("agExternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string agExternalOutDuration {
            get {
                return ResourceManager.GetString("agExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string agExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("agExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternaglACDCount {
            get {
                return ResourceManager.GetString("agInternaglACDCount", resourceCulture);
            }
        }
        
        internal static string agInternaglACDCount_tooltip {
            get {
                return ResourceManager.GetString("agInternaglACDCount_tooltip", resourceCulture);
            }
        }

        internal static string agInternaglACDDuragtion {
            get {
                return ResourceManager.GetString("agInternaglACDDuragtion", resourceCulture);
            }
        }
        
        internal static string agInternaglACDDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agInternaglACDDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternaglNonACDCount {
            get {
                return ResourceManager.GetString("agInternaglNonACDCount", resourceCulture);
            }
        }
        
        internal static string agInternaglNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("agInternaglNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternaglNonACDDuragtion {
            get {
                return ResourceManager.GetString("agInternaglNonACDDuragtion", resourceCulture);
            }
        }
        
        internal static string agInternaglNonACDDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agInternaglNonACDDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternaglOutCount {
            get {
                return ResourceManager.GetString("agInternaglOutCount", resourceCulture);
            }
        }
        
        internal static string agInternaglOutCount_tooltip {
            get {
                return ResourceManager.GetString("agInternaglOutCount_tooltip", resourceCulture);
            }
        }

        internal static string agInternaglOutDuragtion {
            get {
                return ResourceManager.GetString("agInternaglOutDuragtion", resourceCulture);
            }
        }
        
        internal static string agInternaglOutDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agInternaglOutDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternalACDCount {
            get {
                return ResourceManager.GetString("agInternalACDCount", resourceCulture);
            }
        }
        
        internal static string agInternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("agInternalACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternalACDDuration {
            get {
                return ResourceManager.GetString("agInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string agInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("agInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternalNonACDCount {
            get {
                return ResourceManager.GetString("agInternalNonACDCount", resourceCulture);
            }
        }
        
        internal static string agInternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("agInternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternalNonACDDuration {
            get {
                return ResourceManager.GetString("agInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string agInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("agInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agInternalOutCount {
            get {
                return ResourceManager.GetString("agInternalOutCount", resourceCulture);
            }
        }
        
        internal static string agInternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("agInternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string agInternalOutDuration {
            get {
                return ResourceManager.GetString("agInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string agInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("agInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agIntervaglGroup {
            get {
                return ResourceManager.GetString("agIntervaglGroup", resourceCulture);
            }
        }
        
        internal static string agIntervaglGroup_tooltip {
            get {
                return ResourceManager.GetString("agIntervaglGroup_tooltip", resourceCulture);
            }
        }
        
        internal static string agIntervalGroup {
            get {
                return ResourceManager.GetString("agIntervalGroup", resourceCulture);
            }
        }
        
        internal static string agIntervalGroup_tooltip {
            get {
                return ResourceManager.GetString("agIntervalGroup_tooltip", resourceCulture);
            }
        }
        
        internal static string agNonACDCount {
            get {
                return ResourceManager.GetString("agNonACDCount", resourceCulture);
            }
        }
        
        internal static string agNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("agNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string agNonACDDuragtion {
            get {
                return ResourceManager.GetString("agNonACDDuragtion", resourceCulture);
            }
        }
        
        internal static string agNonACDDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agNonACDDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agNonACDDuration {
            get {
                return ResourceManager.GetString("agNonACDDuration", resourceCulture);
            }
        }
        
        internal static string agNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("agNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agNonACDTTAns {
            get {
                return ResourceManager.GetString("agNonACDTTAns", resourceCulture);
            }
        }
        
        internal static string agNonACDTTAns_tooltip {
            get {
                return ResourceManager.GetString("agNonACDTTAns_tooltip", resourceCulture);
            }
        }
        
        internal static string agOutAccountCodes {
            get {
                return ResourceManager.GetString("agOutAccountCodes", resourceCulture);
            }
        }
        
        internal static string agOutAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("agOutAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string agOutCount {
            get {
                return ResourceManager.GetString("agOutCount", resourceCulture);
            }
        }
        
        internal static string agOutCount_tooltip {
            get {
                return ResourceManager.GetString("agOutCount_tooltip", resourceCulture);
            }
        }

        internal static string agOutDuragtion {
            get {
                return ResourceManager.GetString("agOutDuragtion", resourceCulture);
            }
        }
        
        internal static string agOutDuragtion_tooltip {
            get {
                return ResourceManager.GetString("agOutDuragtion_tooltip", resourceCulture);
            }
        }
        
        internal static string agOutDuration {
            get {
                return ResourceManager.GetString("agOutDuration", resourceCulture);
            }
        }
        
        internal static string agOutDuration_tooltip {
            get {
                return ResourceManager.GetString("agOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string agRequeueCount {
            get {
                return ResourceManager.GetString("agRequeueCount", resourceCulture);
            }
        }
        
        internal static string agRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("agRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAbandonCount {
            get {
                return ResourceManager.GetString("AgrpByAgntAbandonCount", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAbandonCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAbandonCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAccountCodes {
            get {
                return ResourceManager.GetString("AgrpByAgntAccountCodes", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntACDCount", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDCOuntWithAccountCode {
            get {
                return ResourceManager.GetString("AgrpByAgntACDCOuntWithAccountCode", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDCOuntWithAccountCode_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntACDCOuntWithAccountCode_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgrpByAgntACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgACDTTimeToAnswer {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgACDTTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgACDTTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgACDTTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgDNDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalNonACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalOutDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalNonACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalOutDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalOutDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntAvgNonACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgOutDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntConference {
            get {
                return ResourceManager.GetString("AgrpByAgntConference", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntConference_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntConference_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntDNDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntDNDCount", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntDNDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntDNDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntDNDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntEventACDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventACDHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventACDHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAgentOccupancy {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAgentOccupancy", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAgentOccupancy_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAgentOccupancy_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgACDDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgACDHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgACDHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgACDHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgNonACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgNonACDDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgNonACDHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgNonACDHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgNonACDHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgOutDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgOutDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgOutHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgOutHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgOutHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgRingingDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgRingingDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventAvgRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventAvgRingingDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventCallsPerHour {
            get {
                return ResourceManager.GetString("AgrpByAgntEventCallsPerHour", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventCallsPerHour_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventCallsPerHour_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldACDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldACDCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldACDCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldNonACDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldNonACDCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldOutCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldOutCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventHoldOutCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventHoldOutCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventIdleTime {
            get {
                return ResourceManager.GetString("AgrpByAgntEventIdleTime", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventIdleTime_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventIdleTime_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventNonACDHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutHoldDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutHoldDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventOutHoldDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventRingingCount {
            get {
                return ResourceManager.GetString("AgrpByAgntEventRingingCount", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventRingingCount_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventRingingCount_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventRingingDuration {
            get {
                return ResourceManager.GetString("AgrpByAgntEventRingingDuration", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventRingingDuration_tooltip", resourceCulture);
            }
        }

        internal static string AgrpByAgntEventShortACD {
            get {
                return ResourceManager.GetString("AgrpByAgntEventShortACD", resourceCulture);
            }
        }
        
        internal static string AgrpByAgntEventShortACD_tooltip {
            get {
                return ResourceManager.GetString("AgrpByAgntEventShortACD_tooltip", resourceCulture);
            }
        }
    }
}

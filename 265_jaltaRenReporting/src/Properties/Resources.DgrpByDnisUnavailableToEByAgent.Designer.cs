namespace jaltaRen.Reporting.Properties {
    
    
    internal partial class Resources {
        
        internal static string DgrpByDnisUnavailable {
            get {
                return ResourceManager.GetString("DgrpByDnisUnavailable", resourceCulture);
            }
        }
        
        internal static string DgrpByDnisUnavailable_tooltip {
            get {
                return ResourceManager.GetString("DgrpByDnisUnavailable_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpInterflowed {
            get {
                return ResourceManager.GetString("DgrpInterflowed", resourceCulture);
            }
        }
        
        internal static string DgrpInterflowed_tooltip {
            get {
                return ResourceManager.GetString("DgrpInterflowed_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMakeBusyCount {
            get {
                return ResourceManager.GetString("DgrpMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string DgrpMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMakeBusyDuration {
            get {
                return ResourceManager.GetString("DgrpMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DgrpMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMaxAgentsAvail {
            get {
                return ResourceManager.GetString("DgrpMaxAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DgrpMaxAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DgrpMaxAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMaxCallWtg {
            get {
                return ResourceManager.GetString("DgrpMaxCallWtg", resourceCulture);
            }
        }
        
        internal static string DgrpMaxCallWtg_tooltip {
            get {
                return ResourceManager.GetString("DgrpMaxCallWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMaxLongestWtg {
            get {
                return ResourceManager.GetString("DgrpMaxLongestWtg", resourceCulture);
            }
        }
        
        internal static string DgrpMaxLongestWtg_tooltip {
            get {
                return ResourceManager.GetString("DgrpMaxLongestWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpMinAgentsAvail {
            get {
                return ResourceManager.GetString("DgrpMinAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DgrpMinAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DgrpMinAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDCount {
            get {
                return ResourceManager.GetString("DgrpNonACDCount", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDDuration {
            get {
                return ResourceManager.GetString("DgrpNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DgrpNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpOccupancy {
            get {
                return ResourceManager.GetString("DgrpOccupancy", resourceCulture);
            }
        }
        
        internal static string DgrpOccupancy_tooltip {
            get {
                return ResourceManager.GetString("DgrpOccupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpOffered {
            get {
                return ResourceManager.GetString("DgrpOffered", resourceCulture);
            }
        }
        
        internal static string DgrpOffered_tooltip {
            get {
                return ResourceManager.GetString("DgrpOffered_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpReQueued {
            get {
                return ResourceManager.GetString("DgrpReQueued", resourceCulture);
            }
        }
        
        internal static string DgrpReQueued_tooltip {
            get {
                return ResourceManager.GetString("DgrpReQueued_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpServiceCount {
            get {
                return ResourceManager.GetString("DgrpServiceCount", resourceCulture);
            }
        }
        
        internal static string DgrpServiceCount_tooltip {
            get {
                return ResourceManager.GetString("DgrpServiceCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpServicePercentage {
            get {
                return ResourceManager.GetString("DgrpServicePercentage", resourceCulture);
            }
        }
        
        internal static string DgrpServicePercentage_tooltip {
            get {
                return ResourceManager.GetString("DgrpServicePercentage_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpShortAbandoned {
            get {
                return ResourceManager.GetString("DgrpShortAbandoned", resourceCulture);
            }
        }
        
        internal static string DgrpShortAbandoned_tooltip {
            get {
                return ResourceManager.GetString("DgrpShortAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpShortTalk {
            get {
                return ResourceManager.GetString("DgrpShortTalk", resourceCulture);
            }
        }
        
        internal static string DgrpShortTalk_tooltip {
            get {
                return ResourceManager.GetString("DgrpShortTalk_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInAgent {
            get {
                return ResourceManager.GetString("DgrpTerminatingInAgent", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInAgent_tooltip {
            get {
                return ResourceManager.GetString("DgrpTerminatingInAgent_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInAutoAttendant {
            get {
                return ResourceManager.GetString("DgrpTerminatingInAutoAttendant", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInAutoAttendant_tooltip {
            get {
                return ResourceManager.GetString("DgrpTerminatingInAutoAttendant_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInQueue {
            get {
                return ResourceManager.GetString("DgrpTerminatingInQueue", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInQueue_tooltip {
            get {
                return ResourceManager.GetString("DgrpTerminatingInQueue_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInVoiceMail {
            get {
                return ResourceManager.GetString("DgrpTerminatingInVoiceMail", resourceCulture);
            }
        }
        
        internal static string DgrpTerminatingInVoiceMail_tooltip {
            get {
                return ResourceManager.GetString("DgrpTerminatingInVoiceMail_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTalkTime {
            get {
                return ResourceManager.GetString("DgrpTotalTalkTime", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DgrpTotalTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToAbandon {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToAnswer {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToInterflow {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DgrpTotalTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DgrpTotalTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DgrpUnavailable {
            get {
                return ResourceManager.GetString("DgrpUnavailable", resourceCulture);
            }
        }
        
        internal static string DgrpUnavailable_tooltip {
            get {
                return ResourceManager.GetString("DgrpUnavailable_tooltip", resourceCulture);
            }
        }
        
        internal static string DifferentServerAddressMessage {
            get {
                return ResourceManager.GetString("DifferentServerAddressMessage", resourceCulture);
            }
        }
        
        internal static string DisplayDeviceType_Text {
            get {
                return ResourceManager.GetString("DisplayDeviceType_Text", resourceCulture);
            }
        }
        
        internal static string DisplayName_Text {
            get {
                return ResourceManager.GetString("DisplayName_Text", resourceCulture);
            }
        }
        
        internal static string DisplayStatType_Text {
            get {
                return ResourceManager.GetString("DisplayStatType_Text", resourceCulture);
            }
        }
        
        internal static string DisplayStreamType_Text {
            get {
                return ResourceManager.GetString("DisplayStreamType_Text", resourceCulture);
            }
        }
        
        internal static string DnisAbandoned {
            get {
                return ResourceManager.GetString("DnisAbandoned", resourceCulture);
            }
        }
        
        internal static string DnisAbandoned_tooltip {
            get {
                return ResourceManager.GetString("DnisAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAbandonPercent {
            get {
                return ResourceManager.GetString("DnisAbandonPercent", resourceCulture);
            }
        }
        
        internal static string DnisAbandonPercent_tooltip {
            get {
                return ResourceManager.GetString("DnisAbandonPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy1 {
            get {
                return ResourceManager.GetString("DnisAnswerBy1", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy1_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswerBy1_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy2 {
            get {
                return ResourceManager.GetString("DnisAnswerBy2", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy2_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswerBy2_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy3 {
            get {
                return ResourceManager.GetString("DnisAnswerBy3", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy3_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswerBy3_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy4 {
            get {
                return ResourceManager.GetString("DnisAnswerBy4", resourceCulture);
            }
        }
        
        internal static string DnisAnswerBy4_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswerBy4_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswered {
            get {
                return ResourceManager.GetString("DnisAnswered", resourceCulture);
            }
        }
        
        internal static string DnisAnswered_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswered_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAnswerPercent {
            get {
                return ResourceManager.GetString("DnisAnswerPercent", resourceCulture);
            }
        }
        
        internal static string DnisAnswerPercent_tooltip {
            get {
                return ResourceManager.GetString("DnisAnswerPercent_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("DnisAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DnisAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgNonACDDuration {
            get {
                return ResourceManager.GetString("DnisAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DnisAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DnisAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DnisAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgTalkTime {
            get {
                return ResourceManager.GetString("DnisAvgTalkTime", resourceCulture);
            }
        }
        
        internal static string DnisAvgTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("DnisAvgTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("DnisAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToInterflow {
            get {
                return ResourceManager.GetString("DnisAvgTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DnisAvgTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DnisAvgTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisGroupTalkTime {
            get {
                return ResourceManager.GetString("DnisGroupTalkTime", resourceCulture);
            }
        }
        
        internal static string DnisInterflowed {
            get {
                return ResourceManager.GetString("DnisInterflowed", resourceCulture);
            }
        }
        
        internal static string DnisInterflowed_tooltip {
            get {
                return ResourceManager.GetString("DnisInterflowed_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMakeBusyCount {
            get {
                return ResourceManager.GetString("DnisMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string DnisMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("DnisMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMakeBusyDuration {
            get {
                return ResourceManager.GetString("DnisMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string DnisMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("DnisMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMaxAgentsAvail {
            get {
                return ResourceManager.GetString("DnisMaxAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DnisMaxAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DnisMaxAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMaxCallWtg {
            get {
                return ResourceManager.GetString("DnisMaxCallWtg", resourceCulture);
            }
        }
        
        internal static string DnisMaxCallWtg_tooltip {
            get {
                return ResourceManager.GetString("DnisMaxCallWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMaxLongestWtg {
            get {
                return ResourceManager.GetString("DnisMaxLongestWtg", resourceCulture);
            }
        }
        
        internal static string DnisMaxLongestWtg_tooltip {
            get {
                return ResourceManager.GetString("DnisMaxLongestWtg_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisMinAgentsAvail {
            get {
                return ResourceManager.GetString("DnisMinAgentsAvail", resourceCulture);
            }
        }
        
        internal static string DnisMinAgentsAvail_tooltip {
            get {
                return ResourceManager.GetString("DnisMinAgentsAvail_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisNonACDCount {
            get {
                return ResourceManager.GetString("DnisNonACDCount", resourceCulture);
            }
        }
        
        internal static string DnisNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("DnisNonACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisNonACDDuration {
            get {
                return ResourceManager.GetString("DnisNonACDDuration", resourceCulture);
            }
        }
        
        internal static string DnisNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("DnisNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("DnisNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DnisNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DnisNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisOccupancy {
            get {
                return ResourceManager.GetString("DnisOccupancy", resourceCulture);
            }
        }
        
        internal static string DnisOccupancy_tooltip {
            get {
                return ResourceManager.GetString("DnisOccupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisOffered {
            get {
                return ResourceManager.GetString("DnisOffered", resourceCulture);
            }
        }
        
        internal static string DnisOffered_tooltip {
            get {
                return ResourceManager.GetString("DnisOffered_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisRequeued {
            get {
                return ResourceManager.GetString("DnisRequeued", resourceCulture);
            }
        }
        
        internal static string DnisRequeued_tooltip {
            get {
                return ResourceManager.GetString("DnisRequeued_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisServiceCount {
            get {
                return ResourceManager.GetString("DnisServiceCount", resourceCulture);
            }
        }
        
        internal static string DnisServiceCount_tooltip {
            get {
                return ResourceManager.GetString("DnisServiceCount_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisServicePercentage {
            get {
                return ResourceManager.GetString("DnisServicePercentage", resourceCulture);
            }
        }
        
        internal static string DnisServicePercentage_tooltip {
            get {
                return ResourceManager.GetString("DnisServicePercentage_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisShortAbandoned {
            get {
                return ResourceManager.GetString("DnisShortAbandoned", resourceCulture);
            }
        }
        
        internal static string DnisShortAbandoned_tooltip {
            get {
                return ResourceManager.GetString("DnisShortAbandoned_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisShortTalk {
            get {
                return ResourceManager.GetString("DnisShortTalk", resourceCulture);
            }
        }
        
        internal static string DnisShortTalk_tooltip {
            get {
                return ResourceManager.GetString("DnisShortTalk_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInAgent {
            get {
                return ResourceManager.GetString("DnisTerminatingInAgent", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInAgent_tooltip {
            get {
                return ResourceManager.GetString("DnisTerminatingInAgent_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInAutoAttendant {
            get {
                return ResourceManager.GetString("DnisTerminatingInAutoAttendant", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInAutoAttendant_tooltip {
            get {
                return ResourceManager.GetString("DnisTerminatingInAutoAttendant_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInQueue {
            get {
                return ResourceManager.GetString("DnisTerminatingInQueue", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInQueue_tooltip {
            get {
                return ResourceManager.GetString("DnisTerminatingInQueue_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInVoiceMail {
            get {
                return ResourceManager.GetString("DnisTerminatingInVoiceMail", resourceCulture);
            }
        }
        
        internal static string DnisTerminatingInVoiceMail_tooltip {
            get {
                return ResourceManager.GetString("DnisTerminatingInVoiceMail_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTotalTalkTime {
            get {
                return ResourceManager.GetString("DnisTotalTalkTime", resourceCulture);
            }
        }
        
        internal static string DnisTotalTalkTime_tooltip {
            get {
                return ResourceManager.GetString("DnisTotalTalkTime_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToAbandon {
            get {
                return ResourceManager.GetString("DnisTotalTimeToAbandon", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("DnisTotalTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToAnswer {
            get {
                return ResourceManager.GetString("DnisTotalTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("DnisTotalTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToInterflow {
            get {
                return ResourceManager.GetString("DnisTotalTimeToInterflow", resourceCulture);
            }
        }
        
        internal static string DnisTotalTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("DnisTotalTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        internal static string DnisUnavailable {
            get {
                return ResourceManager.GetString("DnisUnavailable", resourceCulture);
            }
        }
        
        internal static string DnisUnavailable_tooltip {
            get {
                return ResourceManager.GetString("DnisUnavailable_tooltip", resourceCulture);
            }
        }
        
        internal static string Dock_to {
            get {
                return ResourceManager.GetString("Dock_to", resourceCulture);
            }
        }
        
        internal static string Dockable {
            get {
                return ResourceManager.GetString("Dockable", resourceCulture);
            }
        }
        
        internal static string DupReportName_Msg {
            get {
                return ResourceManager.GetString("DupReportName_Msg", resourceCulture);
            }
        }
        
        internal static string DupReportName_Title {
            get {
                return ResourceManager.GetString("DupReportName_Title", resourceCulture);
            }
        }
        
        internal static string eACDCount {
            get {
                return ResourceManager.GetString("eACDCount", resourceCulture);
            }
        }
        
        internal static string eACDCount_tooltip {
            get {
                return ResourceManager.GetString("eACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string eACDDuration {
            get {
                return ResourceManager.GetString("eACDDuration", resourceCulture);
            }
        }
        
        internal static string eACDDuration_tooltip {
            get {
                return ResourceManager.GetString("eACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eACDHoldDuration {
            get {
                return ResourceManager.GetString("eACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string eACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAgentOccupancy {
            get {
                return ResourceManager.GetString("eAgentOccupancy", resourceCulture);
            }
        }
        
        internal static string eAgentOccupancy_tooltip {
            get {
                return ResourceManager.GetString("eAgentOccupancy_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgACDDuration {
            get {
                return ResourceManager.GetString("eAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string eAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgACDHoldDuration {
            get {
                return ResourceManager.GetString("eAvgACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string eAvgACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgDNDDuration {
            get {
                return ResourceManager.GetString("eAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string eAvgDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgMakeBusyDuration {
            get {
                return ResourceManager.GetString("eAvgMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string eAvgMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgNonACDDuration {
            get {
                return ResourceManager.GetString("eAvgNonACDDuration", resourceCulture);
            }
        }
        
        internal static string eAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgNonACDHoldDuration {
            get {
                return ResourceManager.GetString("eAvgNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string eAvgNonACDHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgNonACDHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgOutDuration {
            get {
                return ResourceManager.GetString("eAvgOutDuration", resourceCulture);
            }
        }
        
        internal static string eAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgOutHoldDuration {
            get {
                return ResourceManager.GetString("eAvgOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string eAvgOutHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgOutHoldDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgRingingDuration {
            get {
                return ResourceManager.GetString("eAvgRingingDuration", resourceCulture);
            }
        }
        
        internal static string eAvgRingingDuration_tooltip {
            get {
                return ResourceManager.GetString("eAvgRingingDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string eAvgWrapDuration {
            get {
                return ResourceManager.GetString("eAvgWrapDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAbandon {
            get {
                return ResourceManager.GetString("EByAgentAbandon", resourceCulture);
            }
        }
        
        internal static string EByAgentAbandon_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAbandon_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAccountCodes {
            get {
                return ResourceManager.GetString("EByAgentAccountCodes", resourceCulture);
            }
        }
        
        internal static string EByAgentAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAccountCodes_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentACDCount {
            get {
                return ResourceManager.GetString("EByAgentACDCount", resourceCulture);
            }
        }
        
        internal static string EByAgentACDCount_tooltip {
            get {
                return ResourceManager.GetString("EByAgentACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentACDCountWithAccountCode {
            get {
                return ResourceManager.GetString("EByAgentACDCountWithAccountCode", resourceCulture);
            }
        }
        
        internal static string EByAgentACDCountWithAccountCode_tooltip {
            get {
                return ResourceManager.GetString("EByAgentACDCountWithAccountCode_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentACDDuration {
            get {
                return ResourceManager.GetString("EByAgentACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EByAgentACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EByAgentACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EByAgentACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgACDTimeToAnswer {
            get {
                return ResourceManager.GetString("EByAgentAvgACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgDNDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgDNDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgDNDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalNonACDDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalNonACDDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalOutDuration {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalOutDuration", resourceCulture);
            }
        }
        
        internal static string EByAgentAvgExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("EByAgentAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }
    }
}

namespace jaltaRen.Reporting.Properties {
    internal partial class Resources {
        
        internal static string AgentACDHoldDuration {
            get {
                return ResourceManager.GetString("AgentACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string AgentACDShort {
            get {
                return ResourceManager.GetString("AgentACDShort", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeAvgDuration {
            get {
                return ResourceManager.GetString("AgentByAccountCodeAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByAccountCodeAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeCount {
            get {
                return ResourceManager.GetString("AgentByAccountCodeCount", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByAccountCodeCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeDuration {
            get {
                return ResourceManager.GetString("AgentByAccountCodeDuration", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeDuraton {
            get {
                return ResourceManager.GetString("AgentByAccountCodeDuraton", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeDuraton_tooltip {
            get {
                return ResourceManager.GetString("AgentByAccountCodeDuraton_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeName {
            get {
                return ResourceManager.GetString("AgentByAccountCodeName", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeName_tooltip {
            get {
                return ResourceManager.GetString("AgentByAccountCodeName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeReporting {
            get {
                return ResourceManager.GetString("AgentByAccountCodeReporting", resourceCulture);
            }
        }
        
        internal static string AgentByAccountCodeReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentByAccountCodeReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDCount {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDCount", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDDuration {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupFullName {
            get {
                return ResourceManager.GetString("AgentByAgentGroupFullName", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupFullName_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupFullName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupReporting {
            get {
                return ResourceManager.GetString("AgentByAgentGroupReporting", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupRequeueCount {
            get {
                return ResourceManager.GetString("AgentByAgentGroupRequeueCount", resourceCulture);
            }
        }
        
        internal static string AgentByAgentGroupRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByAgentGroupRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("AgentByMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByMakeBusyAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyCount {
            get {
                return ResourceManager.GetString("AgentByMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyDuration {
            get {
                return ResourceManager.GetString("AgentByMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyName {
            get {
                return ResourceManager.GetString("AgentByMakeBusyName", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyName_tooltip {
            get {
                return ResourceManager.GetString("AgentByMakeBusyName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyReporting {
            get {
                return ResourceManager.GetString("AgentByMakeBusyReporting", resourceCulture);
            }
        }
        
        internal static string AgentByMakeBusyReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentByMakeBusyReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentByQueueACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueACDAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentByQueueACDAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueACDAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDCount {
            get {
                return ResourceManager.GetString("AgentByQueueACDCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentByQueueACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentByQueueACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACCCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACCCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACCDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACCDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACDCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACDCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACDHoldCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACDHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyACDHoldDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgACCDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgACCDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgACDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgDNDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgHoldACDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgHoldACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgMkBDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgMkBDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyAvgRingTime {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyAvgRingTime", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakeBusyAvgWTDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakeBusyAvgWTDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyDNDCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyDNDCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyDNDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyHoldACDCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyHoldACDCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyHoldACDDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyHoldACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyMaxRingTime {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyMaxRingTime", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyMkBCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyMkBCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyMkBDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyMkBDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyName {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyName", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyReporting {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyReporting", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyRequeueCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyRequeueCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyRequeued {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyRequeued", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyRingTime {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyRingTime", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyWTCount {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyWTCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueByMakebusyWTDuration {
            get {
                return ResourceManager.GetString("AgentByQueueByMakebusyWTDuration", resourceCulture);
            }
        }
        
        internal static string AgentByQueueName {
            get {
                return ResourceManager.GetString("AgentByQueueName", resourceCulture);
            }
        }
        
        internal static string AgentByQueueName_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueReporting {
            get {
                return ResourceManager.GetString("AgentByQueueReporting", resourceCulture);
            }
        }
        
        internal static string AgentByQueueReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentByQueueRequeueCount {
            get {
                return ResourceManager.GetString("AgentByQueueRequeueCount", resourceCulture);
            }
        }
        
        internal static string AgentByQueueRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("AgentByQueueRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentDNDAvgDuration {
            get {
                return ResourceManager.GetString("AgentDNDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentDNDCount {
            get {
                return ResourceManager.GetString("AgentDNDCount", resourceCulture);
            }
        }
        
        internal static string AgentDNDDuration {
            get {
                return ResourceManager.GetString("AgentDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgentEventAgentOccupancy {
            get {
                return ResourceManager.GetString("AgentEventAgentOccupancy", resourceCulture);
            }
        }
        
        internal static string AgentEventNonACDHoldCount {
            get {
                return ResourceManager.GetString("AgentEventNonACDHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeCount {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeDuraton {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeDuraton", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeDuraton_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeDuraton_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeName {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeName", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeName_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeReporting {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeReporting", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAccountCodeReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAccountCodeReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDHoldCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDHoldDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDShort {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDShort", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentDNDAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentDNDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentDNDCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentDNDCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentDNDDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentDNDDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentEventFirstLogin {
            get {
                return ResourceManager.GetString("AgentGroupByAgentEventFirstLogin", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentEventLastLogout {
            get {
                return ResourceManager.GetString("AgentGroupByAgentEventLastLogout", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentFullName {
            get {
                return ResourceManager.GetString("AgentGroupByAgentFullName", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentFullName_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentFullName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentLoginTime {
            get {
                return ResourceManager.GetString("AgentGroupByAgentLoginTime", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentLogoutTime {
            get {
                return ResourceManager.GetString("AgentGroupByAgentLogoutTime", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentMakeBusyCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentMakeBusyDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDHoldAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDHoldCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentNonACDHoldDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentNonACDHoldDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutHoldAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutHoldAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutHoldCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutHoldCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentOutHoldDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentOutHoldDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentReporting {
            get {
                return ResourceManager.GetString("AgentGroupByAgentReporting", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentRequeueCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentRequeueCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByAgentRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentRingingAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentRingingAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentRingingCount {
            get {
                return ResourceManager.GetString("AgentGroupByAgentRingingCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentRingingDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentRingingDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentShiftDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentShiftDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentWorkTimerDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentWorkTimerDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByAgentWrapUpAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByAgentWrapUpAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyCount {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyDuration {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyName {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyName", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyName_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyReporting {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyReporting", resourceCulture);
            }
        }
        
        internal static string AgentGroupByMakeBusyReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByMakeBusyReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDAvgDuration {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDAvgDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDAvgDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDAvgTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDAvgTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDAvgTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDAvgTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDCount {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDCount_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDDuration {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDDuration", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDDuration_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDDuration_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDTimeToAnswer {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDTimeToAnswer", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueQueueName {
            get {
                return ResourceManager.GetString("AgentGroupByQueueQueueName", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueQueueName_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueQueueName_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueQueueReporting {
            get {
                return ResourceManager.GetString("AgentGroupByQueueQueueReporting", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueQueueReporting_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueQueueReporting_tooltip", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueRequeueCount {
            get {
                return ResourceManager.GetString("AgentGroupByQueueRequeueCount", resourceCulture);
            }
        }
        
        internal static string AgentGroupByQueueRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("AgentGroupByQueueRequeueCount_tooltip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AgentGroups {
            get {
                object obj = ResourceManager.GetObject("AgentGroups", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AgentLoginTime {
            get {
                return ResourceManager.GetString("AgentLoginTime", resourceCulture);
            }
        }
        
        internal static string AgentLogoutTime {
            get {
                return ResourceManager.GetString("AgentLogoutTime", resourceCulture);
            }
        }
        
        internal static string AgentMakeBusyAvgDuration {
            get {
                return ResourceManager.GetString("AgentMakeBusyAvgDuration", resourceCulture);
            }
        }
        
        internal static string AgentMakeBusyCount {
            get {
                return ResourceManager.GetString("AgentMakeBusyCount", resourceCulture);
            }
        }
        
        internal static string AgentMakeBusyDuration {
            get {
                return ResourceManager.GetString("AgentMakeBusyDuration", resourceCulture);
            }
        }
    }
}

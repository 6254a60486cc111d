namespace jaltaRen.Reporting.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UnFreezeColumn {
            get {
                object obj = ResourceManager.GetObject("UnFreezeColumn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string UnFreezeColumn_Text {
            get {
                return ResourceManager.GetString("UnFreezeColumn_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string UnFreezeColumn_ToolTip {
            get {
                return ResourceManager.GetString("UnFreezeColumn_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap unFrozenColumn {
            get {
                object obj = ResourceManager.GetObject("unFrozenColumn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Untitled_Text {
            get {
                return ResourceManager.GetString("Untitled_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string UsernameBlankMessage {
            get {
                return ResourceManager.GetString("UsernameBlankMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string value {
            get {
                return ResourceManager.GetString("value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WTByAgentCount {
            get {
                return ResourceManager.GetString("WTByAgentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WTByAgentCount_tooltip {
            get {
                return ResourceManager.GetString("WTByAgentCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WTByAgentDuration {
            get {
                return ResourceManager.GetString("WTByAgentDuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WTByAgentDuration_tooltip {
            get {
                return ResourceManager.GetString("WTByAgentDuration_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalDurationSecsExtensionAnsweredDIDCalls {
            get {
                return ResourceManager.GetString("TotalDurationSecsExtensionAnsweredDIDCalls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalDurationSecsExtensionAnsweredDIDCalls_tooltip {
            get {
                return ResourceManager.GetString("TotalDurationSecsExtensionAnsweredDIDCalls_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalDurationSecsExtensionExternalOutboundCalls {
            get {
                return ResourceManager.GetString("TotalDurationSecsExtensionExternalOutboundCalls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalDurationSecsExtensionExternalOutboundCalls_tooltip {
            get {
                return ResourceManager.GetString("TotalDurationSecsExtensionExternalOutboundCalls_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToAnswer {
            get {
                return ResourceManager.GetString("TotalTimeToAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TotalTimeToAnswer_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTalkTime {
            get {
                return ResourceManager.GetString("TotalTalkTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTalkTime_tooltip {
            get {
                return ResourceManager.GetString("TotalTalkTime_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToAbandon {
            get {
                return ResourceManager.GetString("TotalTimeToAbandon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("TotalTimeToAbandon_tooltip", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToInterflow {
            get {
                return ResourceManager.GetString("TotalTimeToInterflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TotalTimeToInterflow_tooltip {
            get {
                return ResourceManager.GetString("TotalTimeToInterflow_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentCount {
            get {
                return ResourceManager.GetString("TransToAgentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentCount_tooltip {
            get {
                return ResourceManager.GetString("TransToAgentCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentDuration {
            get {
                return ResourceManager.GetString("TransToAgentDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentDuration_tooltip {
            get {
                return ResourceManager.GetString("TransToAgentDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentHoldCount {
            get {
                return ResourceManager.GetString("TransToAgentHoldCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentHoldCount_tooltip {
            get {
                return ResourceManager.GetString("TransToAgentHoldCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentHoldDuration {
            get {
                return ResourceManager.GetString("TransToAgentHoldDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToAgentHoldDuration_tooltip {
            get {
                return ResourceManager.GetString("TransToAgentHoldDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToNotAgentCount {
            get {
                return ResourceManager.GetString("TransToNotAgentCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TransToNotAgentCount_tooltip {
            get {
                return ResourceManager.GetString("TransToNotAgentCount_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAbandonCount {
            get {
                return ResourceManager.GetString("TrunkAbandonCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAbandonCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkAbandonCount_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAccountCodes {
            get {
                return ResourceManager.GetString("TrunkAccountCodes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("TrunkAccountCodes_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDCount {
            get {
                return ResourceManager.GetString("TrunkACDCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkACDCount_tooltip", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDDuration {
            get {
                return ResourceManager.GetString("TrunkACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDTimeToAnswer {
            get {
                return ResourceManager.GetString("TrunkACDTimeToAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TrunkACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgACDTimeToAnswer {
            get {
                return ResourceManager.GetString("TrunkAvgACDTimeToAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgExternalACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgExternalNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalOutDuration {
            get {
                return ResourceManager.GetString("TrunkAvgExternalOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgInternalACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgInternalNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalOutDuration {
            get {
                return ResourceManager.GetString("TrunkAvgInternalOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkAvgNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("TrunkAvgNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgOutDuration {
            get {
                return ResourceManager.GetString("TrunkAvgOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgTimeToAbandon {
            get {
                return ResourceManager.GetString("TrunkAvgTimeToAbandon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkAvgTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("TrunkAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkBusyPeak1 {
            get {
                return ResourceManager.GetString("TrunkBusyPeak1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkBusyPeak1_tooltip {
            get {
                return ResourceManager.GetString("TrunkBusyPeak1_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkConference {
            get {
                return ResourceManager.GetString("TrunkConference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkConference_tooltip {
            get {
                return ResourceManager.GetString("TrunkConference_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalACDCount {
            get {
                return ResourceManager.GetString("TrunkExternalACDCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalACDDuration {
            get {
                return ResourceManager.GetString("TrunkExternalACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalNonACDCount {
            get {
                return ResourceManager.GetString("TrunkExternalNonACDCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkExternalNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalOutCount {
            get {
                return ResourceManager.GetString("TrunkExternalOutCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalOutCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalOutDuration {
            get {
                return ResourceManager.GetString("TrunkExternalOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkExternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkExternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkGroupAbandoned {
            get {
                return ResourceManager.GetString("TrunkGroupAbandoned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalACDCount {
            get {
                return ResourceManager.GetString("TrunkInternalACDCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalACDDuration {
            get {
                return ResourceManager.GetString("TrunkInternalACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalNonACDCount {
            get {
                return ResourceManager.GetString("TrunkInternalNonACDCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalNonACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkInternalNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalOutCount {
            get {
                return ResourceManager.GetString("TrunkInternalOutCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalOutCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalOutCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalOutDuration {
            get {
                return ResourceManager.GetString("TrunkInternalOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkInternalOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkInternalOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDCount {
            get {
                return ResourceManager.GetString("TrunkNonACDCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkNonACDCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDDuration {
            get {
                return ResourceManager.GetString("TrunkNonACDDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkNonACDDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDTimeToAnswer {
            get {
                return ResourceManager.GetString("TrunkNonACDTimeToAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkNonACDTimeToAnswer_tooltip {
            get {
                return ResourceManager.GetString("TrunkNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutAccountCodes {
            get {
                return ResourceManager.GetString("TrunkOutAccountCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutAccountCodes_tooltip {
            get {
                return ResourceManager.GetString("TrunkOutAccountCodes_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutCount {
            get {
                return ResourceManager.GetString("TrunkOutCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkOutCount_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutDuration {
            get {
                return ResourceManager.GetString("TrunkOutDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkOutDuration_tooltip {
            get {
                return ResourceManager.GetString("TrunkOutDuration_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkRequeueCount {
            get {
                return ResourceManager.GetString("TrunkRequeueCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkRequeueCount_tooltip {
            get {
                return ResourceManager.GetString("TrunkRequeueCount_tooltip", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortACD {
            get {
                return ResourceManager.GetString("TrunkShortACD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortACD_tooltip {
            get {
                return ResourceManager.GetString("TrunkShortACD_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortNonACD {
            get {
                return ResourceManager.GetString("TrunkShortNonACD", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortNonACD_tooltip {
            get {
                return ResourceManager.GetString("TrunkShortNonACD_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortOut {
            get {
                return ResourceManager.GetString("TrunkShortOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkShortOut_tooltip {
            get {
                return ResourceManager.GetString("TrunkShortOut_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTimeToAbandon {
            get {
                return ResourceManager.GetString("TrunkTimeToAbandon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTimeToAbandon_tooltip {
            get {
                return ResourceManager.GetString("TrunkTimeToAbandon_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTransferIn {
            get {
                return ResourceManager.GetString("TrunkTransferIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTransferIn_tooltip {
            get {
                return ResourceManager.GetString("TrunkTransferIn_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTransferOut {
            get {
                return ResourceManager.GetString("TrunkTransferOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TrunkTransferOut_tooltip {
            get {
                return ResourceManager.GetString("TrunkTransferOut_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string UnauthorizedAccess {
            get {
                return ResourceManager.GetString("UnauthorizedAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Unavailable {
            get {
                return ResourceManager.GetString("Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Unavailable_tooltip {
            get {
                return ResourceManager.GetString("Unavailable_tooltip", resourceCulture);
            }
        }
    }
}

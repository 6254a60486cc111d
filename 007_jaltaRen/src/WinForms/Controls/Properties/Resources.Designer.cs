namespace jaltaRen.WinForms.Controls.Properties
{
    /// <summary>
    /// The strings the ACD and SMDR inspectors and their state read (Resources.resx beside it).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("jaltaRen.WinForms.Controls.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ACDInspector => ResourceManager.GetString("ACDInspector", Culture);
        internal static string Abandoned => ResourceManager.GetString("Abandoned", Culture);
        internal static string AgentAnswerACD => ResourceManager.GetString("AgentAnswerACD", Culture);
        internal static string AgentAnswerPersonal => ResourceManager.GetString("AgentAnswerPersonal", Culture);
        internal static string AgentAnswerRemoteACD => ResourceManager.GetString("AgentAnswerRemoteACD", Culture);
        internal static string AgentGroupStats => ResourceManager.GetString("AgentGroupStats", Culture);
        internal static string AgentHoldAbandon => ResourceManager.GetString("AgentHoldAbandon", Culture);
        internal static string AgentHoldActivate => ResourceManager.GetString("AgentHoldActivate", Culture);
        internal static string AgentHoldRetrieve => ResourceManager.GetString("AgentHoldRetrieve", Culture);
        internal static string AgentIdle => ResourceManager.GetString("AgentIdle", Culture);
        internal static string AgentJoinAllGroups => ResourceManager.GetString("AgentJoinAllGroups", Culture);
        internal static string AgentJoinGroup => ResourceManager.GetString("AgentJoinGroup", Culture);
        internal static string AgentJoinGroupRequest => ResourceManager.GetString("AgentJoinGroupRequest", Culture);
        internal static string AgentLeaveAllGroups => ResourceManager.GetString("AgentLeaveAllGroups", Culture);
        internal static string AgentLeaveGroup => ResourceManager.GetString("AgentLeaveGroup", Culture);
        internal static string AgentLeaveGroupRequest => ResourceManager.GetString("AgentLeaveGroupRequest", Culture);
        internal static string AgentLogin => ResourceManager.GetString("AgentLogin", Culture);
        internal static string AgentLogout => ResourceManager.GetString("AgentLogout", Culture);
        internal static string AgentMakeOutbound => ResourceManager.GetString("AgentMakeOutbound", Culture);
        internal static string AgentRemoveDoNotDisturb => ResourceManager.GetString("AgentRemoveDoNotDisturb", Culture);
        internal static string AgentRemoveMakebusy => ResourceManager.GetString("AgentRemoveMakebusy", Culture);
        internal static string AgentRemoveWorktimer => ResourceManager.GetString("AgentRemoveWorktimer", Culture);
        internal static string AgentRingingACD => ResourceManager.GetString("AgentRingingACD", Culture);
        internal static string AgentSetDoNotDisturb => ResourceManager.GetString("AgentSetDoNotDisturb", Culture);
        internal static string AgentSetMakebusy => ResourceManager.GetString("AgentSetMakebusy", Culture);
        internal static string AgentStopRingingACD => ResourceManager.GetString("AgentStopRingingACD", Culture);
        internal static string AgentWorktimerStart => ResourceManager.GetString("AgentWorktimerStart", Culture);
        internal static string AnsweredACD => ResourceManager.GetString("AnsweredACD", Culture);
        internal static string AnsweredNonACD => ResourceManager.GetString("AnsweredNonACD", Culture);
        internal static string BadDataField => ResourceManager.GetString("BadDataField", Culture);
        internal static string BadFunctionCode => ResourceManager.GetString("BadFunctionCode", Culture);
        internal static string BadLength => ResourceManager.GetString("BadLength", Culture);
        internal static string BlankCallDuration => ResourceManager.GetString("BlankCallDuration", Culture);
        internal static string BlankCallingParty => ResourceManager.GetString("BlankCallingParty", Culture);
        internal static string CanNotSaveResult => ResourceManager.GetString("CanNotSaveResult", Culture);
        internal static string CannotfindSuitableApplicationforOpeningtheFile => ResourceManager.GetString("CannotfindSuitableApplicationforOpeningtheFile", Culture);
        internal static string Date => ResourceManager.GetString("Date", Culture);
        internal static string DoNotDisturbAndMakebusySet => ResourceManager.GetString("DoNotDisturbAndMakebusySet", Culture);
        internal static string DoNotDisturbSet => ResourceManager.GetString("DoNotDisturbSet", Culture);
        internal static string DoYOuWantToOpenThisFile => ResourceManager.GetString("DoYOuWantToOpenThisFile", Culture);
        internal static string ErrorOccurredDuringSearch => ResourceManager.GetString("ErrorOccurredDuringSearch", Culture);
        internal static string ErrorReadingSearchResults => ResourceManager.GetString("ErrorReadingSearchResults", Culture);
        internal static string ExtensionInService => ResourceManager.GetString("ExtensionInService", Culture);
        internal static string ExtensionOutOfService => ResourceManager.GetString("ExtensionOutOfService", Culture);
        internal static string ExternalHotDeskLoginRequest => ResourceManager.GetString("ExternalHotDeskLoginRequest", Culture);
        internal static string ExternalHotDeskLogoutRequest => ResourceManager.GetString("ExternalHotDeskLogoutRequest", Culture);
        internal static string FilteredRecords => ResourceManager.GetString("FilteredRecords", Culture);
        internal static string Idle => ResourceManager.GetString("Idle", Culture);
        internal static string InspectorSearchResultExport => ResourceManager.GetString("InspectorSearchResultExport", Culture);
        internal static string Interflowed => ResourceManager.GetString("Interflowed", Culture);
        internal static string MakebusySet => ResourceManager.GetString("MakebusySet", Culture);
        internal static string NoDataSelectanotherDate => ResourceManager.GetString("NoDataSelectanotherDate", Culture);
        internal static string NoError => ResourceManager.GetString("NoError", Culture);
        internal static string NotACDFormat => ResourceManager.GetString("NotACDFormat", Culture);
        internal static string NotSMDRFormat => ResourceManager.GetString("NotSMDRFormat", Culture);
        internal static string Outbound => ResourceManager.GetString("Outbound", Culture);
        internal static string QueueStats => ResourceManager.GetString("QueueStats", Culture);
        internal static string RemoveReseizeTimer => ResourceManager.GetString("RemoveReseizeTimer", Culture);
        internal static string RemoveReseizeTimerRequest => ResourceManager.GetString("RemoveReseizeTimerRequest", Culture);
        internal static string Requeued => ResourceManager.GetString("Requeued", Culture);
        internal static string SMDRInspector => ResourceManager.GetString("SMDRInspector", Culture);
        internal static string SearchComplete => ResourceManager.GetString("SearchComplete", Culture);
        internal static string SearchResultExceededMaximumPleaseRefine => ResourceManager.GetString("SearchResultExceededMaximumPleaseRefine", Culture);
        internal static string SelectCallType => ResourceManager.GetString("SelectCallType", Culture);
        internal static string SelectMediaServer => ResourceManager.GetString("SelectMediaServer", Culture);
        internal static string SelectValidDate => ResourceManager.GetString("SelectValidDate", Culture);
        internal static string SequenceError => ResourceManager.GetString("SequenceError", Culture);
        internal static string SetReseizeTimer => ResourceManager.GetString("SetReseizeTimer", Culture);
        internal static string StartedString => ResourceManager.GetString("StartedString", Culture);
        internal static string Unavailable => ResourceManager.GetString("Unavailable", Culture);
        internal static string Unknown => ResourceManager.GetString("Unknown", Culture);
        internal static string WaitingForStatus => ResourceManager.GetString("WaitingForStatus", Culture);
        internal static string _6115AgentLogin => ResourceManager.GetString("_6115AgentLogin", Culture);
        internal static string _6115AgentLoginRequest => ResourceManager.GetString("_6115AgentLoginRequest", Culture);
        internal static string _6115AgentLogout => ResourceManager.GetString("_6115AgentLogout", Culture);
        internal static string _6115AgentLogoutRequest => ResourceManager.GetString("_6115AgentLogoutRequest", Culture);
        internal static string _6115AgentRingingACD => ResourceManager.GetString("_6115AgentRingingACD", Culture);
        internal static string _6115QueueRemoveDND => ResourceManager.GetString("_6115QueueRemoveDND", Culture);
        internal static string _6115QueueSetDND => ResourceManager.GetString("_6115QueueSetDND", Culture);
        internal static string _6115QueueSetDNDRequest => ResourceManager.GetString("_6115QueueSetDNDRequest", Culture);
        internal static string _6115RemoveDND => ResourceManager.GetString("_6115RemoveDND", Culture);
        internal static string _6115RemoveDNDRequest => ResourceManager.GetString("_6115RemoveDNDRequest", Culture);
        internal static string _6115RemoveMKB => ResourceManager.GetString("_6115RemoveMKB", Culture);
        internal static string _6115RemoveMKBRequest => ResourceManager.GetString("_6115RemoveMKBRequest", Culture);
        internal static string _6115SetDND => ResourceManager.GetString("_6115SetDND", Culture);
        internal static string _6115SetDNDRequest => ResourceManager.GetString("_6115SetDNDRequest", Culture);
        internal static string _6115SetMKBWithReasonCode => ResourceManager.GetString("_6115SetMKBWithReasonCode", Culture);
        internal static string _6115SetMKBWithReasonCodeRequest => ResourceManager.GetString("_6115SetMKBWithReasonCodeRequest", Culture);
        internal static string _6115SyncAgent => ResourceManager.GetString("_6115SyncAgent", Culture);
        internal static string _6115SyncAgentGroup => ResourceManager.GetString("_6115SyncAgentGroup", Culture);
        internal static string _6115SyncFinished => ResourceManager.GetString("_6115SyncFinished", Culture);
        internal static string _6115SyncQueue => ResourceManager.GetString("_6115SyncQueue", Culture);
        internal static string _6115SyncStarted => ResourceManager.GetString("_6115SyncStarted", Culture);
    }
}

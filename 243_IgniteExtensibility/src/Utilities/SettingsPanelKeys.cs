/*
 * Wraps the host's profile settings in typed helpers: each public key constant names a stored
 * string, and the helpers fetch it through IExtensionHost.LoadProfileData and convert it. Toggle
 * keys become bools by exact comparison with "true", window position keys become doubles, and
 * queue selection keys become lists split on commas. The class holds no state, so every call
 * rereads the value from the host.
 */
using Ignite.Extensibility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Ignite.Extensibility.Utilities
{
    public static class SettingsPanelKeys
    {
        #region Profile Application Keys

        //MI Collab
        public const string ProfileMiCollabStart = "micollabstart";
        public const string ProfileMiCollabShutdown = "micollabshutdown";

        // Lync
        public const string ProfileLyncStart = "lyncstart";
        public const string ProfileLyncShutdown = "lyncshutdown";

        //SideBar
        public const string ProfileAlwaysShowSideBar = "sidebaralwaysshow";
        public const string ProfileExpandIgniteOnMultimediaItemAccepted = "sidebarmultimediaaccept";
        public const string ProfileExpandIgniteOnVoiceCallAccepted = "sidebarvoiceaccept";
        public const string ProfileCollapseIgniteOnStartUp = "sidebarcollapseonstart";
        public const string ProfileCollapseIgniteOnEmptiedInbox = "sidebarcollapseonemptied";
        public const string ProfileSideBarStats = "sidebarstats";

        // Conversation Properties
        public const string ProfileConversationWindowX = "conversationwindowx";
        public const string ProfileConversationWindowY = "conversationwindowy";

        //Dashboard
        public const string ProfileUnifiedQueueSelection = "unifiedqueueselection";
        public const string ProfileReportingQueueSelection = "reportingqueueselection";
        public const string ProfileIndividualQueueSelection = "individualqueueselection";

        #endregion
        #region Helper Methods


        public static double GetProfileConversationWindowX(IExtensionHost extensionHost)
        {
            return GetNumberSetting(extensionHost, ProfileConversationWindowX);
        }

        public static double GetProfileConversationWindowY(IExtensionHost extensionHost)
        {
            return GetNumberSetting(extensionHost, ProfileConversationWindowY);
        }

        /// <summary>
        /// MI COllab Toggle
        /// </summary>
        public static bool ShouldMiCollabClientStart(IExtensionHost extensionHost)
        {
            // True only when the stored text is exactly "true"; see IsBoolSettingEnabled.
            return IsBoolSettingEnabled(extensionHost, ProfileMiCollabStart);
        }

        public static bool ShouldLyncStart(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileLyncStart);
        }

        public static bool ShouldMiCollabClientShutDown(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileMiCollabShutdown);
        }

        public static bool ShouldLyncShutDown(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileLyncShutdown);
        }

        //SideBar
        public static bool IsSideBarAlwaysShown(IExtensionHost extensionHost)
        {
            // Like the other toggles, any stored value other than exactly "true" reads as false.
            return IsBoolSettingEnabled(extensionHost, ProfileAlwaysShowSideBar);
        }

        public static bool IsIgniteExpandedOnMultimediaItemAccepted(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileExpandIgniteOnMultimediaItemAccepted);
        }

        public static bool IsIgniteExpandedOnVoiceCallAccepted(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileExpandIgniteOnVoiceCallAccepted);
        }

        public static bool IsIgniteCollapsedOnStart(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileCollapseIgniteOnStartUp);
        }

        public static bool IsIgniteCollapsedOnEmptiedInbox(IExtensionHost extensionHost)
        {
            return IsBoolSettingEnabled(extensionHost, ProfileCollapseIgniteOnEmptiedInbox);
        }

        public static List<string> UnifiedQueuesSelected(IExtensionHost extensionHost)
        {
            // Only the value filled in through the out parameter is used.
            extensionHost.LoadProfileData(ProfileUnifiedQueueSelection, out string value);
            // A null value yields an empty list; otherwise "A, B ,C" becomes [A, B, C]. An empty
            // string still splits into one empty entry, since only null is special-cased.
            return value == null ? new List<string>() : value.Split(',').Select(q => q.Trim()).ToList();
        }

        public static List<string> ReportingQueuesSelected(IExtensionHost extensionHost)
        {
            extensionHost.LoadProfileData(ProfileReportingQueueSelection, out string value);
            // Same parsing as UnifiedQueuesSelected, applied to the reporting key.
            return value == null ? new List<string>() : value.Split(',').Select(q => q.Trim()).ToList();
        }

        public static List<string> IndividualQueuesSelected(IExtensionHost extensionHost)
        {
            extensionHost.LoadProfileData(ProfileIndividualQueueSelection, out string value);
            // Same parsing as UnifiedQueuesSelected, applied to the individual key.
            return value == null ? new List<string>() : value.Split(',').Select(q => q.Trim()).ToList();
        }

        /// <summary>
        /// A Helper method for getting the bool status of a profile setting. Must be a Toggle Button.
        /// </summary>
        public static bool IsBoolSettingEnabled(IExtensionHost extensionHost, string settingKey)
        {
            extensionHost.LoadProfileData(settingKey, out string value);
            // Ordinal, case-sensitive comparison: "True", "1" or null all yield false.
            return value == "true";
        }

        /// <summary>
        /// A Helper method for getting desired profile setting as a number.
        /// </summary>
        public static double GetNumberSetting(IExtensionHost extensionHost, string settingKey)
        {
            extensionHost.LoadProfileData(settingKey, out string value);
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// A Helper method for checking if a queue has been selected to filter.
        /// </summary>
        public static bool ContainsQueueSelection(IExtensionHost extensionHost)
        {
            // Asks ApplicationProfileData about the individual queue key only; the unified and
            // reporting selection keys are not consulted, and the stored value is not parsed.
            return extensionHost.ApplicationProfileData.Contains(ProfileIndividualQueueSelection);
        }

        #endregion
    }
}

using System.Globalization;
using System.Resources;

namespace Elderix.Routing.Common.Properties
{
    /// <summary>
    /// The routing service's strings (conversation subjects, file sync states), read from the
    /// embedded Elderix.Routing.Common.Properties.Resources table.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Elderix.Routing.Common.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Anonymous => ResourceManager.GetString("Anonymous", Culture);
        public static string CallFrom => ResourceManager.GetString("CallFrom", Culture);
        public static string CallbackText => ResourceManager.GetString("CallbackText", Culture);
        public static string CompletedDownloadFile => ResourceManager.GetString("CompletedDownloadFile", Culture);
        public static string CompletedDownloadPromptFolder => ResourceManager.GetString("CompletedDownloadPromptFolder", Culture);
        public static string CompletedDownloadWorkflowFolder => ResourceManager.GetString("CompletedDownloadWorkflowFolder", Culture);
        public static string EmployeeUpdatedSubject => ResourceManager.GetString("EmployeeUpdatedSubject", Culture);
        public static string FailedDownloadingFile => ResourceManager.GetString("FailedDownloadingFile", Culture);
        public static string FailedDownloadingPromptFolder => ResourceManager.GetString("FailedDownloadingPromptFolder", Culture);
        public static string FailedDownloadingWorkflowFolder => ResourceManager.GetString("FailedDownloadingWorkflowFolder", Culture);
        public static string OpenConversation => ResourceManager.GetString("OpenConversation", Culture);
        public static string SmsFrom => ResourceManager.GetString("SmsFrom", Culture);
        public static string SyncComplete => ResourceManager.GetString("SyncComplete", Culture);
        public static string SyncRequested => ResourceManager.GetString("SyncRequested", Culture);
        public static string SyncingFile => ResourceManager.GetString("SyncingFile", Culture);
        public static string SyncingPromptFolder => ResourceManager.GetString("SyncingPromptFolder", Culture);
        public static string SyncingWorkflowFolder => ResourceManager.GetString("SyncingWorkflowFolder", Culture);
        public static string System => ResourceManager.GetString("System", Culture);
    }
}

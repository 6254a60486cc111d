// The resources of the CCS client that its forms and timebars read: blank placeholder pictures
// (Properties/Resources.resx), looked up by name.
namespace jaltaRen.CCS.Client.Properties
{
    using System.Drawing;

    internal static class Resources
    {
        private static System.Resources.ResourceManager s_resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new System.Resources.ResourceManager("jaltaRen.CCS.Client.Properties.Resources", typeof(Resources).Assembly));

        internal static Icon WarningIcon => (Icon)ResourceManager.GetObject("WarningIcon");
        internal static Bitmap Shift => (Bitmap)ResourceManager.GetObject("Shift");
        internal static Bitmap Up => (Bitmap)ResourceManager.GetObject("Up");
        internal static Bitmap Down => (Bitmap)ResourceManager.GetObject("Down");
        internal static Bitmap newDocument => (Bitmap)ResourceManager.GetObject("newDocument");
        internal static Bitmap exitword_icon_16 => (Bitmap)ResourceManager.GetObject("exitword_icon_16");
        internal static Bitmap auction_hammer => (Bitmap)ResourceManager.GetObject("auction_hammer");
        internal static Bitmap SwishBottomRight => (Bitmap)ResourceManager.GetObject("SwishBottomRight");
        internal static string FatalErrorOccured => ResourceManager.GetString("FatalErrorOccured");
        internal static string SQLConnectionMessage => ResourceManager.GetString("SQLConnectionMessage");
        internal static string ApplicationRestart => ResourceManager.GetString("ApplicationRestart");
        internal static string SQLConnectionCaption => ResourceManager.GetString("SQLConnectionCaption");
        internal static Bitmap Timeoff => (Bitmap)ResourceManager.GetObject("Timeoff");
        internal static Bitmap Unavailable => (Bitmap)ResourceManager.GetObject("Unavailable");
        internal static Bitmap Recurring => (Bitmap)ResourceManager.GetObject("Recurring");
        internal static Bitmap RecurringExempted => (Bitmap)ResourceManager.GetObject("RecurringExempted");
        internal static Bitmap Locked => (Bitmap)ResourceManager.GetObject("Locked");
        internal static Bitmap Expanded => (Bitmap)ResourceManager.GetObject("Expanded");
        internal static Bitmap Collapsed => (Bitmap)ResourceManager.GetObject("Collapsed");
        internal static Bitmap processing => (Bitmap)ResourceManager.GetObject("processing");
        internal static Bitmap WizardIcon => (Bitmap)ResourceManager.GetObject("WizardIcon");
        internal static Bitmap PurpleBar => (Bitmap)ResourceManager.GetObject("PurpleBar");
        internal static Bitmap wfsicon => (Bitmap)ResourceManager.GetObject("wfsicon");
    }
}

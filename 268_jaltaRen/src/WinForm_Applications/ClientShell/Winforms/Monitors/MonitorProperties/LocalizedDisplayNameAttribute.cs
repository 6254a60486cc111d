/*
 * Display name attribute that swaps a resource key for its localized string before handing it to
 * the base class.
 */
using System.ComponentModel;
using System.Resources;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// Resolved once, at construction, using the UI culture that is current at that moment.
        /// </summary>
        private static string Localize(string key)
        {
            ResourceManager resources = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.Properties.Resources", typeof(Strings).Assembly);
            return resources.GetString(key);
        }

        public LocalizedDisplayNameAttribute(string key)
            : base(Localize(key))
        { }
    }
}

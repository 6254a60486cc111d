/*
 * Category attribute whose text is looked up by key in the ClientShell resources of the
 * attribute's own assembly.
 */
using System.ComponentModel;
using System.Resources;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string key)
            : base(key)
        { }

        /// <summary>
        /// If the key is missing, the null result leaves the key itself as the category.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            ResourceManager resources = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.Properties.Resources", this.GetType().Assembly);
            return resources.GetString(value);
        }
    }
}

using DraleLio.Installer.Core.Pages;
using System.Xml.Serialization;

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// Describes one wizard page: the assembly file and full type name used to create it.
    /// </summary>
    public class PageInfo
    {
        public string FriendlyName { get; set; }
        public string NSpace { get; set; }
        public string AssemblyName { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Reference to the page automatically created by the configuration manager
        /// </summary>
        [XmlIgnore()]
        public BasePage Page { get; set; }
    }
}

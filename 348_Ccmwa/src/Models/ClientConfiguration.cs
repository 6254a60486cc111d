using System.Collections.Generic;
using Ccmwa.Common.Enums;

namespace Ccmwa.Models
{
    /// <summary>
    /// One client config script on disk: where it is, its cached text, the version found in it and
    /// the sections parsed from it.
    /// </summary>
    public class ClientConfiguration
    {
        public string ConfigDescription { get; set; }
        public string ConfigLocation { get; set; }
        public string ConfigFile { get; set; }
        public ClientConfigurationType ConfigType { get; set; }
        public ClientConfigurationVersion ConfigVersion { get; set; }
        public int ConfigVersionIteration { get; set; }
        public SortedDictionary<ClientConfigurationSection, Dictionary<string, string>> ConfigSections { get; set; }
    }
}

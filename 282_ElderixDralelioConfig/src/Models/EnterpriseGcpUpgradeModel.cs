/*
 * Upgrade request data: release and version strings, a staging type and a repair flag.
 */
namespace Elderix.DralelioConfig.Models
{
    public class EnterpriseGcpUpgradeModel
    {
        public string Release { get; set; }
        public string Version { get; set; }
        public StagingType StagingType { get; set; }
        public bool Repair { get; set; }
    }
}

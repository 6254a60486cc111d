/*
 * Base for device models that adds only a Reporting string to ModelBase.
 */
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class DeviceModelBase : ModelBase
    {
        public string Reporting { get; set; }
    }
}

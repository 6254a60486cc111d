
/*
 * Extends ModelBase with a Reporting string that device-style models such as AccountCodeModel
 * inherit.
 */
namespace Elderix.RenvoVik.Models
{
    public class DeviceModelBase : ModelBase
    {
        public string Reporting { get; set; }
    }
}

/*
 * Reports a configuration change as two int codes on top of ModelBase.
 */
namespace Elderix.RenvoVik.Models
{
    public class ConfigItemChangedModel : ModelBase
    {
        public int ConfigItemType { get; set; }

        public int ConfigChangeType { get; set; }
    }
}

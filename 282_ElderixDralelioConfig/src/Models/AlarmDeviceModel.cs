/*
 * A resource that holds an integer id and a name, with no behavior.
 */
namespace Elderix.DralelioConfig.Models
{
    public class AlarmDeviceModel : Resource
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

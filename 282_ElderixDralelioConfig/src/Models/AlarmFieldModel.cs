/*
 * A resource that holds a field name alongside an integer id and a device type.
 */
namespace Elderix.DralelioConfig.Models
{
    public class AlarmFieldModel : Resource
    {
        public int Id { get; set; }
        public int DeviceType { get; set; }
        public string FieldName { get; set; }
    }
}

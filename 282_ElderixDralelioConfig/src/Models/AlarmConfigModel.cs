/*
 * An alarm configuration record that ties an alarm id to a device id and an integer device type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class AlarmConfigModel: ModelBase
    {
        [Key]
        public Guid AlarmId { get; set; }
        public int DeviceType { get; set; }
        public Guid DeviceId { get; set; }
    }
}

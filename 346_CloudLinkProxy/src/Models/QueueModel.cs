/*
 * Describes a queue device with its business schedule; the principal id is DeviceId as text.
 */
namespace CloudLinkProxy.Models
{
    public class QueueModel : DeviceModel
    {
        public string UserName { get; set; }
        public BusinessScheduleModel BusinessSchedule { get; set; }

        public override string GetPrincipalId()
        {
            return DeviceId.ToString();
        }

        public override string GetDeviceType()
        {
            return "Queue";
        }

        public override string GetDeviceName()
        {
            return Name;
        }

        public override string GetDisplayName()
        {
            // A null UserName falls back to Name; an empty one does not.
            return UserName ?? Name;
        }
    }
}

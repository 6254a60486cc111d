/*
 * Groups three public display strings for a device, which the constructor starts as empty strings
 * rather than null.
 */
namespace DalvoRia
{
    public class DeviceNameDisplayValues
    {
        public string MediaServerName;
        public string ReportingNumber;
        public string DeviceName;

        public DeviceNameDisplayValues()
        {
            MediaServerName = string.Empty;
            ReportingNumber = string.Empty;
            DeviceName = string.Empty;
        }

    }
}

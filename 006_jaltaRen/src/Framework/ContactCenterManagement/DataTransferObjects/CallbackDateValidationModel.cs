namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The callbacks service's answer on a caller's preferred callback time (JSON over REST):
    /// IsValidDate is 1 when the time may be used and 0 when it lies in the past; TimeZone is the
    /// caller's TimeZoneRegion as a number.
    /// </summary>
    public class CallbackDateValidationModel
    {
        public int IsValidDate { get; set; }

        public int TimeZone { get; set; }
    }
}

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The body of a presence change request: the availability an employee is to take, the
    /// reason it is available, busy or in DND, the employee it is for (DeviceId, in a list of
    /// updates) and the hot-desk and Cloudlink details of a login.
    /// </summary>
    public class PresenceStateUpdateModel
    {
        public PresenceAvailability State { get; set; }
        public AvailableReason AvailableReason { get; set; }
        public string DeviceId { get; set; }
        public string Reason { get; set; }
        public string HotDeskBaseExtension { get; set; }
        public bool IsHotDeskExternal { get; set; }
        public string HotDeskAgentReporting { get; set; }
        public string HotDeskPin { get; set; }
        public bool? IsCloudlinkAuthenticated { get; set; }
    }
}

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The body of a presence change request: the availability an employee is to take, and the
    /// reason it is available.
    /// </summary>
    public class PresenceStateUpdateModel
    {
        public PresenceAvailability State { get; set; }
        public AvailableReason AvailableReason { get; set; }
    }
}

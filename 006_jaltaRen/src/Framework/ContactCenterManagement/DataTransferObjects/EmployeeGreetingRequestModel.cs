namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// A request to record or rename an agent greeting: the recording's name, and whether it
    /// becomes the agent's default greeting.
    /// </summary>
    public class EmployeeGreetingRequestModel
    {
        public string RecordingName { get; set; }
        public bool IsDefault { get; set; }
    }
}

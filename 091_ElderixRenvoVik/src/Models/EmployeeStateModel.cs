namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Employee snapshot with current presence and today's counters. Login and logout times are
    /// non-nullable, so with no login today they hold the default value rather than null.
    /// </summary>
    public class EmployeeStateModel : Resource
    {
        ///<summary>
        /// Gets or sets the employee unique identifier.
        ///</summary>
        public System.Guid Id { get; set; }
        ///<summary>
        /// Gets or sets the employee name.
        ///</summary>
        public string Name { get; set; }
        ///<summary>
        /// Gets or sets the employee first name.
        ///</summary>
        public string FirstName { get; set; }
        ///<summary>
        /// Gets or sets the employee last name.
        ///</summary>
        public string LastName { get; set; }
        ///<summary>
        /// Gets or sets the employee reporting number.
        ///</summary>
        public string Reporting { get; set; }
        /// <summary>
        /// The blobstore URL for the employee overlay image.
        /// </summary>
        public string PhotoUrl { get; set; }
        //Current Presence
        public Presentity Presence { get; set; }
        // Today's data
        public int AcdChatConversationsToday { get; set; }
        /// <summary>
        /// Each per-media count is a plain int that defaults to zero when unset, so zero cannot be
        /// told apart from missing data.
        /// </summary>
        public int AcdEmailConversationsToday { get; set; }
        public int AcdOpenMediaConversationsToday { get; set; }
        public int AcdSmsConversationsToday { get; set; }
        public int AcdVoiceConversationsToday { get; set; }
        public System.DateTimeOffset FirstAgentLoginTimeToday { get; set; }
        public System.DateTimeOffset LastAgentLogoutTimeToday { get; set; }
        public System.DateTimeOffset EnteredStateOn { get; set; }
        public System.Guid TimeMediaServerId { get; set; }
    }
}

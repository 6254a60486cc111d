using jaltaRen.Framework.ContactCenterManagement; 
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Presence per media for one employee. Voice is a list because the employee can hold one state
    /// per voice queue.
    /// </summary>
    public class Presentity : Resource
    {
        /// <summary>
        /// An aggregate of the members states. Highest priority status.
        /// </summary>
        public PresenceStateModel Aggregate { get; set; }
        /// <summary>
        /// A collection of all media queue voice agent states for this employee.
        /// </summary>
        public List<PresenceStateModel> Voice { get; set; }       
        /// <summary>
        /// Email queue agent status for this employee.
        /// </summary>
        public PresenceStateModel Email { get; set; }
        /// <summary>
        /// SMS queue agent status for this employee.
        /// </summary>
        public PresenceStateModel Sms { get; set; }
        /// <summary>
        /// Open Media queue agent status for this employee.
        /// </summary>
        public PresenceStateModel OpenMedia { get; set; }
        /// <summary>
        /// Chat queue agent status for this employee.
        /// </summary>
        public PresenceStateModel Chat { get; set; }       
    }
}

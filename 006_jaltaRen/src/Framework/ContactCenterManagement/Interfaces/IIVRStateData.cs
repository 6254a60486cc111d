using System.Collections.Generic;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// The set of IVR call records held as state.
    /// </summary>
    public interface IIVRStateData {
        /// <summary>
        /// A settable mutable list; callers that share the state see one another's changes.
        /// </summary>
        IList<IIVRRecord> Records {
            get; set;
        }
    }
}

using System.Collections.Generic;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// The kind of destination a <see cref="TransferRequest"/> is destinined for.
    /// </summary>
    public enum TransferDestinationType {
        /// <summary>
        /// Queue is 0 and therefore the default destination kind for a value that has not been set.
        /// </summary>
        Queue,
        Employee,
        External,
        VoiceMail,
        EndPoint,
        Agent,
        ExternalNumber,
        Identifier,
        DirectoryEntry = 8,
        QueueForExistingConversation = 9,
        ExternalService = 10,
        QueueExternal = 11,
        Email = 12,
        Workflow = 13,
        // the visual queue's transfers to an extension, to no known destination and by the user's strategy (Monitor_VisualQ)
        Extension = 14,
        Unknown = 15,
        UserStrategy = 16,
    }
}

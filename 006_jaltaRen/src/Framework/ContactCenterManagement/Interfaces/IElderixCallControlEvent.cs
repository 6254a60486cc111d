using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces
{
    /// <summary>
    /// Interface for a Interaction represented in the software that implements
    /// a companion class in the Elderix ZENVAFEN SDK.
    /// </summary>
    /// <remarks>
    /// This defined a contract for a software class that takes in an
    /// internal object and translates it to an MCC object.
    /// </remarks>
    public interface IElderixCallControlEvent
    {
        /// <summary>
        /// Method to convert an object to MCC conversation event.
        /// </summary>
        /// <returns>A sub-class of a <see cref="ConversationEvent"/> to apply back to the source.</returns>
        ConversationEvent ToConversationEvent();
    }
}

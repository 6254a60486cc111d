/*
 * Contract for an updater that starts and reacts to newly enqueued conversations.
 */
namespace Storage.Models
{
    public interface IRealTimePropertyUpdater
    {
        void Start();
        void UpdateOnNewQueuedConversation(jaltaRen.Server.Messaging.WorkItemEnqueued queued);

    }
}

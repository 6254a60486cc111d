/*
 * Enumerates the folder kinds used for an agent's items.
 */
namespace jaltaRen.Framework.ContactCenterManagement.MCC
{
    public class MccCommon
    {
        public enum AgentFolders
        {
            Inbox,
            Junk,
            Sent,
            Hold
        }
    }
}

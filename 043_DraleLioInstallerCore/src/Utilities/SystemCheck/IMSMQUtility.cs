namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
    /// <summary>
    /// Interface for interacting with Microsoft Message Queues.
    /// </summary>
    public interface IMSMQUtility
    {
        /// <summary>
        /// Reports whether Microsoft Message Queuing is installed.
        /// </summary>
        bool CheckIfMSMQInstalled();
    }
}

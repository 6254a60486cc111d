/*
 * Media sync progress states with implicit values 0 (InProgress) through 3 (Succeeded).
 */
namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
    public enum ProgressStatus
    {
        InProgress,
        Canceled,
        Failed,
        Succeeded
    }
}

/*
 * Receives the current active conversation count and the allowed total on workload changes.
 */
namespace MultimediaExtension.Models
{
    internal interface IWorkloadMonitorObserver
    {
        void OnWorkloadChanged(int current, int totalAllowed);
    }
}

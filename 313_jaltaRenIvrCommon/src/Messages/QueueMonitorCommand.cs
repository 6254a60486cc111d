/*
 * Command to set or remove a monitor on a queue.
 */
namespace jaltaRen.Ivr.Common.Messages
{
    public enum QueueMonitorCommand
    {
        SetMonitor = 0,
        RemoveMonitor = 1
    }
}

/*
 * Event data for TaskStarted; setting Cancel skips the task without running or saving it.
 */
namespace jaltaRen.Configuration.TaskManagement
{
    public class TaskStartedEventArgs : TaskEventArgs
    {
        private bool m_cancel;

        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
    }
}

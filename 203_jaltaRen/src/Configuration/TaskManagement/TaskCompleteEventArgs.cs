/*
 * Subclass of TaskEventArgs that adds no members, so it carries the same Task and Abort values.
 */
namespace jaltaRen.Configuration.TaskManagement
{
	public class TaskCompleteEventArgs : TaskEventArgs
	{
	}
}

/*
 * A unit of work set up through Parameters, run by Process, reporting progress through
 * TaskProgressStatus.
 */
using System.Collections.Generic;

namespace jaltaRen.Configuration.TaskManagement
{
    public interface ITask
    {
        List<TaskParameter> Parameters { get; set; }
        event System.EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        void Process();
    }
}

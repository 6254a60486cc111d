// Stand-in for Microsoft.ApplicationBlocks.UIProcess: the task id holder, the task validator and
// the arguments one task hands to the task it starts.
using System;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    /// <summary>Keeps the id of a task between runs: Get returns it (Guid.Empty when there is
    /// none yet) and Create is told the id of a task that was just created.</summary>
    public interface ITask
    {
        void Create(Guid taskId);
        Guid Get();
    }

    /// <summary>Says whether a task may start; message tells the user why not.</summary>
    public interface ITaskValidator
    {
        bool ValidateTask(string taskName, out string message);
    }

    /// <summary>Who started a task (task id and graph) and the arguments handed to it.</summary>
    public class TaskArgumentsHolder
    {
        private readonly Guid mOriginatingTaskID;
        private readonly string mOriginatingNavGraph;
        private readonly object mTaskArguments;

        public TaskArgumentsHolder(Guid originatingTaskId, string originatingNavGraph)
            : this(originatingTaskId, originatingNavGraph, null)
        {
        }

        public TaskArgumentsHolder(Guid originatingTaskId, string originatingNavGraph, object taskArguments)
        {
            mOriginatingTaskID = originatingTaskId;
            mOriginatingNavGraph = originatingNavGraph;
            mTaskArguments = taskArguments;
        }

        public Guid OriginatingTaskID
        {
            get { return mOriginatingTaskID; }
        }

        public string OriginatingNavGraph
        {
            get { return mOriginatingNavGraph; }
        }

        public object TaskArguments
        {
            get { return mTaskArguments; }
        }
    }
}

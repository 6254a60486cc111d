/*
 * Carries the details of a worker command that ran past its timeout: when it started, the time it
 * was judged timed out, the worker's Id and the command's Id.
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiThreadLockEventArgs : EventArgs
    {
        public MitaiThreadLockEventArgs(System.DateTime commandStartTime, System.DateTime commandTimeoutTime, Guid threadId, Guid commandId)
        {
            this.CommandStartTime = commandStartTime;
            this.CommandTimeoutTime = commandTimeoutTime;
            this.ThreadId = threadId;
            this.CommandId = commandId;
        }

        public System.DateTime CommandStartTime { get; set; }

        public System.DateTime CommandTimeoutTime { get; set; }

        public System.Guid ThreadId { get; set; }

        /// <summary>
        /// When the pool raises its timeout event, this holds the command's ClientCommandTag.
        /// </summary>
        public System.Guid CommandId { get; set; }
    }
}

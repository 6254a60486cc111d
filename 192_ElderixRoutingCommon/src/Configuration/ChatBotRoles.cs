/*
 * Three event argument types carry configuration objects to event handlers: one wraps an
 * extension, one wraps a voice queue, and one pairs a callflow with either an extension or a
 * queue. Every value is set once in a constructor and has a private setter, so handlers can read
 * it but never replace it.
 */
using System;

namespace Elderix.Routing.Common.Configuration
{
    public class ExtensionEventArg : EventArgs
    {
        public ExtensionEventArg(jaltaRen.Configuration.BusinessObjects.Extension ext)
        {
            this.Ext = ext;
        }

        public jaltaRen.Configuration.BusinessObjects.Extension Ext { get; private set; }
    }

    public class VoiceQueueEventArg : EventArgs
    {
        public VoiceQueueEventArg(jaltaRen.Configuration.BusinessObjects.MediaEntities.VoiceQueue queue)
        {
            this.Queue = queue;
        }

        public jaltaRen.Configuration.BusinessObjects.MediaEntities.VoiceQueue Queue { get; private set; }
    }

    public class ContinuouslyExecuteWorkflowEventArg : EventArgs
    {
        public ContinuouslyExecuteWorkflowEventArg(jaltaRen.Configuration.BusinessObjects.Extension ext, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow workflow)
        {
            this.Ext = ext;
            this.Workflow = workflow;
        }

        /// <summary>
        /// The two constructors are alternatives. Whichever owner is not passed stays null, so a
        /// handler has to check Ext and Queue to learn whether the workflow belongs to an extension
        /// or to a queue.
        /// </summary>
        public ContinuouslyExecuteWorkflowEventArg(jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase queue, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow workflow)
        {
            this.Queue = queue;
            this.Workflow = workflow;
        }

        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow Workflow { get; private set; }

        public jaltaRen.Configuration.BusinessObjects.Extension Ext { get; private set; }

        public jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase Queue { get; private set; }
    }
}

/*
 * Event data naming which command-queue change happened: one command added, one command removed,
 * or all pending commands flushed.
 */
using System;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiCommandQueuedEventArgs : EventArgs
    {
        public enum CommandQueueEventType
        {
            CommandAddedToQueue,
            CommandRemovedFromQueue,
            CommandsFlushed
        }

        public CommandQueueEventType EventType { get; set; }

        public MitaiCommandQueuedEventArgs(CommandQueueEventType eventType)
        {
            EventType = eventType;
        }
    }
}

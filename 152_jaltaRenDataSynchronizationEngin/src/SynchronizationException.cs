/*
 * Reports a synchronization failure and can carry a list of other exceptions. The standard
 * constructors forward to Exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jaltaRen.DataSynchronizationEngine
{
    [Serializable]
    public class SynchronizationException : Exception
    {
        public SynchronizationException()
        { }

        public SynchronizationException(string aMessage) : base(aMessage) { }

        public SynchronizationException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException) { }

        public SynchronizationException(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) { }

        /// <summary>
        /// ChildExceptions is set only by this constructor; with any other constructor it stays
        /// null.
        /// </summary>
        public SynchronizationException(string aMessage, List<Exception> aChildExceptions) : this(aMessage)
        {
            ChildExceptions = aChildExceptions;
        }

        public List<Exception> ChildExceptions { get; private set; }
    }
}

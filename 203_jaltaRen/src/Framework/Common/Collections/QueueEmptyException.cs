using System;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Thrown when an item is taken from, or looked at in, a queue that holds none.
    /// </summary>
    [Serializable]
    public class QueueEmptyException : InvalidOperationException
    {
        public QueueEmptyException(string aMessage)
            : base(aMessage)
        {
        }
    }
}

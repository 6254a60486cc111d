/*
 * Base for real-time event arguments that stamps each instance with DateTime.Now when it is
 * constructed; the stamp cannot be set from outside.
 */
using System;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTBaseEventArgs : EventArgs
    {
        public RTBaseEventArgs()
        {
            EventLastReceivedAt = DateTime.Now;
        }

        public DateTime EventLastReceivedAt { get; private set; }
    }
}

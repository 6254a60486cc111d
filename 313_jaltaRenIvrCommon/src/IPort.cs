/*
 * Contract for a telephony port that runs requests as an ICommandProcessor, is bound to one device
 * ID, and exposes its call record, line state and idle flag; it is started and stopped.
 */
using System;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    public interface IPort : ICommandProcessor
    {
        Guid ID { get; }

        IDeviceID DeviceID { get; }

        Token LoggingToken { get; }

        CallRecord CallRecord { get; }

        bool Idle { get; }

        bool IsInitialized { get; }

        bool Enabled { get; set; }

        eLineState LineState { get; }

        void Start();

        void Stop();
    }
}

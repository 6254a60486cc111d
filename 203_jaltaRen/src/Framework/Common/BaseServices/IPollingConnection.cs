/*
 * A polled connection: Connect, Reconnect and Disconnect manage the link, Pulse polls it, items
 * arrive on OnNewItem, and the last good pulse time is kept.
 */
using System;

namespace jaltaRen.Framework.Common.BaseServices
{
    public interface IPollingConnection<T> 
    {
        IObservable<T> OnNewItem { get; }
        Guid Id { get; set; }
        bool StopPulse { get; set; }
        bool Connected { get; }

        bool Connect();
        void Reconnect();
        void Disconnect();
        void Pulse();
        DateTimeOffset GetLastSuccessfulPulseTime();
        void Dispose();
    }
}

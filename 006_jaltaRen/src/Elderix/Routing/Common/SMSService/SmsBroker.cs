/*
 * Three contracts for SMS handling: a broker that can be started and stopped, a message shape, and
 * a service wrapper. The wrapper pushes incoming SmsMessage objects through an IObservable and
 * reports send and mark-read outcomes as bool.
 */
using System;


namespace Elderix.Routing.Common.SMSService
{
    public interface ISmsBroker
    {
        void Start();
        void Stop();
    }

    public interface ISmsMessage
    {
        string Id { get; set; }
        string To { get; }
        string From { get; }
        string Body { get; set; }
        DateTime? DateSent { get; set; }
        string SmsNumbers { get; }
        bool Read { get; set; }
        bool Outgoing { get; set; }
    }

    public interface ISmsServiceWrapper
    {
        IObservable<SmsMessage> OnRinging { get; }
        bool SendSmsMessage(SmsMessage smsMessage);
        bool SetMessageRead(string messageId);
        void Start();
        void Stop();
    }
}

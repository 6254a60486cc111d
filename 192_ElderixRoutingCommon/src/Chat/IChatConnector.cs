/*
 * Declares the service that starts, stops and recovers chat connections, hands out chat and SMS
 * bots by id or by server type, and publishes ringing, completion and incoming-message events as
 * observables.
 */
namespace Elderix.Routing.Common.Chat
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using jaltaRen.Ccmwa.ViewModels;

    public interface IChatConnector
    {
        Task Start();

        void Stop();

        void Recover();

        bool Recovering { get; set; }

        IChatBot GetBot(Guid id, bool tryLogin = true);

        IEnumerable<IChatBot> GetChatServerBots();

        IEnumerable<IChatBot> GetSmsServerBots();

        IEnumerable<IChatBot> GetSmsAndChatServerBots();

        IChatBot GetFirstLoggedMediaServerBot();

        /// <summary>
        /// SmsHelper gets its SMS bot for every room operation from this method.
        /// </summary>
        IChatBot GetFirstLoggedInSmsBot();

        bool IsExceptionStartMustBeCalled(Exception ex);

        IObservable<SupportRequestViewModel> OnRinging { get; }

        IObservable<SupportCompleteViewModel> OnComplete { get; }

        IObservable<MessageViewModel> OnMessageInSmsRoom { get; }

        IObservable<MessageViewModel> OnMessageReceived { get; }
    }
}

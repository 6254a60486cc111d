/*
 * Carries one presence string, either the availability value or the literal "Offline", to presence
 * subscribers.
 */
namespace jaltaRen.UC.ClientCtrl
{
    #region Using Directives

    using System;

    #endregion Using Directives

    public class PresenceEventArgs : EventArgs
    {
        public string presence { get; set; }

        public PresenceEventArgs(string presence)
        {
            this.presence = presence;
        }
    }
}

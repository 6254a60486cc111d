using System;

namespace jaltaRen.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Adds a typed event whose args are read from the message payload object; the base untyped
    /// EventReceived still fires as well.
    /// </summary>
    public class RemoteEventGeneric<T> : RemoteEvent 
        where T : EventArgs
    {

        #region event handling

        private EventHandler<T> _EventReceived;

        /// <summary>
        /// Set the event received generic event
        /// </summary>
        public new event EventHandler<T> EventReceived
        {
            add { _EventReceived += value; }
            remove { _EventReceived -= value; }
        }

        #endregion

        #region constructor

        public RemoteEventGeneric(String eventUri)
            : this(new Uri(eventUri.ToLower()))
        { }


        /// <summary>
        /// Constructor for event base class
        /// </summary>
        /// <param name="eventUri">The URI of the event</param>
        public RemoteEventGeneric(Uri eventUri)
            : base(eventUri)
        { }
        #endregion

        #region static methods

        public static void SubscribeTo(string aEventName, EventHandler<T> aHandler)
        {
            var lRemoteEvent = new RemoteEventGeneric<T>(aEventName);
            lRemoteEvent.EventReceived += aHandler;
            lRemoteEvent.Subscribe();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Event handler to fire the event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The received event data</param>
        protected override void OnEventReceived(object sender, ReceivedEventArgs e)
        {
            base.OnEventReceived(sender, e);

            //The event args
            T args = default(T);

            if (e != null && e.Message != null)
            {
                // Args stay null when the payload is missing or is not a T.
                args = e.Message.GetObject() as T;
            }

            if (_EventReceived != null)
            {
                // The sender is the message's From endpoint, not this instance, or null when
                // no message was received.
                _EventReceived((e != null && e.Message != null) ? (object)e.Message.From : null, args);

            }
        }
        #endregion
    }
}

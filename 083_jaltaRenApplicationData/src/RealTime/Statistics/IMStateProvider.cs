/*
 * Process-wide relay for instant-messaging state: callers go through the single Instance, which
 * forwards lookups to whatever IIMStateProvider was plugged in with SetProvider and re-raises that
 * provider's IMStateChanged events as its own. With no provider set, lookups return -1 and no
 * change events arrive. The Refresh event is independent of the provider and fires only when
 * RaiseRefresh is called.
 */
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public class IMStateProvider
    {
        /// <summary>
        /// Lazy singleton; creation is locked so threads reading Instance first at once share
        /// one instance.
        /// </summary>
        private static volatile IMStateProvider mInstance;
        private static readonly object mInstanceLock = new object();

        private IMStateProvider() { }

        public static IMStateProvider Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mInstanceLock)
                    {
                        if (mInstance == null) mInstance = new IMStateProvider();
                    }
                }
                return mInstance;
            }
        }

        public event EventHandler<IMStateChangedEventArgs> IMStateChanged;

        public event Action Refresh;

        /// <summary>
        /// Changed only through SetProvider and ClearProvider, which keep the event subscription in
        /// step with this value.
        /// </summary>
        public IIMStateProvider Provider { get; private set; }

        public void RaiseRefresh()
        {
            if (Refresh != null) Refresh();
        }

        public void SetProvider(IIMStateProvider provider)
        {
            // Unsubscribes the previous provider first, so its events stop being relayed and
            // setting the same provider twice does not attach the handler twice.
            ClearProvider();
            Provider = provider;

            if (Provider != null)
                Provider.IMStateChanged += OnProviderImStateChanged;
        }

        public void ClearProvider()
        {
            if (Provider != null)
                Provider.IMStateChanged -= OnProviderImStateChanged;

            Provider = null;
        }

        public int GetIMStateForExtension(string extension)
        {
            // With no provider the result stays -1; otherwise the provider's value is returned
            // unchanged.
            int result = -1;

            if (Provider != null)
                result = Provider.GetIMStateForExtension(extension);

            return result;
        }

        public int GetIMStateForEmployeeID(Guid employeeID)
        {
            int result = -1;

            if (Provider != null)
                result = Provider.GetIMStateForEmployeeID(employeeID);

            return result;
        }

        private void OnIMStateChanged(IMStateChangedEventArgs e)
        {
            if (IMStateChanged != null) IMStateChanged(this, e);
        }

        /// <summary>
        /// Re-raises with this singleton as the sender, so subscribers never see the underlying
        /// provider object.
        /// </summary>
        private void OnProviderImStateChanged(object sender, IMStateChangedEventArgs e)
        {
            OnIMStateChanged(e);
        }

        public class IMStateChangedEventArgs : EventArgs
        {
            private readonly string mExtension;
            private readonly int mImState;
            private readonly Guid mEmployeeId;

            public IMStateChangedEventArgs(string extension, Guid employeeID, int IMState)
            {
                mExtension = extension;
                mEmployeeId = employeeID;
                mImState = IMState;
            }

            public int IMState { get { return mImState; } }

            public Guid EmployeeID { get { return mEmployeeId; } }

            public string Extension { get { return mExtension; } }
        }
    }
}

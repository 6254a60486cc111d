using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Timers;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Properties;

namespace jaltaRen.Framework.Common.WCF
{
    /// <summary>
    /// Implements a Clusterd version of the <see cref="System.ServiceModel.DuplexClientBase{T}">DuplexClientBase</see>.
    /// Meaning we are going to verify the connection against a pre-defined set of connections
    /// after a certain amount of time.
    /// </summary>
    public class ClusterdDuplexServiceProxyBase<T, C> : DuplexServiceProxyBase<T, C> where T : class where C : class
    {
        ///<summary>
        /// This is a simple pulse listener that will attempt to check the current
        /// </summary>
        private Timer m_timer;

        private int m_failOverCount;
        private bool m_inInvoke;
        private int m_maxSecondsValue;

        /// <summary>Occurs when the connection to the service has been established.</summary>
        private event EventHandler<EventArgs> _Connected;

        /// <summary>
        /// Sets a value indicating whether the connection is in a FailOver mode.
        /// </summary>
        public bool InFailOver { get; private set; }

        /// <summary>Gets a value indicating a list of addresses to failover to when a connections are lost.</summary>
        /// <value>A list of <see cref="System.ServiceModel.EndpointAddress"/>es.</value>
        public EndpointAddress[] AvailableAddresses { get; private set; }

        /// <summary>Gets a value indicating whether this instance is currently connected.</summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="jaltaRen.Framework.Common.ClusterdDuplexServiceProxyBase`1">ClusterdDuplexServiceProxyBase</see> class.
        /// </summary>
        /// <param name="aCallbackObject">The callback object.</param>
        /// <param name="aServiceAddresses">The service addresses.</param>
        public ClusterdDuplexServiceProxyBase(C aCallbackObject, string[] aServiceAddresses)
            : this(aCallbackObject, aServiceAddresses.Select(a => new EndpointAddress(a)).ToArray())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="jaltaRen.Framework.Common.ClusterdDuplexServiceProxyBase`1">ClusterdDuplexServiceProxyBase</see> class.
        /// </summary>
        /// <param name="aCallbackObject">The callback object.</param>
        /// <param name="aServiceAddresses">The service addresses.</param>
        public ClusterdDuplexServiceProxyBase(C aCallbackObject, EndpointAddress[] aServiceAddresses)
            : this(aCallbackObject, Configuration.GetBinding(aServiceAddresses[0]), aServiceAddresses[0])
        {
            // The first address in the array is the one connected to first; the array must hold at
            // least one address.
            AvailableAddresses = aServiceAddresses;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="jaltaRen.Framework.Common.ClusterdDuplexServiceProxyBase`1">ClusterdDuplexServiceProxyBase</see> class.
        /// </summary>
        /// <param name="aCallbackObject">The callback object.</param>
        /// <param name="aBinding">The binding.</param>
        /// <param name="aAddresses">The aAddresses.</param>
        public ClusterdDuplexServiceProxyBase(C aCallbackObject, Binding aBinding, EndpointAddress aAddresses)
            : base(aCallbackObject, aBinding, aAddresses)
        {
            // The EndpointAddress[] constructor assigns AvailableAddresses only after this body
            // has run, so this keeps it non-null in the meantime.
            if (AvailableAddresses == null)
            {
                AvailableAddresses = new EndpointAddress[0];
            }

            // This pulses immediately, before any derived constructor and before the
            // EndpointAddress[] constructor assigns AvailableAddresses.
            this.InitializePulseTimer();
        }

        /// <summary>Occurs when the connection to the service has been established.</summary>
        public event EventHandler<EventArgs> Connected
        {
            add
            {
                // A handler added while already connected is fired at once, so late subscribers
                // still learn of the connection.
                this._Connected += value;

                // Lets fire the event if we are already connected.
                if (this.IsConnected)
                {
                    // Fires to every subscriber, not only the one just added.
                    this.OnConnected(this, EventArgs.Empty);
                }
            }
            remove
            {
                this._Connected -= value;
            }
        }

        private void OnConnected(object sender, EventArgs e)
        {
            this._Connected.Fire(this, e);
        }

        /// <summary>
        /// Invokes the specified operation and returns the value of the output parameter.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="operationName">The operation name.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// The output parameter for the operation.
        /// </returns>
        protected override TResult Invoke<TResult>(string operationName, params object[] parameters)
        {
            TResult ret = default(TResult);

            try
            {
                ret = base.Invoke<TResult>(operationName, parameters);
            }
            catch (EndpointNotFoundException)
            {
                // The failover count is reset once a failover ends, so repeated misses within one
                // call grow it until it reaches the number of known addresses and the call gives up.
                if (this.AvailableAddresses != null && this.m_failOverCount >= this.AvailableAddresses.Count())
                {
                    throw new MaximumFailOverAttemptException();
                }

                // A failed failover rethrows the original EndpointNotFoundException; a successful
                // one returns the result from the new address.
                if (AttemptFailOver(operationName, out ret, parameters) == false)
                {
                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Invokes the specified operation.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="parameters">The parameters.</param>
        protected override void Invoke(string operationName, params object[] parameters)
        {
            // Marks a void call in progress so OnFaulted does not start its own pulse while this
            // call is still running or failing over.
            this.m_inInvoke = true;
            try
            {
                try
                {
                    base.Invoke(operationName, parameters);
                }
                catch (EndpointNotFoundException)
                {
                    if (this.AvailableAddresses != null && this.m_failOverCount >= this.AvailableAddresses.Count())
                    {
                        throw new MaximumFailOverAttemptException();
                    }

                    if (AttemptFailOver(operationName, parameters) == false)
                    {
                        throw;
                    }
                }
                catch (Exception e)
                {
                    // Because we are Invoking a VOID We are going to eat the errors that we don't Handle,
                    // So we can track them if need be.
                    Console.Write(e.Message);
                }
            }
            finally
            {
                this.m_inInvoke = false;
            }
        }

        /// <summary>
        /// Called before failover
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnBeforeFailOver(CancelEventArgs e)
        {
            // Runs before the cancel check; an attempt that a derived class cancels, or that fails,
            // resets the count again when AttemptFailOver ends.
            this.InFailOver = true;
            this.m_failOverCount++;
        }

        /// <summary>
        /// Called after failover.
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnAfterFailOver(EventArgs e)
        {
            this.InFailOver = false;
            // A failover that has both connected and completed the call resets the count here.
            this.m_failOverCount = 0;
        }

        /// <summary>
        /// A call back for when the connection closes.
        /// </summary>
        protected override void OnClosed()
        {
            base.OnClosed();
            Logger.Log(Level.Verbose, "{0} OnClosed", this.Endpoint.Address);
        }

        /// <summary>
        /// Called when [faulted].
        /// </summary>
        protected override void OnFaulted()
        {
            this.IsConnected = false;

            // IsConnected is cleared first so the timer drops back to the shorter WCF_Pulse
            // interval.
            this.SetTimerInterval();
            base.OnFaulted();

            Logger.Log(Level.Verbose, "{0} OnFaulted", this.Endpoint.Address);
            // Pulse at once on a fault, unless a call or a failover is already handling the broken
            // link.
            if (!this.m_inInvoke && !this.InFailOver)
                this.OnPulse(this, new CancelEventArgs());
        }

        /// <summary>
        /// Called when [pulse].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPulse(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            Logger.Log(Level.Verbose, "{0} OnPulse", this.Endpoint.Address);

            try
            {
                this.Invoke("IsOnline", new object[] { });
                // Reached only when the IsOnline call returns; it then switches to the longer
                // connected interval and raises Connected on every successful pulse.
                this.IsConnected = true;
                this.SetTimerInterval();
                this.OnConnected(this, EventArgs.Empty);
            }
            catch (Exception)
            {
                // oh well, the # pulse didn't work.
                // this could be a legit error, which inslunce we won't publish.
            }
        }

        /// <summary>
        /// Sets the interval of the pulse.
        /// </summary>
        private void SetTimerInterval()
        {
            if (this.IsConnected)
            {
                // The longer interval derived from the binding's ReceiveTimeout.
                m_timer.Interval = m_maxSecondsValue;
            }
            else
            {
                m_timer.Interval = Settings.Default.WCF_Pulse;
            }
        }

        private bool AttemptFailOver(string operationName, params object[] parameters)
        {
            bool ret = false;
            CancelEventArgs cancelEvent = new CancelEventArgs(false);
            this.OnBeforeFailOver(cancelEvent);
            try
            {
                if (!cancelEvent.Cancel)
                {
                    if (this.CreateFailOverProxy())
                    {
                        this.Invoke(operationName, parameters);
                        ret = true;
                        this.OnAfterFailOver(EventArgs.Empty);
                    }
                }
            }
            finally
            {
                if (!ret)
                {
                    this.InFailOver = false;
                    this.m_failOverCount = 0;
                }
            }
            return ret;
        }

        private bool AttemptFailOver<TResult>(string operationName, out TResult aResult, params object[] parameters)
        {
            bool ret = false;
            aResult = default(TResult);
            CancelEventArgs cancelEvent = new CancelEventArgs(false);
            this.OnBeforeFailOver(cancelEvent);
            try
            {
                if (!cancelEvent.Cancel)
                {
                    if (this.CreateFailOverProxy())
                    {
                        // This re-enters Invoke, so an unreachable failover address leads to another
                        // failover attempt, bounded by the failover count against AvailableAddresses.
                        aResult = this.Invoke<TResult>(operationName, parameters);
                        ret = true;
                        this.OnAfterFailOver(EventArgs.Empty);
                    }
                }
            }
            finally
            {
                if (!ret)
                {
                    this.InFailOver = false;
                    this.m_failOverCount = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates the fail over proxy.
        /// </summary>
        private bool CreateFailOverProxy()
        {
            bool ret = false;

            EndpointAddress[] addresses = this.AvailableAddresses;
            if (addresses != null && addresses.Length > 0)
            {
                // Remove the current address from the select box, we are assuming that we want to get the first alterative address
                // Checking the address isn't important, as if this fails, it will try another attempt.
                string currentAddress = this.Endpoint.Address.Uri.ToString();
                // Picks the next address after the current one whose URI differs from it, wrapping
                // round, so every address is tried in turn. A null result, with only the current
                // address known, means no failover.
                int currentIndex = Array.FindIndex(addresses, end => end.Uri.ToString() == currentAddress);
                EndpointAddress failOverAddress = addresses.Skip(currentIndex + 1).Concat(addresses.Take(currentIndex + 1)).Where(end => end.Uri.ToString() != currentAddress).FirstOrDefault();
                if (failOverAddress != null)
                {
                    Logger.Log(Level.Warning, "Address unavailable {0} attempting failover to the following {1}", currentAddress, failOverAddress.Uri);

                    Binding binding = Configuration.GetBinding(failOverAddress);
                    // Rebuilds the channel on the new address, using the binding configured for
                    // that address.
                    base.RecreateProxy(binding, failOverAddress.Uri.ToString());

                    // Return true that we have done a failover
                    ret = true;
                }
            }

            // If our address is still the same, then      we  can assume that we couldn't get to any alternative end-points.
            return ret;
        }

        /// <summary>
        /// Setup the Pulse Timer if non exist.
        /// </summary>
        private void InitializePulseTimer()
        {
            Binding binding = Endpoint.Binding;

            // ReceiveTimeout minus five seconds, in milliseconds, so the connected pulse comes
            // before the idle link times out; e.g. a 60 s timeout gives 55 * 1000 = 55000 ms, and
            // no binding gives 30000 ms, and so does a ReceiveTimeout of five seconds or less, or
            // one too large for the timer.
            double seconds = binding == null ? 0 : binding.ReceiveTimeout.Subtract(TimeSpan.FromSeconds(5)).TotalSeconds;
            this.m_maxSecondsValue = (seconds >= 1 && seconds <= int.MaxValue / 1000 ? Convert.ToInt32(seconds) : 30) * 1000;

            if (this.m_timer == null)
            {
                this.m_timer = new Timer(Settings.Default.WCF_Pulse);
                this.m_timer.Elapsed += new ElapsedEventHandler(this.OnPulseTimerElapsed);
            }

            // Fire Pulse Eevnt straight away, as we don't know of the actual state of the
            // network, weither it's up or down
            this.OnPulse(this, new CancelEventArgs());

            this.StartPulseTimer();
        }

        /// <summary>
        /// Starts the pulse timer.
        /// </summary>
        private void StartPulseTimer()
        {
            if (this.m_timer != null)
            {
                this.m_timer.Start();
            }
        }

        /// <summary>
        /// Stops the pulse timer.
        /// </summary>
        private void StopPulseTimer()
        {
            if (this.m_timer != null)
            {
                this.m_timer.Stop();
            }
        }

        private void OnPulseTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stop the Pulse timer, so that if the event takesa a while to fire then
            // we can wait until it has completed incase its a long process, without any
            // moer events firing when infact we havn't completed the current event request.
            StopPulseTimer();

            try
            {
                OnPulse(this, new CancelEventArgs());
            }
            finally
            {
                // Restarted in finally so the pulse keeps running even if OnPulse throws.
                StartPulseTimer();
            }
        }
    }
}

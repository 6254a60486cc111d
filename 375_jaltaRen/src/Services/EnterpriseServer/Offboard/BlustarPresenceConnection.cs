using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Collections.Specialized;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using global::Elderix.PlatformGateway.BlueStar;
using global::Elderix.PlatformGateway.BlueStar.Socket;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.Offboard
{
    /// <summary>
    /// The blustar presence connection is responsible for the implementation and configuration of 
    /// the network relative classes that are going to be responsible for the connectivity and data interaction
    /// for each node. 
    /// 
    /// This connection implemntation subscribes to the events of the presence server, keeps the user monitors
    /// in step with the configured employees and hands the events to its observer.
    /// </summary>
    public class BlustarPresenceConnection
    {
        private readonly CompositeDisposable mDisposables;
        private readonly string mNodeIp;

        public BlustarPresenceConnection(EnterpriseServer es, Node node)
        {
            EnterpriseServer = es;

            // PresenceServerIpAddress must be an absolute URI with host and port, otherwise the
            // Uri constructor throws.
            var presenceServerAddress = new Uri(node.PresenceServerIpAddress);

            var helper = new BlustarPresenceHelper(presenceServerAddress.Host, presenceServerAddress.Port);
            Connection = new BlustarPresenceClient(helper);

            // The observer starts out with only this node. Later nodes reach it through
            // UpdateObserver.
            Observer = new AgnObserver(node);

            // Every event is stamped with this first IP, so AgnObserver resolves the node whose
            // address list starts with it. This throws if IpAddress is empty.
            mNodeIp = node.IpAddress.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).First();

            // Subscribe to parsed events emitted from the BlueStar server stream.
            Observer.Subscribe(Connection.EventStream.Select(UpdatedConversationEvent));

            // Extract the SIP addresses for all monitored users. Only try to include system 
            // users with NT accounts, which will have SIP addresses associated to them.
            var sipAddresses = EnterpriseServer.Helper.EntityCache.GetDevices<Employee>(null)
                .Where(MonitorEmployee)
                .Select(employee => employee.SIPAddress);
            // The initial monitors come from the employees cached at construction time. Later
            // changes arrive through the subscriptions below.
            Connection.AddUserMonitors(sipAddresses);

            mDisposables = new CompositeDisposable();

            IObservable<NotifyCollectionChangedEventArgs<Employee>> empObs = EnterpriseServer.Helper.EntityCache.GetObservable<Employee>().AsCollectionObservable();
            mDisposables.Add(empObs
                .Where(arg => arg.Action == NotifyCollectionChangedAction.Add)
                .Subscribe(arg =>
                {
                    Logger.Log(this,Level.Info, "Adding new user presence monitors");
                    Connection.AddUserMonitors(GetSipAddresses(arg.NewItems));
                }));

            mDisposables.Add(empObs
                .Where(arg => arg.Action == NotifyCollectionChangedAction.Remove)
                .Subscribe(arg =>
                {
                    Logger.Log(this,Level.Info, "Removing user presence monitors");
                    Connection.RemoveUserMonitors(GetSipAddresses(arg.OldItems));
                }));

            // On a SIP address change the new address is added, but the previous one is not
            // removed here.
            IObservable<ChildPropertyChangedEventArgs<Employee>> empPropObs = EnterpriseServer.Helper.EntityCache.GetObservable<Employee>().AsChildPropertyObservable();
            mDisposables.Add(empPropObs
                .Where(arg => arg.PropertyName == Employee.Properties.SIPAddress.Name)
                .Subscribe(arg =>
                {
                    Logger.Log(this,Level.Info, "Updating user presence monitors");
                    Connection.AddUserMonitors(GetSipAddresses(new[] { arg.ChildElement }));
                }));

            // Start is called last so that the observer and all cache subscriptions are in place
            // before any event flows.
            Connection.Start();
        }

        public BlustarPresenceClient Connection { get; set; }
        public SipObserver Observer { get; set; }

        public EnterpriseServer EnterpriseServer { get; private set; }

        /// <summary>
        /// This should only be called when the new node taken in does NOT have the same ip address
        /// as the one currently being used as the observers node to use.
        /// </summary>
        public void RemoveObservedNode(Node node)
        {
            Observer.UpdateObserver(node, false);
        }

        /// <summary>
        /// Returns true when it is safe to shutdown, ie. No other nodes are observed
        /// using this BlustarPresenceConnection (not service wide).
        /// </summary>
        /// <returns></returns>
        public bool Shutdown()
        {
            // Returns false and leaves everything running while other nodes still use this
            // connection.
            bool safe = false;

            // Make sure that there are no observers on this conversation before we shut it down
            if (Observer.SafeToShutdown)
            {
                Logger.Log(this,Level.Info, "Shut down");

                mDisposables.Dispose();
                Connection.Stop();
                // OnCompleted is guarded here. ForceShutdown calls it without checking Subscribed.
                if (Observer.Subscribed)
                {
                    Observer.OnCompleted();
                }

                safe = true;
            }
            return safe;
        }

        public void ForceShutdown()
        {
            Logger.Log(this,Level.Info, "Force Shut down");
            mDisposables.Dispose();
            Connection.Stop();
            Observer.OnCompleted();
        }

        /// <summary>
        /// Only addresses of the form "sip:...@..." are monitored, for example "SIP:agent@host".
        /// The prefix match ignores case.
        /// </summary>
        private static bool MonitorEmployee(Employee emp)
        {
            bool monitorUser = (!string.IsNullOrEmpty(emp.SIPAddress)
                                && emp.SIPAddress.StartsWith("sip:", true, CultureInfo.InvariantCulture)
                                && emp.SIPAddress.Contains("@"));
            return monitorUser;
        }

        private static IEnumerable<string> GetSipAddresses(IEnumerable<Employee> employees)
        {
            return employees
                .Where(MonitorEmployee)
                .Select(emp => emp.SIPAddress);
        }


        /// <summary>
        /// Give a chance to replace this event with some updated values to reduce
        /// device specific logic traversing the code path.
        /// </summary>
        /// <param name="cEvent"></param>
        /// <returns></returns>
        private ConversationEvent UpdatedConversationEvent(ConversationEvent cEvent)
        {
            // Update the device id to the employee's reporting number
            cEvent.OriginatingIPAddress = mNodeIp;
            // The DeviceId arrives as a SIP address and is replaced with the matching employee's
            // Reporting number, compared without regard to case.
            if ( cEvent.ConnectionID != null && cEvent.ConnectionID.DeviceId != null)
            {
                Employee emp = null;
                emp = EnterpriseServer.Helper.EntityCache.GetDevice<Employee>(megc => !string.IsNullOrEmpty(megc.SIPAddress) && megc.SIPAddress.Equals(cEvent.ConnectionID.DeviceId,StringComparison.InvariantCultureIgnoreCase));
                // If no cached employee has this SIP address, emp is null here and this line
                // throws.
                cEvent.ConnectionID.DeviceId = emp.Reporting;
            }
            return cEvent;
        }
    }

}

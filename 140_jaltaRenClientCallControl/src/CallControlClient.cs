/*
 * Wraps a call control provider whose type name comes from the <jaltaRen.CallControl>
 * configuration section, creating it by reflection and forwarding connect, monitor and close calls
 * to it. The first constructor call loads the configuration into static fields, so every instance
 * in the process shares the provider type, the default timeout and the button action interval.
 * Provider connection status changes update this object's state and are logged, while the public
 * events are wired straight to the provider's own events. Dispose releases the provider, after
 * which most operations either log an error or throw.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using jaltaRen.CallControl;
using System.Runtime.Remoting;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Client.CallControl
{
    /// <summary>
    /// Wraps the provider named by the "type" setting of the &lt;jaltaRen.CallControl&gt; section
    /// and passes its connection and call events on to subscribers of this class.
    /// </summary>
    public class CallControlClient : IDisposable, ICallControlEventReceiver
    {
        #region Data Members
        /// <summary>
        /// Provider timeout in seconds, set once from configuration with a floor of 5 and appended
        /// to the provider's initialization parameters.
        /// </summary>
        private static int m_DefaultTimeoutLengthSecs;
        /// <summary>
        /// Interval in seconds exposed through BtnActionTimeInterval; configured values outside
        /// 10..3600 are replaced by 5.0.
        /// </summary>
        static double m_btnActionTimerLengthSecs;

        /// <summary>
        /// client type, as provided in the App.Config, used to create the real ICallControlClient
        /// </summary>
        static private string s_clientType = null;

        /// <summary>
        /// the actual ICallControlClient - instantiated according to App.Config
        /// </summary>
        private ICallControlClient m_callControlClient = null;
        /// <summary>
        /// Address and port are recorded only after a successful Connect and reset by Close; -1
        /// means no port is recorded.
        /// </summary>
        private string m_connectedIP = null;
        private int m_connectedPort = -1;
        /// <summary>
        /// Set only by a successful Connect and cleared only by Close, so it does not follow later
        /// provider status changes.
        /// </summary>
        private bool m_bIsConnected = false;
        /// <summary>
        /// Updated only by the provider's ConnectionStatusChanged events; Close does not reset it.
        /// </summary>
        private CallControlConnectionState m_connState = CallControlConnectionState.Offline;


        #endregion


        #region ctor
        /// <summary>
        /// initializeClient must run first because the provider type name and the timeout appended
        /// below come from the static configuration it loads.
        /// </summary>
        public CallControlClient(object initializationParameters)
        {
            initializeClient();

            try
            {
                // The object is turned into a string by concatenation: "params" with a 30 second
                // timeout becomes "params|30", and a null argument becomes "|30".
                initializationParameters += "|" + System.Convert.ToString(m_DefaultTimeoutLengthSecs);
                // An unknown type name makes Type.GetType return null and CreateInstance throw,
                // and a type not implementing ICallControlClient yields null here, so Initialize
                // throws; both failures land in the catch below.
                m_callControlClient = Activator.CreateInstance(Type.GetType(s_clientType)) as ICallControlClient;
                m_callControlClient.Initialize(initializationParameters);
                m_callControlClient.ConnectionStatusChanged += new EventHandler<ConnectionStatusEventArgs>(m_callControlClient_ConnectionStatusChanged);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "CallControlClient constructor {0} {1}", ex.Message, ex.StackTrace);
                // Releases a provider that was created before the failure, so the exception leaves
                // nothing open.
                Dispose();
                throw new ApplicationException("can't create CallControlClient", ex);
            }
        }
        #endregion

        #region ICallControlClient //state event handling
        /// <summary>
        /// Stores the reported state for the ConnectionState property and logs Online as Info,
        /// Offline as Error and Reconnecting as Warning, each with the provider's reason.
        /// </summary>
        void m_callControlClient_ConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
        {
            m_connState = e.ConnectionState;
            switch (e.ConnectionState)
            {
                case CallControlConnectionState.Online:
                    {
                        Logger.Log(Level.Info, "CallControlClient::ConnectectionStatusChanged - CallControlClient is Online - [" + e.Reason + "]");
                        break;
                    }
                case CallControlConnectionState.Offline:
                    {

                        Logger.Log(Level.Error, "CallControlClient::ConnectectionStatusChanged - CallControlClient is Offline - [" + e.Reason + "]");
                        break;
                    }
                case CallControlConnectionState.Reconnecting:
                    {
                        Logger.Log(Level.Warning, "CallControlClient::ConnectectionStatusChanged - CallControlClient is Reconnecting - [" + e.Reason + "]");
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Reads the section only while no client type is cached, so later changes to the
        /// configuration are not picked up by new instances. Example: a timeout of 3 becomes 5 and
        /// one of 45 stays 45, while a button interval of 4000 or 9 becomes 5.0 and one of 90 stays
        /// 90.
        /// </summary>
        private static void initializeClient()
        {
            if (s_clientType == null)
            {
                CallControlConfig config = ConfigurationManager.GetSection("jaltaRen.CallControl") as CallControlConfig;
                if (config != null)
                {
                    s_clientType = config.Client.ClientType;
                    CallControlDiagnostic.LoggingEnabled = config.Client.LoggingEnabled;
                    if (config.Client.DefaultTimeoutLengthSecs < 5)
                        m_DefaultTimeoutLengthSecs = 5;
                    else
                        m_DefaultTimeoutLengthSecs = config.Client.DefaultTimeoutLengthSecs;

                    if (config.Client.btnActionTimerLengthSecs < 10 || config.Client.btnActionTimerLengthSecs > 3600)
                        m_btnActionTimerLengthSecs = 5.0;
                    else
                        m_btnActionTimerLengthSecs = config.Client.btnActionTimerLengthSecs;
                }
                else
                    throw new ApplicationException("missing <jaltaRen.CallControl> configuration section");
            }
        }
        /// <summary>
        /// A failed connect returns false and leaves any previously recorded address, port and
        /// connected flag unchanged.
        /// </summary>
        public bool Connect(string address, int Port)
        {
            if (m_callControlClient != null)
            {
                
                bool val=m_callControlClient.Connect(address, Port);
                if (val)
                {
                    m_connectedIP = address;
                    m_connectedPort = Port;
                    m_bIsConnected = true;
                }
                return val;
            }
            else
            {
                Logger.Log(Level.Error, "CallControlClient::Connect - m_callControlClient is null");
                return false;
            }
            
        }
        public bool   IsConnected
        {
            get {return m_bIsConnected;}
        }
        public CallControlConnectionState   ConnectionState
        {
            get { return m_connState; }
        }
        public string ConnectedAddress
        {
            get { return string.Format("{0}:{1}", m_connectedIP, m_connectedPort); }
        }
        public double BtnActionTimeInterval
        {
            get {return m_btnActionTimerLengthSecs;}
        }
        /// <summary>
        /// Removing a freshly created delegate works because delegates for the same method and
        /// target compare equal to the one added in the constructor. The provider is closed but
        /// kept, so Connect can be called again, though its status changes are no longer tracked.
        /// </summary>
        public void Close()
        {
            if (m_callControlClient != null)
            {
                m_callControlClient.ConnectionStatusChanged -= new EventHandler<ConnectionStatusEventArgs>(m_callControlClient_ConnectionStatusChanged);
                m_callControlClient.Close();
                m_connectedIP = null;
                m_connectedPort = -1;
                m_bIsConnected = false;
            }
            else
            {
                Logger.Log(Level.Error, "CallControlClient::Close - m_callControlClient is null");
            }
        }
        /// <summary>
        /// Throws for a null number or a disposed provider; otherwise wraps the provider's result
        /// together with this client.
        /// </summary>
        public MonitoredDevice AddPhoneMonitor(int nodeID, string DNnumber)
        {
            if (DNnumber != null)
            {
                if (m_callControlClient != null)
                {
                    return new MonitoredDevice(m_callControlClient.AddPhoneMonitor(nodeID, DNnumber), this);
                }
                else
                {
                    Logger.Log(Level.Error, "CallControlClient::AddPhoneMonitor - m_callControlClient is null");
                    throw new InvalidOperationException("m_callControlClient is null");
                }
            }
            else
                throw new ArgumentNullException("DNnumber");
        }
        /// <summary>
        /// Passes the provider's line information through unchanged, with the same null checks as
        /// AddPhoneMonitor.
        /// </summary>
        public KeyValuePair<string, Int32 >[] GetDeviceLineInformation(string DNNumber, Int32 NodeID)
        {
            if (DNNumber != null)
            {
                if (m_callControlClient != null)
                {
                    return m_callControlClient.GetDeviceLineInformation(DNNumber, NodeID);                    
                }
                else
                {
                    Logger.Log(Level.Error, "CallControlClient::GetDeviceLineInformation - m_callControlClient is null");
                    throw new InvalidOperationException("m_callControlClient is null");
                }
            }
            else
                throw new ArgumentNullException("DNNumber");
        }
        /// <summary>
        /// Unlike AddPhoneMonitor, a null number is ignored and a missing provider is only logged,
        /// so this can be called during teardown without throwing.
        /// </summary>
        public void RemovePhoneMonitor(int nodeID, string DNnumber, bool ForceRemove)
        {
            if (DNnumber != null)
            {
                if (m_callControlClient != null)
                {
                    m_callControlClient.RemovePhoneMonitor(nodeID, DNnumber, ForceRemove);
                }
                else
                {
                    Logger.Log(Level.Error, "CallControlClient::RemovePhoneMonitor - m_callControlClient is null");
                }
            }
        }
        /// <summary>
        /// Static and independent of any instance: reads the section on every call and returns an
        /// empty string when the section is absent.
        /// </summary>
        public static string GetMiAudioVersionCheck()
        {
            string val = string.Empty;
            CallControlConfig config = ConfigurationManager.GetSection("jaltaRen.CallControl") as CallControlConfig;
            
            if (config != null)
            {
                val = config.MiAudioVersionCheck;
            }
           
            return val;
        
        }
        #region events
        /// <summary>
        /// Handlers are attached to the provider itself, so a subscription made after Dispose or
        /// after a failed construction is silently dropped.
        /// </summary>
        public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged
        {
            add  
            {
                if(m_callControlClient != null)
                    m_callControlClient.ConnectionStatusChanged += value;
            }
            remove
            {
                if(m_callControlClient != null)
                    m_callControlClient.ConnectionStatusChanged -= value;
            }
        }
        public event EventHandler<CallControlEventArgs> CallControlEventReceived
        {
            add
            {
                if (m_callControlClient != null)
                    m_callControlClient.CallControlEventReceived += value;
            }
            remove
            {
                if (m_callControlClient != null)
                    m_callControlClient.CallControlEventReceived -= value;
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Calling this more than once is harmless because the provider is set to null after its
        /// first disposal.
        /// </summary>
        public void Dispose()
        {
            if (m_callControlClient != null)
            {
                m_callControlClient.Dispose();
                m_callControlClient = null;
            }
        }


        #endregion

        #region ICallControlEventReceiver Members

        /// <summary>
        /// Turns a raw event string delivered through the receiver interface into an EventReceived
        /// notification with this client as sender; nothing is raised when no handler is attached.
        /// </summary>
        void ICallControlEventReceiver.ReceiveCallControlEvent(string strEventData)
        {
            if (EventReceived != null)
            {
                EventReceived(this, new CallControlEventReceivedEventArgs(strEventData));
            }
        }

        #endregion

        public event EventHandler<CallControlEventReceivedEventArgs> EventReceived;
    }
}

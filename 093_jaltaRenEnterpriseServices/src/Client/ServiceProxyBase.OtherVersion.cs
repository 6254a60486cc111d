/*
 * Holds the transport a service proxy uses and runs ConfigureProxy again whenever the transport is
 * set by the constructor or changed through the property. ConfigureProxy rejects Direct on a
 * non-server machine, then lets a ProxyTransport app setting replace the chosen value. Because of
 * that replacement, reading Transport after a set can return the configured value instead of the
 * one assigned.
 */
using System;

namespace jaltaRen.EnterpriseServices.Client
{
    public class ServiceProxyBase
    {
        #region Constructors
        public ServiceProxyBase():
            this(ProxyTransport.Webservice)
        { 

        }

        private ProxyTransport m_transport = ProxyTransport.Webservice;
        public ServiceProxyBase(ProxyTransport transport)
        {
            m_transport = transport;
            ConfigureProxy();
        }
        #endregion

        #region Public Properties
        public ProxyTransport Transport
        {
            get { return m_transport; }
            set 
            {
                if (m_transport != value)
                {
                    m_transport = value;
                    ConfigureProxy();
                }
            }
        }
        #endregion

        #region Internal Methods

        protected virtual void ConfigureProxy()
        {
            // The check runs on the requested transport before the app setting is read, so Direct
            // on a client throws even when the setting would have replaced it.
            if (!BAL.Settings.Common.IsServer && m_transport == ProxyTransport.Direct)
            {
                throw new Exception("You cannot make direct calls when calling from a client. Choose a different transport");
            }
            if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
            {
                string sTransport = System.Configuration.ConfigurationManager.AppSettings.Get("ProxyTransport");
                if (!string.IsNullOrEmpty(sTransport))
                {
                    // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                    // that is not a ProxyTransport member.
                    m_transport = (ProxyTransport)Enum.Parse(typeof(ProxyTransport), sTransport);
                }
            }
        }
        #endregion
    }
}

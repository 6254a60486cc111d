using System;
using System.Drawing;

using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Client;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Hands the softphone's call events on to the screen pop connector plugin that
    /// plugins\plugins.config names (&lt;connector type="…"&gt;, an ISoftphoneScreenPopConnector).
    /// With no plugin configured, or one that fails to load, the events go nowhere and the toaster
    /// is shown. A plugin's failure is logged and never reaches the phone.
    /// </summary>
    public class ScreenPopConnector
    {
        private static ScreenPopConnector s_instance;
        private static readonly object s_lock = new object();

        private readonly ISoftphoneScreenPopConnector m_connector;
        private readonly bool m_bDisplayToaster = true;

        private ScreenPopConnector()
        {
            try
            {
                ConfigurationNode config = PluginConfiguration.GetConfiguration();
                PluginDefinitionNode definition = (config != null && config.Plugins != null) ? config.Plugins.Connector : null;
                if (definition != null && !string.IsNullOrEmpty(definition.Type))
                {
                    m_bDisplayToaster = definition.DisplayToaster;
                    m_connector = Activator.CreateInstance(Type.GetType(definition.Type, true)) as ISoftphoneScreenPopConnector;
                    if (m_connector == null)
                    {
                        Logger.Log(Level.Error, "ScreenPopConnector - {0} is not a softphone screen pop connector", definition.Type);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "ScreenPopConnector - the connector plugin could not be loaded: {0}", ex.ToString());
            }
        }

        public static ScreenPopConnector GetInstance()
        {
            lock (s_lock)
            {
                if (s_instance == null)
                {
                    s_instance = new ScreenPopConnector();
                }
                return s_instance;
            }
        }

        /// <summary>Whether the incoming call toaster is shown beside the plugin (the plugin's DisplayToaster).</summary>
        public bool DisplayToaster
        {
            get { return m_bDisplayToaster; }
        }

        /// <summary>The node is the softphone's media server; the plugin is given the extension, agent and queue.</summary>
        public void CallReceived(Guid node, Guid extn, Guid agent, Guid queue, CallReceivedEvent eventData)
        {
            forward("CallReceived", c => c.CallReceived(extn, agent, queue, eventData));
        }

        public void CallEstablished(Guid extn, Guid agent, CallEstablishedEvent eventData)
        {
            forward("CallEstablished", c => c.CallEstablished(extn, agent, eventData));
        }

        public void CallCleared(Guid extn, Guid agent, CallClearedEvent eventData)
        {
            forward("CallCleared", c => c.CallCleared(extn, agent, eventData));
        }

        public void CallTransferred(Guid extn, Guid agent, CallTransferredEvent eventData)
        {
            forward("CallTransferred", c => c.CallTransferred(extn, agent, eventData));
        }

        public void CallOriginated(Guid extn, Guid agent, CallOriginatedEvent eventData)
        {
            forward("CallOriginated", c => c.CallOriginated(extn, agent, eventData));
        }

        public void CallDelivered(Guid extn, Guid agent, CallDeliveredEvent eventData)
        {
            forward("CallDelivered", c => c.CallDelivered(extn, agent, eventData));
        }

        public void ToasterDisplaying(CallReceivedEvent eventData, Point coord)
        {
            forward("ToasterDisplaying", c => c.ToasterDisplaying(eventData, coord));
        }

        private void forward(string name, Action<ISoftphoneScreenPopConnector> call)
        {
            if (m_connector == null)
            {
                return;
            }
            try
            {
                call(m_connector);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "ScreenPopConnector::{0} - {1}", name, ex.ToString());
            }
        }
    }
}

/*
 * Adapter base that owns one ElderixUserInterface, passes incoming UI messages to it, and raises
 * events carrying UI refresh XML, tray menu XML and data XML. Because the events are static, every
 * subscriber hears from every adapter instance and must use the sender argument to tell them
 * apart.
 */
using jaltaRen.Framework.Common.Logging;
using System;


namespace ObveRa
{
    public class ElderixAdapterBase : CTIAdapterSharpLib.CTIAdapter, IDisposable
    {
        public Boolean IsError;

        protected ElderixUserInterface m_UI;

        public delegate void UIRefreshHandler(object sender, String xmlUi);
        public delegate void UIDataHandler(object sender, String xmlData);
        public delegate void UpdateTrayMenuHandler(object sender, String xmlMenu);

        /// <summary>
        /// Handlers run synchronously on whichever thread calls the matching Send method, and stay
        /// attached across adapter instances.
        /// </summary>
        public static event UIRefreshHandler UIRefresh;
        public static event UpdateTrayMenuHandler UpdateTrayMenu;
        public static event UIDataHandler SendUIData;


        /// <summary>
        /// IsError takes the UI's flag as it stands after this parse, and the UI flag is then
        /// cleared so the next call starts from false; after Dispose m_UI is null and this call
        /// throws.
        /// </summary>
        public void UIAction(string Message)
        {
            Logger.Log(Level.INFO, new Token("CTIConnector"),
                $"ElderixAdapterBase::UIAction: {Message}");

            m_UI.UIParseIncomingXMLMessage(Message);

            IsError = m_UI.IsError;
            m_UI.IsError = false;
        }

        /// <summary>
        /// Returns the name of the adapter
        /// </summary>
        /// <returns></returns>
        public string GetAdapterName()
        {
            return "Contact Center Salesforce.com Connector";
        }

        /// <summary>
        /// Returns the CTI Connector version.
        /// </summary>
        /// <returns></returns>
        public string GetAdapterVersion()
        {
            return CTIAdapterSharpLib.CTIConstants.CTI_APPLICATION_VERSION;
        }

        public override void SendUpdateTrayMenuEvent(String Menu)
        {
            Logger.Log(Level.INFO, new Token("CTIConnector"),
                "ElderixAdapterBase::SendUpdateTrayMenuEvent: Sending updated menu.");

            if (UpdateTrayMenu != null)
                UpdateTrayMenu(this, Menu);
        }

        public override void SendUIRefreshEvent(String xml)
        {
            Logger.Log(Level.INFO, new Token("CTIConnector"),
                $"ElderixAdapterBase::SendUIRefreshEvent(xml: {xml})");

            if (UIRefresh != null)
                UIRefresh(this, xml);
        }

        public ElderixAdapterBase()
        {
            // The UI is built with a reference to this adapter and initialized before the
            // constructor returns.
            m_UI = new ElderixUserInterface(this);
            m_UI.Initialize();
        }

        ~ElderixAdapterBase()
        {
            m_UI?.Uninitialize();
        }

        /// <summary>
        /// Dispose uninitializes the UI, clears the reference and suppresses the finalizer so
        /// Uninitialize is not run a second time from it.
        /// </summary>
        public void Dispose()
        {
            m_UI?.Uninitialize();
            m_UI = null;
            GC.SuppressFinalize(this);
        }

        public override void SendUIDataEvent(String xml)
        {
            if (SendUIData != null)
                SendUIData(this, xml);
        }
    }

}

/*
 * CallDisplayInfo holds a call display's fixed settings and lets the display ask to close, while
 * subscribers to Closing can veto that close. CallDisplayConnectorClient builds one shared
 * ICallDisplayConnector from a type name read from plugin configuration and hands the same
 * instance to every later caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace jaltaRen.Client.CallControl
{
    public class CallDisplayInfo
    {
        public CallDisplayInfo(bool bCloseOnAnswer, Size dispSize, Control displayCtrl)
        {
            m_closeOnAnswer = bCloseOnAnswer;
            m_displaySize = dispSize;
            m_displayControl = displayCtrl;
        }

        public bool CloseOnAnswer
        {
            get { return m_closeOnAnswer; }
        }
        private bool m_closeOnAnswer;

        public Size DisplaySize
        {
            get { return m_displaySize; }
        }
        private Size m_displaySize;

        public Control DisplayControl
        {
            get { return m_displayControl; }
        }
        private Control m_displayControl;

        public event EventHandler CloseRequested;
        public event CancelEventHandler Closing;

        public void FireCloseRequested()
        {
            if (CloseRequested != null)
            {
                CloseRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true when a Closing handler set Cancel, meaning the close should be refused;
        /// with no handlers it returns false. All handlers share one CancelEventArgs, so whatever
        /// value is left after the last handler is the one returned.
        /// </summary>
        public bool QueryClose()
        {
            bool cancel = false;

            //	Query the application for whether we can close
            if (Closing != null)
            {
                CancelEventArgs args = new CancelEventArgs(false);
                Closing(this, args);
                cancel = args.Cancel;
            }

            return cancel;
        }
    }

    /// <summary>
	/// This client is used by the Client to access the ICallDisplayConnector instance.
    /// </summary>
    public class CallDisplayConnectorClient
    {
        /// <summary>
        /// If creation fails, the exception is logged and null is returned; because m_instance
        /// stays null, the next call tries again.
        /// </summary>
        public static ICallDisplayConnector GetConnector()
        {
            if (m_instance == null)
            {
                try
                {
                    initializeClient();

                    if (s_clientType != null)
                    {
                        // Type.GetType needs an assembly-qualified name unless the type lives in
                        // the calling assembly or mscorlib. A type that does not implement
                        // ICallDisplayConnector yields null through the as cast.
                        ICallDisplayConnector conn = Activator.CreateInstance(Type.GetType(s_clientType)) as ICallDisplayConnector;
                        m_instance = conn;
                    }
                }
                catch (Exception ex)
                {
                    Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Exception, "CallDisplayConnectorClient.GetConnector:  {0}", ex.ToString());
                }
            }
            return m_instance;
        }

        private static ICallDisplayConnector m_instance = null;
        private static string s_clientType = null;

        /// <summary>
        /// Reads the type name only once, since s_clientType is never reset. A missing section
        /// surfaces here as an ApplicationException, which GetConnector logs.
        /// </summary>
        private static void initializeClient()
        {
            //	Check if the configuration manager has been initialized yet
            if (s_clientType == null)
            {
                ConfigurationNode dispConfig = PluginConfiguration.GetConfiguration();

                try
                {
                    s_clientType = dispConfig.Plugins.DisplayConnector.Type;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("missing <displayConnector> configuration section", ex); 
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Text;

using jaltaRen.Framework.Common.Logging;

namespace BrowserConnector.AdapterConnector
{
    /// <summary>
    /// The link between the browser connector and the CTI adapter (ObveRa's ElderixAdapterBase),
    /// written from its callers. Commands from the page go to the adapter's UIAction as a MESSAGE
    /// element whose ITEM children carry the parameters; the adapter's refresh XML is kept for the
    /// page and handed on to the waiting request, and its tray menu to the tray form. The adapter
    /// is looked up by name, so the connector still serves the page when the adapter isn't built.
    /// </summary>
    internal static class AdapterLink
    {
        private const string AdapterTypeName = "ObveRa.ElderixAdapterBase";
        private static readonly object mSyncLock = new object();
        private static SalesforceCTIForm mForm;
        private static object mAdapter;
        private static bool mEventsHooked;
        private static string mLastXml = string.Empty;

        /// <summary>
        /// Raised with each XML update from the adapter.
        /// </summary>
        public static event Action<string> UIRefreshed;

        /// <summary>
        /// Set when the adapter reports that the last command failed; the listener reads and
        /// clears it.
        /// </summary>
        public static bool IsError { get; set; }

        public static string AdapterName { get; private set; } = string.Empty;

        public static string AdapterVersion { get; private set; } = string.Empty;

        public static string AdapterMajorVersion
        {
            get { return AdapterVersion.Split('.')[0]; }
        }

        public static void Initialize(SalesforceCTIForm form)
        {
            mForm = form;
            SetAdapterLink();
        }

        /// <summary>
        /// Creates a new adapter for the next session (at the start, and after EXIT).
        /// </summary>
        public static void SetAdapterLink()
        {
            lock (mSyncLock)
            {
                mLastXml = string.Empty;
                mAdapter = null;
                Type adapterType = Type.GetType(AdapterTypeName);
                if (adapterType == null)
                {
                    Logger.Log(Level.WARNING, new Token("BrowserConnector"), "AdapterLink.SetAdapterLink: the CTI adapter {0} is not available; the page's commands are not handled.", AdapterTypeName);
                    return;
                }
                try
                {
                    if (!mEventsHooked)
                    {
                        HookEvent(adapterType, "UIRefresh", "OnUIRefresh");
                        HookEvent(adapterType, "SendUIData", "OnUIData");
                        HookEvent(adapterType, "UpdateTrayMenu", "OnUpdateTrayMenu");
                        mEventsHooked = true;
                    }
                    mAdapter = Activator.CreateInstance(adapterType);
                    AdapterName = (string)adapterType.GetMethod("GetAdapterName").Invoke(mAdapter, null);
                    AdapterVersion = (string)adapterType.GetMethod("GetAdapterVersion").Invoke(mAdapter, null);
                    Logger.Log(Level.INFO, new Token("BrowserConnector"), "AdapterLink.SetAdapterLink: linked to {0} {1}.", AdapterName, AdapterVersion);
                }
                catch (Exception ex)
                {
                    mAdapter = null;
                    Logger.Log(Level.ERROR, new Token("BrowserConnector"), "AdapterLink.SetAdapterLink: the CTI adapter could not be created.", ex);
                }
            }
        }

        public static void SendCommand(string command)
        {
            SendCommand(command, null);
        }

        public static void SendCommand(string command, Dictionary<string, string> parameters)
        {
            string message = BuildMessage(command, parameters);
            lock (mSyncLock)
            {
                if (mAdapter == null)
                {
                    Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "AdapterLink.SendCommand: no adapter for command '{0}'.", command);
                    return;
                }
                try
                {
                    Type adapterType = mAdapter.GetType();
                    adapterType.GetMethod("UIAction").Invoke(mAdapter, new object[] { message });
                    FieldInfo isError = adapterType.GetField("IsError");
                    if (isError != null && (bool)isError.GetValue(mAdapter))
                    {
                        IsError = true;
                    }
                }
                catch (TargetInvocationException ex)
                {
                    IsError = true;
                    Logger.Log(Level.ERROR, new Token("BrowserConnector"), "AdapterLink.SendCommand: the adapter failed on command '{0}'.", command, ex.InnerException);
                }
            }
        }

        /// <summary>
        /// The adapter's latest refresh XML (empty before the first).
        /// </summary>
        public static string GetXML()
        {
            return mLastXml;
        }

        public static void UpdateTrayMenu(object sender, string menuXml)
        {
            SalesforceCTIForm form = mForm;
            if (form != null)
            {
                form.UpdateTrayMenu(menuXml);
            }
        }

        /// <summary>
        /// &lt;MESSAGE ID="command"&gt;&lt;ITEM ID="name" VALUE="value"/&gt;...&lt;/MESSAGE&gt;, names and values escaped.
        /// </summary>
        internal static string BuildMessage(string command, Dictionary<string, string> parameters)
        {
            var message = new StringBuilder();
            message.AppendFormat("<MESSAGE ID=\"{0}\">", SecurityElement.Escape(command));
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    message.AppendFormat("<ITEM ID=\"{0}\" VALUE=\"{1}\"/>", SecurityElement.Escape(parameter.Key), SecurityElement.Escape(parameter.Value ?? string.Empty));
                }
            }
            message.Append("</MESSAGE>");
            return message.ToString();
        }

        private static void HookEvent(Type adapterType, string eventName, string handlerName)
        {
            EventInfo adapterEvent = adapterType.GetEvent(eventName);
            MethodInfo handler = typeof(AdapterLink).GetMethod(handlerName, BindingFlags.Static | BindingFlags.NonPublic);
            adapterEvent.AddEventHandler(null, Delegate.CreateDelegate(adapterEvent.EventHandlerType, handler));
        }

        private static void OnUIRefresh(object sender, string xml)
        {
            mLastXml = xml ?? string.Empty;
            UIRefreshed?.Invoke(mLastXml);
        }

        private static void OnUIData(object sender, string xml)
        {
            UIRefreshed?.Invoke(xml ?? string.Empty);
        }

        private static void OnUpdateTrayMenu(object sender, string menuXml)
        {
            UpdateTrayMenu(sender, menuXml);
        }
    }
}

/*
 * Gives plugins a base implementation of IPlugin in which each On method hands its sender and
 * arguments to EventsHelper.Fire along with the matching event. A subclass or the host raises a
 * lifecycle stage by calling the method, and listeners subscribe to the event. When starting a
 * plugin, the hosting engine calls OnInstalling, then OnInstalled, then OnStart, and it calls
 * OnStop when stopping it.
 */
using System;
using jaltaRen.Common;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using YourSiteExplorer.Plugins.Attributes;

namespace YourSiteExplorer.Plugins
{
    [PluginVisibility(false)]
    public   class PluginBase : IPlugin
    {

        #region IPlugin Members

        /// <summary>
        /// Each read builds a new, empty UserControl, so callers get a different instance every
        /// time unless a subclass overrides this to supply its own editor.
        /// </summary>
        public virtual Control UIEditor
        {
            get { return new UserControl(); }
        }
        public event EventHandler Installing;
        public event EventHandler Installed;
        public event EventHandler Start;
        public event EventHandler Stop;
        public event EventHandler BeforeSave;
        public event EventHandler Save;
        public event EventHandler Delete;

        public void OnInstalling(object sender, EventArgs e)
        {
            EventsHelper.Fire(Installing, sender, e);
        }
        public void OnInstalled(object sender, EventArgs e)
        {
            EventsHelper.Fire(Installed, sender, e);
        }

        public void OnStart(object sender, EventArgs e)
        {
            EventsHelper.Fire(Start, sender, e);
        }
        public void OnStop(object sender, EventArgs e)
        {
            EventsHelper.Fire(Stop, sender, e);
        }

        public void OnSave(object sender, EventArgs e)
        {
            EventsHelper.Fire(Save, sender, e);
        }
        public void OnBeforeSave(object sender, EventArgs e)
        {
            EventsHelper.Fire(BeforeSave, sender, e);
        }
        public void OnDelete(object sender, EventArgs e)
        {
            EventsHelper.Fire(Delete, sender, e);
        }

        #endregion
    }
}

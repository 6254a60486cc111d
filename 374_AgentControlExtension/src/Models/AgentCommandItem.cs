/*
 * A sidebar action keyed by ActionName whose popover and tooltip content are built on demand by
 * AgentSidebarFactory, from creators registered under the same key. A new command starts enabled
 * and visible with no update callback; the action delegate is optional.
 */
using System;
using System.Windows.Controls;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;

namespace AgentControlExtension.Models
{
    class AgentCommandItem : ImplContentInformation, ISidebarAction
    {
        private ContentControl _tooltipHost;

        public AgentCommandItem(ActionName key, Action<IContentAction> action)
            : this(key)
        {
            Action = action;
        }

        public AgentCommandItem(ActionName key)
        {
            Key = key;
            Action = null;
            Update = null;
            Enabled = true;
            Visible = true;
        }

        public ISidebarPopoverContent PopoverContent
        {
            // Calls the registered creator each time it is read; returns null if no creator was
            // registered for the key.
            get { return AgentSidebarFactory.CreateContent(Key); }
        }

        public override void RequestToolTipElement(object host)
        {
            // Hosts that are not a ContentControl are ignored and get no tooltip.
            _tooltipHost = host as ContentControl;
            if (_tooltipHost == null)
                return;

            _tooltipHost.Content = AgentSidebarFactory.CreateToolTipContent(Key);
        }
    }
}

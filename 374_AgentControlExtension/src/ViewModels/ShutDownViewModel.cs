/*
 * Backs the shutdown power panel, which offers a single Cancel action that asks the registered
 * host view to dismiss the panel. The remaining content-model members return fixed values: always
 * visible, no items, empty popover information. Nothing here performs any shutdown work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Ignite.Extensibility.UI;
using AgentControlExtension.Views;
using AgentControlExtension.Models;
using Ignite.Extensibility.Extensions;

namespace AgentControlExtension.ViewModels
{
    internal class ShutDownViewModel : ViewModelBase, ISidebarPopoverContent, IContentLabelModel, IDisposable, IPowerPanelViewModel
    {
        #region Events

        public event Action<ISidebarPopoverContent> DismissPopoverContent;

        #endregion

        #region ContentOverivewModel Implementation

        public bool IsVisible { get { return true; } }

        public PowerPanelType ViewKey { get { return PowerPanelType.ShutDownView; } }

        public string PanelTitle { get { return "ShutDown"; } }

        public object Items { get { return null; } }

        /// <summary>
        /// Only a `ShutDownViewModel` is kept; any other value becomes null through the `as` cast.
        /// </summary>
        private ShutDownViewModel mSelectedItem;
        public object SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                SetPropertyValue(value as ShutDownViewModel, ref mSelectedItem);
            }
        }

        public List<IContentAction> Actions { get; private set; }

        public IContentAction ApplyAction { get; private set; }
        public IContentAction CancelAction { get; private set; }
        public IContentAction ClearAction { get; private set; }

        public string PopoverInformation { get { return string.Empty; } }

        public string Title { get; set; }

        public Geometry Glyph { get; set; }

        public bool ContentHasChanged { get; set; }

        #endregion

        public ShutDownViewModel()
            : base(false)
        {

            // Cancel is the only action built, so `Actions` holds exactly one entry; `ApplyAction`
            // and `ClearAction` stay null.
            CancelAction = new AgentCommandItem(ActionName.Cancel, Cancel) { Title = Properties.Resources.Cancel, Enabled = true } as IContentAction;

            Actions = new List<IContentAction>() { CancelAction };

        }

        #region ViewModelBase Overrides

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Stores the view that `Cancel` later asks to dismiss the panel.
        /// </summary>
        public void RegisterView(IPowerPanelView view)
        {
            HostView = view as IPowerPanelView;
        }

        public IPowerPanelView HostView { get; private set; }

        public void SelectItem(object itemData)
        {
        }

        /// <summary>
        /// Does nothing when no view has been registered.
        /// </summary>
        private void Cancel(IContentAction contentAction)
        {
            if (HostView != null)
                HostView.FireDismissPowerPanel();
        }

        /// <summary>
        /// Calls `DismissPopoverContent` only when it has subscribers.
        /// </summary>
        private void RaiseDismissPopoverContent(ISidebarPopoverContent sidebarPopoverContent)
        {
            if (DismissPopoverContent != null)
                DismissPopoverContent(sidebarPopoverContent);
        }
    }
}

/*
 * Backs a statistics power panel that also serves as a sidebar popover. It has no items and one
 * action, an OK-titled Cancel command. RegisterView stores the host view and binds the view's
 * stats panel to the feature's SideBarStats. The OK action asks that host view to dismiss the
 * power panel.
 */
using AgentControlExtension.Models;
using AgentControlExtension.Views;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AgentControlExtension.ViewModels
{
    public class StatisticsViewModel : ViewModelBase, ISidebarPopoverContent, IPowerPanelViewModel
    {
        #region Public Properties

        private StatisticsViewModel mSelectedItem;
        private readonly Feature AgentControlExtensionFeature;

        public event Action<ISidebarPopoverContent> DismissPopoverContent;
        
        public bool IsVisible => true;

        public PowerPanelType ViewKey => PowerPanelType.StatisticsView;

        public string PanelTitle => "Statistics";
        public object Items => null;

        public object SelectedItem
        {
            get { return mSelectedItem; }
            // Only a StatisticsViewModel is stored, and any other value becomes null.
            set { SetPropertyValue(value as StatisticsViewModel, ref mSelectedItem); }
        }

        public List<IContentAction> Actions { get; private set; }

        public IContentAction ApplyAction { get; private set; }

        public IContentAction CancelAction { get; private set; }

        public IContentAction ClearAction { get; private set; }

        public string PopoverInformation => string.Empty;

        public string Title { get; set; }

        public Geometry Glyph { get; set; }

        public bool ContentHasChanged { get; set; }

        public IPowerPanelView HostView { get; private set; }
        
        #endregion

        #region CTOR

        public StatisticsViewModel(Feature feature)
            : base(false)
        {
            AgentControlExtensionFeature = feature;

            // The cancel command is labelled OK and is the only entry in Actions. ApplyAction and
            // ClearAction stay null.
            CancelAction = new AgentCommandItem(ActionName.Cancel, Cancel) { Title = Properties.Resources.OK, Enabled = true };
            Actions = new List<IContentAction>() { CancelAction };
        }

        #endregion

        #region Overrides

        public override List<string> GetAutoUpdatePropertyNames()
        {
            // No properties are refreshed on a timer.
            return null;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// The view must be a StatisticsView, because the cast throws for any other type.
        /// </summary>
        public void RegisterView(IPowerPanelView view)
        {
            HostView = view;

            ((StatisticsView)HostView).StatsStackPanel.DataContext = AgentControlExtensionFeature.SideBarStats;
        }

        /// <summary>
        /// Selection does nothing in this panel.
        /// </summary>
        public void SelectItem(object itemData)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing before RegisterView has supplied a host view.
        /// </summary>
        private void Cancel(IContentAction contentAction)
        {
            if (HostView != null)
            {
                HostView.FireDismissPowerPanel();
            }
        }

        private void RaiseDismissPopoverContent(ISidebarPopoverContent sidebarPopoverContent)
        {
            DismissPopoverContent?.Invoke(sidebarPopoverContent);
        }

        #endregion

    }
}

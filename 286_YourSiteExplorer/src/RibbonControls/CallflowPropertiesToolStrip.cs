using System;
using System.Diagnostics;
using System.Collections.Generic;

using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Syncfusion.Windows.Forms;
using Resources = YourSiteExplorer.Properties.Resources;
using jaltaRen.Framework.Common.Utils;
using YourSiteExplorer.Controls.EnterpriseRibbonControls;

namespace YourSiteExplorer.RibbonControls
{
    /// <summary>
    /// Tool Strip that shows Activity Properties for currently selected Activities
    /// Changes sequentially as selection changes
    /// </summary>
    public partial class CallflowPropertiesToolStrip : RibbonToolStripBase
    {
        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CallflowPropertiesToolStrip()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// App Context Changed event occurred
        /// </summary>
        /// <param name="sender">Source of event</param>
        /// <param name="args">Infomation related to event</param>
        public override void OnAppContext_Changed(Object sender, EventArgs args)
        {
            // The strip appears only on the callflow and subroutine split pages. On any other
            // page, or with no active tab, it is hidden.
            if (ObjectModel.App.ActiveTab != null &&
                (ObjectModel.App.ActiveTab.Page is Pages.CallflowCategorySplitLayoutPage || ObjectModel.App.ActiveTab.Page is Pages.SubroutineCategorySplitLayoutPage))
            {
                // this is the active page, show me the buttons for Activity Properties
                //     (vice checking if there are selected activities)
                App_CallflowSelectedChanged(sender, args as ObjectModel.Types.CallflowSelectionChangedEventArgs);
                Visible = true;
                return;
            }
            // Don't show if not in focus
            Visible = false;
        }

        /// <summary>
        /// start monitoring who/what is in control
        /// </summary>
        public override void HookAppResponse()
        {
            // Selection changes are routed through OnAppContext_Changed so the active-page check
            // runs first.
            ObjectModel.App.CallflowSelectionChanged += new EventHandler<ObjectModel.Types.CallflowSelectionChangedEventArgs>(OnAppContext_Changed);
        }

        /// <summary>
        /// stop monitoring who/what is in control
        /// </summary>
        public override void UnhookAppResponse()
        {
            // A new delegate removes the earlier one because delegates compare by target and
            // method.
            ObjectModel.App.CallflowSelectionChanged -= new EventHandler<ObjectModel.Types.CallflowSelectionChangedEventArgs>(OnAppContext_Changed);
        }

        void App_CallflowSelectedChanged(Object sender, ObjectModel.Types.CallflowSelectionChangedEventArgs e)
        {
            // SelectedObjects is expected to be an Object[]. A null args or a different array type
            // throws here, and the catch logs the error instead of passing it to the UI event.
            try
            {
                using (new DebugStopWatch("Show ribbon buttons"))
                {
                    // hide if nothing is selected
                    if (e.SelectedObjects == null || e.SelectedObjects.Count == 0)
                    {
                        Visible = false;
                    }
                    else if (((Object[])e.SelectedObjects)[0] is jaltaRen.Interfaces.Activities.IActivityBase)
                    {
                        // Existing items are cleared so buttons from the previous selection do not
                        // remain.
                        Items.Clear();

                        List<ToolStripItem> buttons = new List<ToolStripItem>();
                    }

                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error display callfow properties in ribbon {0}", ex.ToString());
            }
        }

        /// <summary>
        /// executor for activity properties function
        /// </summary>
        /// <param name="sender">button being triggered</param>
        /// <param name="e">info about how button was triggered</param>
        static void OnActivityPropertyClick(object sender, EventArgs e)
        {
            // Each button's Tag must be an Object[] holding the CommandID at index 0 and the
            // MenuCommandService at index 1. Any other Tag throws InvalidCastException.
            ToolStripButton button = (ToolStripButton)sender;
            System.ComponentModel.Design.CommandID commandId = (System.ComponentModel.Design.CommandID)((Object[])button.Tag)[0];
            ((System.ComponentModel.Design.MenuCommandService)((Object[])button.Tag)[1]).GlobalInvoke(commandId);
        }

        static void OnSubMenuItemClick(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Sets up and manages the main window's workspace: the Load handler, the Syncfusion docking
 * windows, the tabbed MDI area, tab lifecycle events, shutdown and a few ribbon buttons.
 * MainForm_Load wires the MDI client painting, the tabbed MDI manager, group bar sections and the
 * event broker subscriptions. MainForm_FormClosing later saves the options and unsubscribes.
 * InitializeDockingWindows builds the outline, activity properties and toolbox windows and starts
 * the last two hidden. The show and hide helpers toggle those windows as tabs open, activate and
 * close. App.Options.WorkflowToolboxDocked is shared state: dockingManager_DockStateChanged writes
 * it, and the show helpers read it to choose between docked and auto-hide.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Microsoft.Win32;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Properties;
using EventBroker = jaltaRen.Framework.Common.EventBroker;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {

            // Configuration.BusinessObjects.ClientContext should be set
            // at the beginning of each message pump thread (main, workers, async).

            jaltaRen.Configuration.BusinessObjects.ClientContext.Context = SynchronizationContext.Current;

            // Orders the configuration gallery items with GalleryDeviceComparer before the plugin
            // engine and the rest of the load work run.
            GalleryDeviceComparer comparer = new GalleryDeviceComparer();
            this.tsGalleryYSEConfig.Items.Sort(comparer);

            // Hands this form to the plugin engine as its host, so plugins start before the MDI
            // area and the broker subscriptions below are set up.
            PluginHostingEngine.Instance.Run(this);

            // The MdiClient is the client-area control WinForms adds to an MDI container; it is
            // found among the form's direct children and given the gradient painting below.
            foreach (Control control in Controls)
            {
                if (control is MdiClient)
                {
                    // Paint draws the gradient; SizeChanged invalidates the whole client, because
                    // a gradient sized to the client rectangle must be redrawn in full when the
                    // size changes, not only in the newly exposed strip.
                    control.Paint += mdiClientControl_Paint;
                    control.SizeChanged += mdiClientControl_SizeChanged;
                    // Gives the MDI client a fixed accessible name so accessibility and UI
                    // automation tools can locate it.
                    control.AccessibleName = "MdiClient";
                }
            }

            // From here on, MDI children are shown as tabs; m_tabbedMDIManager_TabControlAdded and
            // TabControlRemoved style the tab controls this manager creates.
            m_tabbedMDIManager.AttachToMdiContainer(this);

            // Each group bar item carries, in Tag, the section object found by its identifier, so
            // handlers working with the group bar can read the section straight from the item.
            groupBarItemCA.Tag = App.Sections.FindByID(App.CallAccountingSectionIdentifier);
            groupBarItemCCS.Tag = App.Sections.FindByID(App.CCSSectionIdentifier);
            groupBarItemYourSiteTree.Tag = App.Sections.FindByID(App.DeviceSectionIdentifier);
            groupBarItemIQ.Tag = App.Sections.FindByID(App.IntelligentQueueSectionIdentifier);
            groupBarItemMcc.Tag = App.Sections.FindByID(App.MCCSectionIdentifier);

            // Starts in the no-tab state; tab_Activated and tab_FormClosed call this again with
            // whether a tab is visible or any tabs remain.
            updateMdiSettings(false);

            // Page sizes are stored as strings, and the last entry is the localized "all" resource
            // text, so code reading the selection meets one non-numeric value.
            tsCmbPageSize.Items.AddRange(
                new object[] { "25", "50", "100", "150", "200", "500", "750", "1000", "1500", "3000", "5000", Resources.all });

            // Routes broker event URIs to this form's dialog and page handlers;
            // MainForm_FormClosing unsubscribes by passing the same URI text with a new delegate
            // for the same handler method.
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/OpenRules", new GlobalEventHandler(OpenRulesPage));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/OnToggleProperties", new GlobalEventHandler(TogglePropertyToolbox));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/PromptAddNew", new GlobalEventHandler(PromptAddNew));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/QuickAddNew", new GlobalEventHandler(OpenPromptFileDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/ExistingPrompt", new GlobalEventHandler(ExistingPromptDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/AddVariableToPrompt", new GlobalEventHandler(AddVariableToPrompt));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/DestinationSelectQueueOrVariable", new GlobalEventHandler(OpenQueueOrVariableSelectionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SelectDbProvider", new GlobalEventHandler(OpenDbProviderSelectionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SelectCallbackPlan", new GlobalEventHandler(OpenCallbackPlanSelectionDialog));
            // This URI text reappears in the matching Unsubscribe call in MainForm_FormClosing,
            // and the two strings must stay identical.
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/DestinationSelectFromMutlipleDevices",
                                              new GlobalEventHandler(OpenMultipleDeviceSelectionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/QueueConditions", new GlobalEventHandler(OpenQueueConditionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/VariableCompare", new GlobalEventHandler(OpenVariableCompareDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SetVariable", new GlobalEventHandler(OpenSetVariableDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/ScheduleConditions", new GlobalEventHandler(OpenScheduleConditionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/ShowPropertyPage", new GlobalEventHandler(ShowPropertyPage));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SelectCallVariable", new GlobalEventHandler(OpenCallVariableSelectionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SelectNonSystemPrompt", new GlobalEventHandler(OpenNonSystemPromptSelectionDialog));
            EventBroker.EventBroker.Subscribe("event://EventBrokerTests/SelectSmtpServer", new GlobalEventHandler(OpenSmtpServerSelectionDialog));

            //start the alarm timer
            mAlarmTimer.Start();


            // Runs the server sync check once on a thread-pool task so Load does not wait for it;
            // it is invoked directly rather than by its timer, hence the null sender and
            // arguments.
            Task.Factory.StartNew(() => App.Application.SyncCheckServerTimer_Elapsed(null, null));
        }

        /// <summary>
        /// Invalidates the whole MDI client on resize so mdiClientControl_Paint redraws the
        /// gradient across the new rectangle.
        /// </summary>
        private static void mdiClientControl_SizeChanged(object sender, EventArgs e)
        {
            ((MdiClient)sender).Invalidate();
        }

        /// <summary>
        /// The debugger steps over this handler, which runs on every repaint of the MDI client.
        /// </summary>
        [DebuggerStepThrough]
        private static void mdiClientControl_Paint(object sender, PaintEventArgs e)
        {
            MdiClient mdiClient = (MdiClient)sender;
            if (mdiClient != null)
            {
                if (mdiClient.ClientRectangle.Height > 0) //Added a check as exception is thrown when the Form is shown maximized and hence height as 0
                {
                    if (mdiClient.ClientRectangle.Width > 0) //Nested check in case width is 0
                    {
                        // Clips drawing to the client rectangle so the fill stays inside the MDI
                        // client area.
                        e.Graphics.Clip = new System.Drawing.Region(mdiClient.ClientRectangle);
                        // An angle of 90 degrees makes the gradient run from top to bottom, from
                        // the first color to the second, across the full client rectangle.
                        System.Drawing.Drawing2D.LinearGradientBrush br = new System.Drawing.Drawing2D.LinearGradientBrush(mdiClient.ClientRectangle, Color.FromArgb(179, 209, 252), Color.FromArgb(231, 242, 255), 90);
                        e.Graphics.FillRectangle(br, mdiClient.ClientRectangle);
                        // The brush holds a GDI+ resource, so it is disposed as soon as the fill
                        // is done.
                        br.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Creates the docking manager inside the form's components container, so it is disposed
        /// along with the form. BeginInit and EndInit bracket the configuration and window
        /// creation. Only after EndInit are the drag and context-menu handlers attached.
        /// </summary>
        private void InitializeDockingWindows()
        {
            // components is null when the designer part created no container; one is made here so
            // the docking manager has an owner that disposes it.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            dockingManager = new DockingManager(components);
            ((ISupportInitialize)(dockingManager)).BeginInit();
            dockingManager.HostForm = this;
            dockingManager.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2010;
            dockingManager.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
            dockingManager.EnableContextMenu = true;
            // Layout is not restored from saved docking state; the docked or auto-hide choice
            // comes from App.Options.WorkflowToolboxDocked, applied when the show helpers run.
            dockingManager.PersistState = false;
            dockingManager.ThemesEnabled = true;
            dockingManager.DockLabelAlignment = DockLabelAlignmentStyle.Left;
            dockingManager.DockTabAlignment = DockTabAlignmentStyle.Bottom;
            dockingManager.PaintBorders = true;
            dockingManager.DragProviderStyle = DragProviderStyle.Transparent;
            // Auto-hide must be enabled for the SetAutoHideMode and SetAutoHideOnLoad calls in the
            // show helpers to have an effect.
            dockingManager.AutoHideEnabled = true;

            // Each window is created and registered with this manager before its visibility is set
            // below.
            createOutlineDockingWindow(dockingManager);
            createActivityPropertiesDockingWindow(dockingManager);
            createToolboxDockingWindow(dockingManager);

            // Toolbox and property grid start hidden; showIQDockingWindows reveals them later,
            // since their show helpers act only when the window is currently hidden.
            dockingManager.SetDockVisibility(toolboxControl, false);
            dockingManager.SetDockVisibility(callflowPropertyGrid, false);

            // Initial check states are set before the Checked handler is attached, so setting them
            // does not run checkboxToolStripItemToggleYourSiteTreeWindow_Checked.
            checkboxToolStripItemToggleYourSiteTreeWindow.CheckBoxChecked = true;
            checkboxToolStripItemToggleTaskListWindow.CheckBoxChecked = true;
            checkboxToolStripItemToggleYourSiteTreeWindow.Checked += new EventHandler<CheckBoxCheckedChangedEventArgs>(checkboxToolStripItemToggleYourSiteTreeWindow_Checked);

            ((ISupportInitialize)(dockingManager)).EndInit();

            // Attached after EndInit, so these handlers are not triggered during initialization.
            dockingManager.DragAllow += new DragAllowEventHandler(dockingManager_DragAllow);
            dockingManager.DockContextMenu += new DockContextMenuEventHandler(dockingManager_DockContextMenu);
        }

        /// <summary>
        /// ehOutline must exist before InitializingOutlineDocking runs; the outline show and hide
        /// helpers work on this same instance.
        /// </summary>
        private void createOutlineDockingWindow(DockingManager aDockingManager)
        {
            ehOutline = new YourSiteExplorer.Controls.DockableWpfElementHost();

            InitializingOutlineDocking(aDockingManager, true, 290);
        }

        private void createActivityPropertiesDockingWindow(DockingManager aDockingManager)
        {
            InitializeActivityPropertiesDocking(aDockingManager, true, 290);
        }

        private void createToolboxDockingWindow(DockingManager aDockingManager)
        {
            InitializeToolboxDocking(aDockingManager, true, 290);
        }

        /// <summary>
        /// Show workflow docking windows.
        /// </summary>
        private void showIQDockingWindows()
        {
            // Opens outline, then properties, then toolbox; each helper skips a window that is
            // already visible and logs its own errors, so one failure does not stop the others.
            showOutlineDockingWindow();
            showActivityPropertiesDockingWindow();
            showToolboxDockingWindow();
        }
        /// <summary>
        /// Hide visible Quadrant IQ docking windows 
        /// </summary>
        private void hideIQDockingWindows()
        {
            // Every docked control is disabled while the windows are hidden, and re-enabled in
            // finally even if hiding throws. Errors are logged and not rethrown, so closing a tab
            // continues regardless.
            try
            {

                foreach (Control control in DockingManager.ControlsArray)
                {
                    control.Enabled = false;
                }

                // Hides in the reverse order of showIQDockingWindows. The hide helpers have no try
                // of their own and rely on this catch.
                hideToolboxDockingWindow();
                hideActivityPropertiesDockingWindow();
                hideOutlineDockingWindow();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                try
                {
                    // A separate try keeps a failure while re-enabling controls from escaping the
                    // finally block; such a failure is logged only.
                    foreach (Control control in DockingManager.ControlsArray)
                    {
                        control.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }

        }

        /// <summary>
        /// Show Activity Properties docking window and align it with App Options
        /// </summary>
        private void showActivityPropertiesDockingWindow()
        {
            try
            {
                // Acts only when the grid exists and is hidden, so repeated calls do not reapply
                // docking settings to a visible window.
                if (callflowPropertyGrid != null && !callflowPropertyGrid.DockingManager.GetDockVisibility(callflowPropertyGrid))
                {
                    // With WorkflowToolboxDocked true, both auto-hide calls below get false and
                    // the grid opens pinned. With false, they get true and the grid opens
                    // collapsed to its edge.
                    callflowPropertyGrid.DockingManager.SetDockVisibility(callflowPropertyGrid, true);
                    callflowPropertyGrid.DockingManager.SetEnableDocking(callflowPropertyGrid, true);
                    //if AutoHide is false (so its docked), gotta hide the property grid so it autofades away
                    callflowPropertyGrid.DockingManager.SetAutoHideMode(callflowPropertyGrid, !App.Options.WorkflowToolboxDocked);
                    callflowPropertyGrid.DockingManager.SetAutoHideOnLoad(callflowPropertyGrid, !App.Options.WorkflowToolboxDocked);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }


        /// <summary>
        /// Show outline workflow docking window and align it with App Options
        /// </summary>
        private void showOutlineDockingWindow()
        {
            try
            {
                // ehOutline is assigned in createOutlineDockingWindow; the null check covers a
                // call made before that has happened.
                if (ehOutline != null && !ehOutline.DockingManager.GetDockVisibility(ehOutline))
                {
                    ehOutline.DockingManager.SetDockVisibility(ehOutline, true);
                    ehOutline.DockingManager.SetEnableDocking(ehOutline, true);
                    //if AutoHide is false (so its docked), gotta hide the outline window so it autofades away
                    ehOutline.DockingManager.SetAutoHideMode(ehOutline, !App.Options.WorkflowToolboxDocked);
                    ehOutline.DockingManager.SetAutoHideOnLoad(ehOutline, !App.Options.WorkflowToolboxDocked);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Show Toolbox docking window and align it with App Options
        /// </summary>
        private void showToolboxDockingWindow()
        {
            try
            {
                // If CM-IQ port, don't allow the user to disable the toolbox
                bool enableToolbox = !App.VwmPortCallflowDeviceReadOnlyEnabled;

                // No null check here, unlike the other two helpers. When
                // VwmPortCallflowDeviceReadOnlyEnabled is true, enableToolbox is false, so a
                // hidden toolbox stays hidden and cannot be docked; when it is false, the toolbox
                // is shown and dockable.
                if (!toolboxControl.DockingManager.GetDockVisibility(toolboxControl))
                {
                    toolboxControl.DockingManager.SetDockVisibility(toolboxControl, enableToolbox);
                    toolboxControl.DockingManager.SetEnableDocking(toolboxControl, enableToolbox);
                    //if AutoHide is false (so its docked), gotta hide the view so it autofades away
                    toolboxControl.DockingManager.SetAutoHideMode(toolboxControl, !App.Options.WorkflowToolboxDocked);
                    toolboxControl.DockingManager.SetAutoHideOnLoad(toolboxControl, !App.Options.WorkflowToolboxDocked);
                }

            }
            catch (Exception e)
            {
                // Logs at Error level with the exception folded into the message text, instead of
                // passing the exception object as the other helpers do.
                Logger.Log(Level.Error, string.Format("showToolboxDockingWindow - Error has occured {0}", e));
            }
        }

        /// <summary>
        /// Hide Activity Properties docking window
        /// </summary>
        private void hideActivityPropertiesDockingWindow()
        {
            // Acts only when the window is visible; there is no null check or try, so an exception
            // reaches the caller, such as the catch in hideIQDockingWindows.
            if (callflowPropertyGrid.DockingManager.GetDockVisibility(callflowPropertyGrid))
            {
                callflowPropertyGrid.DockingManager.SetDockVisibility(callflowPropertyGrid, false);
            }
        }

        /// <summary>
        /// Hide Toolbox docking window
        /// </summary>
        private void hideToolboxDockingWindow()
        {
            if (toolboxControl.DockingManager.GetDockVisibility(toolboxControl))
            {
                toolboxControl.DockingManager.SetDockVisibility(toolboxControl, false);
            }
        }

        /// <summary>
        /// Hide Outline docking window
        /// </summary>
        private void hideOutlineDockingWindow()
        {
            if (ehOutline.DockingManager.GetDockVisibility(ehOutline))
            {
                ehOutline.DockingManager.SetDockVisibility(ehOutline, false);
            }
        }

        /// <summary>
        /// Hides the third entry of the docking context menu by position, so this depends on the
        /// order of items in the docking manager's menu.
        /// </summary>
        private static void dockingManager_DockContextMenu(object sender, DockContextMenuEventArgs arg)
        {
            arg.ContextMenu.ParentBarItem.Items[2].Visible = false;        // Disable unpin control menu item
        }

        private void dockingManager_DragAllow(object sender, DragAllowEventArgs arg)
        {
            // Cancelling the drag keeps the group bar where it is docked; every other docked
            // control may still be dragged.
            if (arg.Control == groupBar)
                (arg).Cancel = true;        // Disallow dragging of group bar into another dock area
        }

        #region MdiTabbedFormEventHandlers


        /// <summary>
        /// Styles each tab control the tabbed MDI manager creates and hooks its custom drawing.
        /// TabControlRemoved unhooks the same static handler.
        /// </summary>
        private static void m_tabbedMDIManager_TabControlAdded(object sender, TabbedMDITabControlEventArgs args)
        {
            args.TabControl.TabGap = 7;
            args.TabControl.DrawItem += TabControl_DrawItem;
            args.TabControl.BackColor = Color.FromArgb(199, 216, 237);

            args.TabControl.InactiveTabColor = Color.FromArgb(199, 216, 237);
            // Alpha 255 makes this the same opaque color as the three-argument calls above.
            args.TabControl.TabPanelBackColor = Color.FromArgb(255, 199, 216, 237);  //Paints the double line where the tabs are located
	        return;
        }

        /// <summary>
        /// Looks up the tab page through the sender's TabHost parent by the draw index, and
        /// refreshes its Tab's text before drawing. It then runs the default background, border and
        /// interior drawing in that order.
        /// </summary>
        private static void TabControl_DrawItem(object sender, DrawTabEventArgs drawItemInfo)
        {
            //You may think there is only one TabPage (as I did at one point) but you are wrong!!!

            TabPageAdv tabpage = ((TabHost)((TabControlAdv)sender).Parent).MDITabPanel.TabPages[drawItemInfo.Index];
            // The page's Tag must be a Tab form; any other object throws an InvalidCastException
            // here during painting.
            Tab tab = (Tab)tabpage.Tag;

            // Sets TabPage BackColor = ColorTable bg(199, 216, 237)   
            tabpage.TabBackColor = Color.FromArgb(199, 216, 237);

            updateTabText(tab);

            drawItemInfo.DrawBackground();
            drawItemInfo.DrawBorders();
            drawItemInfo.DrawInterior();
        }


        /// <summary>
        /// Mirrors TabControlAdded so a removed tab control no longer calls TabControl_DrawItem.
        /// </summary>
        private static void m_tabbedMDIManager_TabControlRemoved(object sender, TabbedMDITabControlEventArgs args)
        {
            args.TabControl.DrawItem -= TabControl_DrawItem;
        }

        #endregion //MdiTabbedFormEventHandlers

        #region Tab Event Handlers


        /// <summary>
        /// Forwards the container-showing notification to showEntityContainer, which opens or
        /// displays the container.
        /// </summary>
        private void BusinessObjectContainers_ItemShowing(object sender, ContainerShowEventArgs e)
        {
            showEntityContainer(e.Container);
        }






        /// <summary>
        /// MDI settings follow whether the activated tab is visible. Docking notification and the
        /// selection-changed broadcast happen only when it is visible and the form's active MDI
        /// child is a Tab.
        /// </summary>
        private void tab_Activated(object sender, EventArgs e)
        {
            var tab = (Tab)sender;

            updateMdiSettings(tab.Visible);

            // context menus are context sensitive; show the appropriate context menu for each business object.

            if (tab.Visible && (this.ActiveMdiChild is Tab))
            {
                NotifyIQDockingWindows(false);

                App.NotifySelectionChanged();
            }
        }

        /// <summary>
        /// Closing a tab hides the IQ docking windows and recomputes the MDI settings. It then
        /// unhooks events from both the closed tab and App.ActiveTab, and broadcasts a Close
        /// action.
        /// </summary>
        private void tab_FormClosed(object sender, FormClosedEventArgs e)
        {
            Tab tab = sender as Tab;

            if (tab != null)
            {
                hideIQDockingWindows();

                // Convert.ToBoolean on the count gives false for 0 and true for any other number,
                // for example 3.
                updateMdiSettings(Convert.ToBoolean(App.Tabs.Count));

                unhookTabEvents(tab);

                unhookTabEvents(App.ActiveTab);

                App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(Actions.Close));
            }

            // Checked even when sender is not a Tab; once no tabs remain, the former active MDI
            // child is cleaned up.
            if (!App.Tabs.Any())
            {
                cleanupFormerlyActiveMdiChild();
            }
        }

        #endregion //Tab Event Handlers

        #region MainForm Event Handlers

        /// <summary>
        /// A user-initiated close asks checkIfDirtyOrNew, and only a Cancel result stops the close.
        /// When DisableNotifyOnClosing is set, the page is flagged as closing instead, with no
        /// prompt.
        /// </summary>
        private void tab_FormClosing(object sender, FormClosingEventArgs e)
        {
            var tab = (Tab)sender;

            // First, handle the case where user manually closed a container.
            if (!tab.DisableNotifyOnClosing)
            {
                // Cancel keeps the tab open; any other result lets the close go ahead.
                QueryCloseResult result = checkIfDirtyOrNew(tab);

                e.Cancel = result == QueryCloseResult.Cancel;
            }
            // Now, handle the case where a container is closed programmatically.
            else
            {
                // Trick the prompts and calls logic to skip prompting
                var prompts = tab.Page as IEntityPage;

                if (prompts != null)
                {
                    prompts.IsClosing = true;
                }
            }
        }

        /// <summary>
        /// Runs when the system clock changes and sends UpdateWorkflowFilesTimeStampCommand through
        /// the CSLA data portal. A failure is logged, not rethrown.
        /// </summary>
        private static void TimeHandler(object sender, EventArgs e)
        { 
            Logger.Log(Level.Verbose, "System Time has been changed by user");
            try
            {
                DataPortal.Execute<UpdateWorkflowFilesTimeStampCommand>(new UpdateWorkflowFilesTimeStampCommand());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error calling UpdateWorkflowFilesTimeStampCommand after System Time has been changed by user detected: {0}", ex);
            }
        }

        /// <summary>
        /// Saves the profile and options unless a profile mismatch occurred. Then it removes the
        /// broker subscriptions and the time-change handler, unhooks application events and stops
        /// the memory monitor. None of this depends on e.Cancel.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            //App Options are saved in MainForm closing event

            //only attempt to save if yourSite was able to login in to openmedia database
            if (!App.ProfileMismatchErrorOccured)
            {
                App.SavingProfile(this, System.EventArgs.Empty);
                // SavingProfile runs first, so profile data is in App.Options before the options
                // are written.
                App.Options.Save();
            }

            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/OpenRules", new GlobalEventHandler(OpenRulesPage));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/OnToggleProperties", new GlobalEventHandler(TogglePropertyToolbox));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/QuickAddNew", new GlobalEventHandler(OpenPromptFileDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/PromptAddNew", new GlobalEventHandler(PromptAddNew));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/AddVariableToPrompt", new GlobalEventHandler(AddVariableToPrompt));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/ExistingPrompt", new GlobalEventHandler(ExistingPromptDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/DestinationSelectQueueOrVariable",
                                                new GlobalEventHandler(OpenQueueOrVariableSelectionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/SelectDbProvider", new GlobalEventHandler(OpenDbProviderSelectionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/DestinationSelectFromMutlipleDevices",
                                                new GlobalEventHandler(OpenMultipleDeviceSelectionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/QueueConditions", new GlobalEventHandler(OpenQueueConditionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/ScheduleConditions", new GlobalEventHandler(OpenScheduleConditionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/ShowPropertyPage", new GlobalEventHandler(ShowPropertyPage));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/SelectCallVariable", new GlobalEventHandler(OpenCallVariableSelectionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/SelectNonSystemPrompt", new GlobalEventHandler(OpenNonSystemPromptSelectionDialog));
            EventBroker.EventBroker.Unsubscribe("event://EventBrokerTests/SelectSmtpServer", new GlobalEventHandler(OpenSmtpServerSelectionDialog));
            // A new delegate for the static TimeHandler equals the one that was added, because
            // delegate equality compares method and target, so this removes the earlier
            // subscription.
            SystemEvents.TimeChanged -= new EventHandler(TimeHandler);
            unhookApplicationEvents();

            StopMemoryMonitor();
        }

        /// <summary>
        /// An empty handler; visibility changes are allowed to proceed unchanged.
        /// </summary>
        private static void dockingManager_DockVisibilityChanging(object sender, DockVisibilityChangingEventArgs arg)
        {
        }
        /// <summary>
        /// Stores the user's pin or auto-hide choice from the first affected control: pinning makes
        /// GetAutoHideMode false, so WorkflowToolboxDocked becomes true. The show helpers apply it
        /// later. An event with no controls is ignored.
        /// </summary>
        private void dockingManager_DockStateChanged(object sender, DockStateChangeEventArgs arg)
        {
            if (arg.Controls.Length > 0)
            {
                App.Options.WorkflowToolboxDocked = !dockingManager.GetAutoHideMode(arg.Controls[0]);
            }
        }

        /// <summary>
        /// Keeps the device tree ribbon checkbox in step with the tree's actual visibility when the
        /// docking manager changes it.
        /// </summary>
        private void dockingManager_DockVisibilityChanged(object sender, DockVisibilityChangedEventArgs arg)
        {
            if (arg.Control == deviceTree)
            {
                //prevent recursion
                if (checkboxToolStripItemToggleYourSiteTreeWindow.CheckBoxChecked != arg.Control.Visible)
                {
                    // The Checked handler is detached while the checkbox is updated, so the update
                    // does not call back into the toggle handler and change docking visibility
                    // again.
                    checkboxToolStripItemToggleYourSiteTreeWindow.Checked -= checkboxToolStripItemToggleYourSiteTreeWindow_Checked;
                    checkboxToolStripItemToggleYourSiteTreeWindow.CheckBoxChecked = arg.Control.Visible;
                    checkboxToolStripItemToggleYourSiteTreeWindow.Checked += checkboxToolStripItemToggleYourSiteTreeWindow_Checked;
                }
            }

        }

        /// <summary>
        /// Application is no longer loading entities.
        /// Restore the default cursor.
        /// </summary>
        private void App_LoadingProgressHide(object sender, HideLoadingProgressEventArgs e)
        {
            // Paired with App_LoadingProgressShow; the cursor returns to normal once loading ends.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Application has started loading entities. 
        /// Since this may take a while to perform, show the wait cursor.
        /// </summary>
        private void App_LoadingProgressShow(object sender, ShowLoadingProgressEventArgs e)
        {
            // The wait cursor stays until App_LoadingProgressHide resets it.
            this.Cursor = Cursors.WaitCursor;
        }

        #endregion //MainForm Event Handlers


        #region Ribbon Control Event Handlers
        /// <summary>
        /// Saves the current profile, then switches to horizontal layout. The active container is
        /// re-shown and the View tab refreshed so the change takes effect; with no active
        /// container, only the option changes.
        /// </summary>
        private void toolStripViewPageLayoutHorzButton_Click(object sender, EventArgs e)
        {
            App.SavingProfile(sender, e);
            App.Options.DisplayLayout = DisplayLayout.Horizontal;

            if (App.ActiveBusinessObjectContainer != null)
            {
                App.ActiveBusinessObjectContainer.Show();
                UpdateViewRibbonTab(App.ActiveTab);
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal layout button, with the same order of steps.
        /// </summary>
        private void toolStripViewPageLayoutVerticalButton_Click(object sender, EventArgs e)
        {
            App.SavingProfile(sender, e);
            App.Options.DisplayLayout = DisplayLayout.Vertical;

            if (App.ActiveBusinessObjectContainer != null)
            {
                App.ActiveBusinessObjectContainer.Show();
                UpdateViewRibbonTab(App.ActiveTab);
            }
        }

        /// <summary>
        /// Does nothing when no container is active; otherwise saves only that container.
        /// </summary>
        private void toolStripButtonMainMenuSave_Click(object sender, EventArgs e)
        {
            if (App.ActiveBusinessObjectContainer == null) return;

            SaveAll(App.ActiveBusinessObjectContainer);
        }
        /// <summary>
        /// Unlike the single Save button, passes null rather than the active container.
        /// </summary>
        private void tsbSaveAll_Click(object sender, EventArgs e)
        {
            SaveAll(null);
        }
        /// <summary>
        /// Requests a refresh of type All with the form itself as sender.
        /// </summary>
        private void toolStripButtonMainMenuRefresh_Click(object sender, EventArgs e)
        {
            ObjectModel.Types.RefreshEventArgs refresharg = new ObjectModel.Types.RefreshEventArgs(RefreshType.All); //YOM-3218 Fixed.

            refreshHelper(this, refresharg);
        }


        /// <summary>
        /// Requests a refresh of type Single with the active tab as sender; nothing happens when no
        /// tab is active.
        /// </summary>
        private void toolStripButtonMainMenuRefreshSingle_Click(object sender, EventArgs e)
        {
            Tab activeTab = App.ActiveTab;

            //YOM-5683 Fixed.
            ObjectModel.Types.RefreshEventArgs refresharg = new ObjectModel.Types.RefreshEventArgs(RefreshType.Single);

            if (activeTab != null)
            {
                refreshHelper(activeTab, refresharg);
            }
        }

        #endregion //Ribbon Control Event Handlers


        #region static Methods
        /// <summary>
        /// With a failed container, shows the broken-entity overload for its first DataSource item
        /// and a message made of the warning resource, a blank line and the error's friendly
        /// message. Without one, it converts, logs and shows the error in the standard dialog
        /// titled with the owner's text.
        /// </summary>
        private static void ShowBrokenEntityDialog(Form owner, SaveResponse aResponse)
        {
            if (aResponse.FailedContainer != null)
            {
                //Pass the validation message specified by the user
                ShowBrokenEntityDialog(owner, aResponse.FailedContainer.DataSource[0] as IEntity, Resources.WarningValidationMessage + Environment.NewLine + Environment.NewLine + aResponse.Error.FriendlyMessage);
            }
            else
            {
                // Used when no container is named: the YSE error is turned into an Exception so it
                // can be logged and handed to the task dialog.
                Exception exception = YSEException.FromYSEException(aResponse.Error);

                Logger.Log(exception);

                TaskDialog.ShowStandardErrorDialog(exception, aResponse.Error.FriendlyMessage, false, owner, owner.Text, "", aResponse.ShowFeedbackOptionForError, false);
            }
        }


        #endregion
    }
}

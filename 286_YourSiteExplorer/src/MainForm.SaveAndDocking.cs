/*
 * Hosts the main form's save pipeline, several dialog and navigation handlers raised through
 * global events, and the setup of three designer docking windows (outline, properties, toolbox).
 * SaveAll raises App.BeforeSaveAll and then either reports a validation cancel at once or hands a
 * SaveEventArgs to saveWorker. OnSaveWorkerStart fills in the response, and OnSaveWorkerComplete
 * passes it to ValidateSaveResults, which raises AfterSaveAll, then SaveComplete. Saves requested
 * while the worker is busy set mAdditionalSaveRequested, and the completion handler replays them
 * once. The docking initializers anchor each window to another, so the outline has to be docked
 * before the property grid, and the grid before the toolbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.ActiveDirectory;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Plugins;

namespace YourSiteExplorer {
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class MainForm : RibbonForm, IProgressViewer {

        public void AddVariableToPrompt(object sender, GlobalEventEventArgs e) {
            // The list holds only the Roulette type and is given to CallVariablePage, which limits
            // the choices this prompt dialog offers.
            List<VariableType> rouletteVarType = new List<VariableType> { VariableType.Roulette };
            using (BrowseEntityCollectionDialog eSelector = new BrowseEntityCollectionDialog(Properties.Resources.AddVariableToPrompt_Text,
                        new string[] { CallVariable.Properties.DisplayName.Name },
                        true, false, new CallVariablePage(rouletteVarType))) {

                // The dialog gets a fresh CallVariable as a template and an empty collection to
                // fill before it is shown.
                eSelector.SetDataSource(CallVariable.New(), new CallVariableCollection());
                eSelector.GroupingFilteredpagedList.AllowMultiSelect = false;
                // The caller reads e.Data after the event returns: it gets the chosen record on
                // OK, or null if the dialog was cancelled or closed.
                e.Data = eSelector.ShowDialog() == DialogResult.OK ? eSelector.GetSelectedRecord() : null;
            }
        }

        /// <summary>
        /// Works like AddVariableToPrompt but uses the default page, so call variables are not
        /// filtered by type. aArgs.Data is set to the selected record, or to null on cancel.
        /// </summary>
        public void OpenCallVariableSelectionDialog(object aSender, GlobalEventEventArgs aArgs) {
            using (BrowseEntityCollectionDialog eSelector = new BrowseEntityCollectionDialog(Properties.Resources.SelectVariable, new string[] { CallVariable.Properties.DisplayName.Name })) {

                eSelector.SetDataSource(CallVariable.New(), new CallVariableCollection());
                eSelector.GroupingFilteredpagedList.AllowMultiSelect = false;
                aArgs.Data = eSelector.ShowDialog() == DialogResult.OK ? eSelector.GetSelectedRecord() : null;

            }
        }

        public void OpenRulesPage(object sender, GlobalEventEventArgs e) {
            // e.Data must hold a boxed Guid; any other payload makes this unboxing cast throw.
            Guid guid = (Guid)e.Data;

            // Reuses the container already registered for this ID if there is one. Otherwise it
            // builds a new container around the rule loaded by Rules.GetByID, so opening the same
            // rule twice shows the existing window.
            BusinessObjectContainer container = App.BusinessObjectContainers.FindByID(guid) as BusinessObjectContainer
                ?? new BusinessObjectContainer(Rules.GetByID(guid));
            container.Show();
        }

        private void OnSaveWorkerProgress(Object sender, ProgressChangedEventArgs e) {
        }
        /// <summary>
        /// Activates and shows the requested designer docking window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TogglePropertyToolbox(object sender, GlobalEventEventArgs e) {
            // Each branch activates the control and then shows its docking window. A Data value
            // other than these three strings does nothing.
            if (e.Data.ToString() == "Property") {
                dockingManager.ActivateControl(callflowPropertyGrid);
                showActivityPropertiesDockingWindow();
            } else if (e.Data.ToString() == "Toolbox") {
                dockingManager.ActivateControl(toolboxControl);
                showToolboxDockingWindow();
            } else if (e.Data.ToString() == "Outline") {
                dockingManager.ActivateControl(ehOutline);
                showOutlineDockingWindow();
            }
        }


        /// <summary>
        /// Process all datapage changes
        /// </summary>
        public void SaveAll(IBusinessObjectContainer aActiveContainer) {
            // Saves never overlap. A request made mid-save only sets mAdditionalSaveRequested, so
            // any number of such requests turn into a single follow-up save when the current one
            // completes.
            if (saveWorker.IsBusy) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Informational,
                    "Another save is in progress. Preventing duplicate save operations");
                mAdditionalSaveRequested = true;
                return;
            }
            // The nested BeforeSaveResponse initializer has no new, so it sets
            // BusinessObjectContainer on the response object the event args already hold.
            var beforeSaveRequest = new BeforeSaveEventArgs {
                StartTime = DateTime.Now,
                BeforeSaveResponse = {
                    BusinessObjectContainer = aActiveContainer
                }
            };
            // Handlers of BeforeSaveAll may set Cancel and fill in BeforeSaveResponse with the
            // broken entity, its description and the broken rule descriptions. ReportBrokenEntity
            // reads these later.
            App.BeforeSaveAll(this, beforeSaveRequest);

            var saveRequest = new SaveEventArgs() {
                SaveRequest = beforeSaveRequest,
                TargetContainer = aActiveContainer
            };

            // On a cancel no worker is started, and the results are validated at once on this
            // thread.
            if (!beforeSaveRequest.Cancel) {
                // An extra confirmation is asked only in read-write sync mode, and only when the
                // container's data source type is exactly ICP3300MediaServer, not a derived type.
                if (tsRadioButtonReadWriteSync.Checked && aActiveContainer != null) {
                    Type dataSourceType = aActiveContainer.GetDataSourceType();
                    if (dataSourceType != null && dataSourceType == typeof(ICP3300MediaServer)) {
                        DialogResult result = MessageBox.Show(YourSiteExplorer.Properties.Resources.WarningUpdatingPBX, YourSiteExplorer.Properties.Resources.YourSiteExplorer, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result != DialogResult.Yes) {
                            // Answering anything but Yes drops this save without showing the
                            // saving UI. mAdditionalSaveRequested is left as it was.
                            return;
                        }
                    }
                }
                // The saving indicators go on before the worker starts. OnSaveWorkerComplete turns
                // them off in its finally block.
                ShowSaving(true);
                saveWorker.RunWorkerAsync(saveRequest);
            } else {
                /*
                 * If there was a cancel, we should examine the broken entity provided by the beforeSaveRequest
                 * set focus on the node and report the error to the cancel.
                 */
                ShowBusy(true);
                // The wait cursor surrounds this synchronous call because it can show dialogs and
                // raise the after-save and completion events.
                ValidateSaveResults(this, saveRequest);
                ShowBusy(false);
            }
        }

        /// <summary>
        /// Shared by the cancel path in SaveAll and the worker's completion handler, and public
        /// static so callers outside the form can reuse it. Whatever branch runs, SaveComplete is
        /// raised in the finally block.
        /// </summary>
        public static void ValidateSaveResults(Form owner, SaveEventArgs saveResults) {
            var beforeSaveResults = saveResults.SaveRequest;
            try {
                //execute this first so events like after validation work
                App.AfterSaveAll(owner, new AfterSaveEventArgs(saveResults.SaveResponse, beforeSaveResults.BeforeSaveResponse));
                // A cancel from BeforeSaveAll is treated as a validation failure and takes
                // priority over any errors in SaveResponse.
                if (beforeSaveResults.Cancel) {
                    //validation failure
                    ReportBrokenEntity(owner, beforeSaveResults);
                } else if (saveResults.SaveResponse.HasErrors) {
                    // A non-empty description from the before-save step is shown as a plain error
                    // box. With no description, the detailed broken-entity dialog is built from
                    // the save response.
                    if (!beforeSaveResults.BeforeSaveResponse.BrokenEntityDescription.Equals(string.Empty)) {
                        MessageBox.Show(owner, beforeSaveResults.BeforeSaveResponse.BrokenEntityDescription, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        ShowBrokenEntityDialog(owner, saveResults.SaveResponse);
                    }
                    App.ShowStatusMessage(owner, new ShowStatusEventArgs(false, YourSiteExplorer.Properties.Resources.ErrorMessageTitle));
                } else {
                    App.ShowStatusMessage(owner, new ShowStatusEventArgs(false, YourSiteExplorer.Properties.Resources.InfoSaveComplete));
                }

            } finally {
                App.SaveComplete(owner, new SaveCompletedEventArgs(saveResults.SaveResponse, beforeSaveResults.BeforeSaveResponse));
            }
        }

        /// <summary>
        /// Sets the warning status first, then does nothing more if BeforeSaveResponse is null.
        /// Otherwise it logs a multi-line report and, if the broken entity can be found, opens it
        /// in a dialog.
        /// </summary>
        public static void ReportBrokenEntity(Form owner, BeforeSaveEventArgs beforeSaveResults) {
            App.ShowStatusMessage(owner, new ShowStatusEventArgs(false, YourSiteExplorer.Properties.Resources.WarningValidationMessageStatus));
            if (beforeSaveResults.BeforeSaveResponse != null) {
                StringBuilder sb = new StringBuilder();
                // The log text is a heading line, the description, the broken entity's ToString(),
                // and then one "Rule : ..." line for each broken rule description.
                sb.AppendLine("Save Failure due to validation errors")
                    .AppendLine(beforeSaveResults.BeforeSaveResponse.BrokenEntityDescription)
                    .AppendLine(
                        beforeSaveResults.BeforeSaveResponse.BrokenEntity.ToString());
                foreach (var desc in beforeSaveResults.BeforeSaveResponse.BrokenRuleDescriptions) {
                    sb.Append("Rule : ").Append(desc).AppendLine();
                }

                // The broken entity is looked up first among open business object container data
                // sources and then among category data sources. If both return null, only the log
                // entry and the status message remain.
                var entity = App.BusinessObjectContainers.FindContainerDataSourceByID(beforeSaveResults.BeforeSaveResponse.BrokenEntity) as IEntity
                             ?? App.Categories.FindCategoryDataSourceByID(beforeSaveResults.BeforeSaveResponse.BrokenEntity) as IEntity;
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, sb.ToString());
                if (entity != null) {
                    ShowBrokenEntityDialog(owner, entity, YourSiteExplorer.Properties.Resources.WarningValidationMessage);
                }
            }
        }

        /// <summary>
        /// Only repoints the three docking controls at another manager. Unlike the Initialize
        /// methods below, it does not dock them or set labels, close buttons or auto-hide.
        /// </summary>
        public void SetIQDockingWindowCurrentManager(DockingManager aDockingManager) {
            ehOutline.DockingManager = aDockingManager;
            callflowPropertyGrid.DockingManager = aDockingManager;
            toolboxControl.DockingManager = aDockingManager;
        }

        /// <summary>
        /// Enables or disables the create virtual queue button.
        /// </summary>
        /// <param name="value">True to enable, false to disable.</param>
        public void ToggleCreateVirtualQueueButtonEnabledState(bool value) {
            toolStripButtonCreateVirtualQueueGroup.Enabled = value;
        }

        /// <summary>
        /// Docks the toolbox to the right of the property grid, so
        /// InitializeActivityPropertiesDocking must already have docked the grid with this manager.
        /// Its close button is hidden, so the window can only be toggled in code.
        /// </summary>
        public void InitializeToolboxDocking(DockingManager aDockingManager, bool autoHide, int initialSize) {
            toolboxControl.DockingManager = aDockingManager;

            toolboxControl.DockingManager.DockControl(toolboxControl,
                                                      callflowPropertyGrid,
                                                      DockingStyle.Right,
                                                      initialSize);
            toolboxControl.DockingManager.SetDockLabel(toolboxControl,
                                                       YourSiteExplorer.Properties.Resources.Toolbox);
            toolboxControl.DockingManager.SetCloseButtonVisibility(toolboxControl, false);
            toolboxControl.DockingManager.SetAutoHideMode(toolboxControl, autoHide);
        }

        /// <summary>
        /// Called from WorkflowManager_Loaded with true only when the workflow loaded without an
        /// exception.
        /// </summary>
        public void NotifyIQDockingWindows(bool aShow) {
            if (aShow) {
                showIQDockingWindows();
            } else {
                hideIQDockingWindows();
            }
        }

        /// <summary>
        /// The outline is the root of the three docking windows: it is docked along the top of the
        /// manager's host control, and the property grid is then docked beside it.
        /// </summary>
        public void InitializingOutlineDocking(DockingManager aDockingManager, bool autoHide, int initialSize) {
            ehOutline.DockingManager = aDockingManager;

            ehOutline.DockingManager.DockControl(ehOutline,
                                                 aDockingManager.HostControl,
                                                 DockingStyle.Top,
                                                 initialSize);
            ehOutline.DockingManager.SetDockLabel(ehOutline,
                                                  YourSiteExplorer.Properties.Resources.Outline);

            ehOutline.DockingManager.SetCloseButtonVisibility(ehOutline, false);
            ehOutline.DockingManager.SetAutoHideMode(ehOutline, autoHide);
        }

        /// <summary>
        /// Docks the property grid to the right of the outline, which must already be docked. The
        /// toolbox is later docked relative to this grid.
        /// </summary>
        public void InitializeActivityPropertiesDocking(DockingManager aDockingManager, bool autoHide, int initialSize) {
            callflowPropertyGrid.DockingManager = aDockingManager;

            callflowPropertyGrid.DockingManager.DockControl(callflowPropertyGrid,
                                                            ehOutline,
                                                            DockingStyle.Right,
                                                            initialSize);
            callflowPropertyGrid.DockingManager.SetDockLabel(callflowPropertyGrid,
                                                             YourSiteExplorer.Properties.Resources.Properties);

            callflowPropertyGrid.DockingManager.SetCloseButtonVisibility(callflowPropertyGrid, false);
            callflowPropertyGrid.DockingManager.SetAutoHideMode(callflowPropertyGrid, autoHide);
        }

        public void FilterActivityToolBox(IDesignerHost designerHost) {
        }

        protected override void OnMdiChildActivate(EventArgs e) {
            // Layout is suspended while the base class raises MdiChildActivate and the previous
            // child's docking state is cleaned up, so the docking manager lays out once instead of
            // after every change.
            dockingManager.SuspendLayout();
            base.OnMdiChildActivate(e);
            cleanupFormerlyActiveMdiChild();
            dockingManager.ResumeLayout();
        }

        protected override void OnClosing(CancelEventArgs aArgs) {
            // The alarm timer is stopped before the base class raises Closing.
            mAlarmTimer.Stop();
            base.OnClosing(aArgs);
        }

        public void InitializeWorkflowManager() {
            // Each EditingContextCommand brings its docking window forward, so the workflow
            // manager can show the property grid, outline or toolbox without holding a reference
            // to the docking manager.
            App.WorkflowManager.InitializeManager(GetWorkflowDef, GetWorkflowTheme,
                App.LicenseInfo,
                Sites.GetVwmLicense(),
                callflowPropertyGrid.Host,
                new EditingContextCommand(c => dockingManager.ActivateControl(callflowPropertyGrid)),
                ehOutline.ElementHost,
                new EditingContextCommand(c => dockingManager.ActivateControl(ehOutline)),
                toolboxControl.Host,
                new EditingContextCommand(c => dockingManager.ActivateControl(toolboxControl)));

        }


        public ToolStripButton CopyButton {
            get { return toolStripCopyButton; }
        }


        private void OnSaveWorkerStart(object sender, DoWorkEventArgs e) {
            // e.Argument is the SaveEventArgs that SaveAll passed to RunWorkerAsync. The same
            // object is returned in e.Result for OnSaveWorkerComplete.
            var request = (SaveEventArgs)e.Argument;
            request.SaveResponse.Container = request.TargetContainer;
            App.SaveAll(this, request);

            // The category's data source is attached to the response only when there is a target
            // container, it maps to a category, and that category has a data source. The 'as' cast
            // leaves EntityCollection null if the data source is not an IEntityCollection.
            if (request.TargetContainer != null &&
                App.GetCategoryForContainer(request.TargetContainer) != null &&
                App.GetCategoryForContainer(request.TargetContainer).DataSource != null) {
                request.SaveResponse.EntityCollection = App.GetCategoryForContainer(request.TargetContainer).DataSource as IEntityCollection;
            }
            e.Result = request;
        }

        private void OnSaveWorkerComplete(object sender, RunWorkerCompletedEventArgs e) {
            try {
                // When the worker throws, ValidateSaveResults is skipped, so AfterSaveAll and
                // SaveComplete are not raised for this save. Only the log entry and the error
                // dialog appear.
                if (e.Error != null) {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, 
                                    "Unknown error during save on main form {0}", e.Error);
                    TaskDialog.ShowStandardErrorDialog(e.Error, YourSiteExplorer.Properties.Resources.ErrorSaveFailed, false, this, this.Text);
                    return;
                }
                var saveResults = (SaveEventArgs)e.Result;
                saveResults.SaveResponse.CompleteTime = DateTime.Now;
                ValidateSaveResults(this, saveResults);
            } finally {
                // This finally block runs after both success and error, so the saving indicators
                // are always cleared. A pending request is then replayed.
                ShowSaving(false);
                //If some other code forced another save, go save again now we are done
                if (mAdditionalSaveRequested == true) {
                    // The flag is cleared before SaveAll runs, so a request made during the
                    // replayed save can set it again. The replay always saves
                    // m_enterpriseDataSourceContainer, not the container from the original
                    // request.
                    mAdditionalSaveRequested = false;
                    SaveAll(m_enterpriseDataSourceContainer);
                }
            }
        }

        /// <summary>
        /// Sets the application-wide wait cursor, which covers every open form, unlike ShowSaving,
        /// which sets the cursor of this form only.
        /// </summary>
        private static void ShowBusy(bool busy) {
            Application.UseWaitCursor = busy;
        }

        private void ShowSaving(bool saving) {
            if (saving) {
                App.ShowStatusMessage(this, new ShowStatusEventArgs(true, YourSiteExplorer.Properties.Resources.Saving));
                this.Cursor = Cursors.WaitCursor;
                toolStripSaveProgress.Visible = true;
                // A marquee style with a non-zero speed animates the bar with no progress value.
                // The else branch sets speed 0 and Continuous style to stop it.
                toolStripSaveProgress.Style = ProgressBarStyle.Marquee;
                toolStripSaveProgress.MarqueeAnimationSpeed = 30;
                toolStripSaveStatus.Visible = true;
                toolStripSaveStatus.Text = YourSiteExplorer.Properties.Resources.Saving;
            } else {
                this.Cursor = Cursors.Default;
                toolStripSaveProgress.Visible = false;
                toolStripSaveProgress.Style = ProgressBarStyle.Continuous;
                toolStripSaveProgress.MarqueeAnimationSpeed = 0;
                toolStripSaveStatus.Visible = false;

            }
        }

        private static void App_BeforeSave(object sender, BeforeSaveEventArgs e) {
            // Before each save the workflow manager syncs its XAML, so the data saved includes any
            // pending designer edits.
            App.WorkflowManager.SyncXAML(false);


        }
        private void WorkflowManager_Loaded(object sender, WorkflowLoadedEventArgs e) {
            // The docking windows are shown only after a load without an exception and hidden
            // otherwise. Listeners are told the callflow selection changed in both cases.
            NotifyIQDockingWindows(e.Exception == null);
            App.NotifyCallflowSelectionChanged(this, new CallflowSelectionChangedEventArgs());

            if (e.Exception != null) {
                jaltaRen.Framework.Common.Logging.Logger.Log(e.Exception);
            }
        }

        /// <summary>
        /// Hides the context menu of the status strip that owns the clicked item.
        /// </summary>
        private static void statusStripEx_ToolStripItem_MouseUp(object sender, MouseEventArgs e) {
            ((ToolStripItem)sender).GetCurrentParent().ContextMenuStrip.Visible = false;
        }


        private void SetupTabContextMenu() {
            m_tabbedMDIManager.BeforeDropDownPopup += OnTabbedMdiManagerBeforeDropDownPopup;
            BarItems items = m_tabbedMDIManager.ContextMenuItem.Items;
            // The built-in tab menu items are found by their English text, ampersand accelerators
            // included, and renamed to localized resources. Each lookup string must match exactly.
            items.FindItem("Move Previous", -1).Text = Properties.Resources.MovePrevious;
            items.FindItem("Move Next", -1).Text = Properties.Resources.MoveNext;
            items.FindItem("&Close", -1).Text = Properties.Resources.CloseText;
            items.FindItem("New Hori&zontal Tab Group", -1).Text = Properties.Resources.NewHorizontalTabGroup;
            items.FindItem("New &Vertical Tab Group", -1).Text = Properties.Resources.NewVerticalTabGroup;
            // Two extra commands are added after the built-in items.
            items.Add(new BarItem(Properties.Resources.CloseAllButThis, OnCloseAllButThisClick));
            items.Add(new BarItem(Properties.Resources.CloseAll, OnCloseAllButtonClick));

        }
        private static bool IsInDesignerMode() {
            // Returns true when the current process name contains "devenv" anywhere.
            return !(Process.GetCurrentProcess().ProcessName.IndexOf("devenv") == -1);
        }

        private void InitializeAccountCodeActions() {
            //manage display flag check
            mDisplayAccountCodesInCategoriesCheckBox = new ToolStripCheckBox {
                Text = YourSiteExplorer.Properties.Resources.DisplayAccountCodesInCategories
            };

            ToolStripButton lCategoryDesignerButton = CreateButton(
                YourSiteExplorer.Properties.Resources.EditCategories,
                YourSiteExplorer.Properties.Resources.AccountCodeCategory32x32,
                OnLaunchCategoryEditor);

            // The category editor button is enabled only while the display checkbox is checked.
            // The assignment after the handler syncs the starting state, because CheckedChanged
            // fires only on later changes.
            mDisplayAccountCodesInCategoriesCheckBox.CheckedChanged += (aSender, aArgs) =>
            {
                lCategoryDesignerButton.Enabled = mDisplayAccountCodesInCategoriesCheckBox.Checked;
            };
            lCategoryDesignerButton.Enabled = mDisplayAccountCodesInCategoriesCheckBox.Checked;

            //add button to tab
            mAccountCodeCategoryGroup = CreateToolStripGroup(YourSiteExplorer.Properties.Resources.AccountCodeCategories,
                    mDisplayAccountCodesInCategoriesCheckBox,
                    lCategoryDesignerButton);
            // The group is added to the tab hidden. It appears only when its Visible property is
            // set elsewhere.
            mAccountCodeCategoryGroup.Visible = false;
            toolStripTabYourSiteItem.Panel.Controls.Add(mAccountCodeCategoryGroup);
        }

        /// <summary>
        /// The designer is shown modally and is disposed when it closes.
        /// </summary>
        private void OnLaunchCategoryEditor(object aSender, EventArgs aArgs) {
            using (AccountCodeCategories.AccountCodeCategoryDesigner ts = new AccountCodeCategories.AccountCodeCategoryDesigner()) {
                ts.ShowDialog(this);
            }
        }

        private void OnUpdateEmployeeClick(object aSender, EventArgs aArgs) {
            IBusinessObjectContainer lEmployees = App.ActiveTab.GetFirstContainerOfType(typeof(Employee));

            // An employee is updated only when the active tab's Employee container holds exactly
            // one record. With zero or several records the click does nothing.
            Employee lEmployee = lEmployees != null && lEmployees.DataSource.Count == 1 ? lEmployees.DataSource[0] as Employee : null;

            if (lEmployee != null) {
                using (ActiveDirectoryBrowserDialog lBrowser = new ActiveDirectoryBrowserDialog()) {
                    lBrowser.Text = YourSiteExplorer.Properties.Resources.PickUser;
                    // The browser targets user entries and hides groups, organizational units and
                    // forests.
                    lBrowser.TargetSchemaClass = ActiveDirectoryBrowser.ImageType.user.ToString();
                    lBrowser.ShownDirectoryTypes[ActiveDirectoryBrowser.ImageType.group] = false;
                    lBrowser.ShownDirectoryTypes[ActiveDirectoryBrowser.ImageType.organizationalUnit] = false;
                    lBrowser.ShownDirectoryTypes[ActiveDirectoryBrowser.ImageType.forest] = false;
                    if (lBrowser.ShowDialog(this) == DialogResult.OK) {
                        // Takes the first user found under the selected entry and copies its
                        // identity, names and email onto the employee, which is marked as existing
                        // in AD.
                        ActiveDirectoryUser lUser = ActiveDirectoryUtil.FindUsersUnder(lBrowser.GetSelectedEntry()).First();
                        lEmployee.AssociatedIdentity = lUser.SecurityIdentifier;
                        lEmployee.FirstName = lUser.FirstName;
                        lEmployee.LastName = lUser.LastName;
                        lEmployee.EmailAddress = lUser.EmailAddress;
                        lEmployee.ExistsInAD = true;

                        if (jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.Forms) {
                            lEmployee.Username = String.Format(@"{0}\{1}", lUser.ParentDomain, lUser.UserName);
                            lEmployee.Password = lUser.UserName; //Username is the same as password
                        }

                        // SIP address and line URI are copied only when
                        // App.UsingSkypeMediaServer() is true.
                        if (App.UsingSkypeMediaServer()) {
                            lEmployee.SIPAddress = lUser.SipAddress;
                            lEmployee.LineURI = lUser.LineUri;
                            if (!string.IsNullOrEmpty(lEmployee.LineURI)) {
                                // Removes the "tel:" scheme, so "tel:+15551234" is stored as
                                // "+15551234". Null or empty URIs are kept as they are.
                                lEmployee.LineURI = lEmployee.LineURI.Replace("tel:", string.Empty);
                            }
                        }
                    }
                }
            }
        }
    }
}

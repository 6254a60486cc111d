/*
 * Handles the save cycle, the endpoints grid, event wiring, the information bar and the
 * data-collection panel for a media server page. Before a save, values still being edited in the
 * focused control or the recorder grid are committed. After a save, the endpoints grid is redrawn,
 * the COS and COR collections are written back into DataSource, and option pages listed in
 * mDirtiedCollections are rebound. The endpoints grid is bound to an ExtensionCollection filtered
 * by this server's ID and the MediaServer type, and its add and delete handlers change that
 * collection. hookEvents and unhookEvents pair their subscriptions, and cleanupBeforeDispose
 * detaches the child containers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class ICP3300MediaServerPage : MediaServerBasePage
    {
        #region Protected Methods

        /// <summary>
        /// Only the control that has focus is flushed, because its value may not have reached
        /// DataSource yet. The cluster combo reuses its Leave handler, and each numeric box is
        /// validated and its Value is converted to int and written straight to DataSource.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            if (cmbClusterName.Focused)
            {
                cmbClusterName_Leave(cmbClusterName, EventArgs.Empty);
            }
            else if (numMinDigits.Focused)
            {
                numMinDigits.Validate();
                DataSource.MinDigitsDialed = ConversionUtil.ConvertTo<int>(numMinDigits.Value);
            }
            else if (numMaxDigits.Focused)
            {
                numMaxDigits.Validate();
                DataSource.MaxDigitsDialed = ConversionUtil.ConvertTo<int>(numMaxDigits.Value);
            }

            // save recorder connection information from the grid
            if (mRecorderConnectionInfoView != null && mRecorderConnectionInfoView.CurrentCell != null &&
                mRecorderConnectionInfoView.CurrentCell.IsInEditMode)
            {
                // Ending the edit pushes the value of the cell being edited into the grid's bound
                // data. The checks skip this when the view was never created or no cell is
                // current.
                mRecorderConnectionInfoView.EndEdit();
            }

            // The base save runs only after every pending edit above has been committed, so it
            // sees the final values.
            base.App_BeforeSave(sender, e);
        }

        /// <summary>
        /// First the endpoints grid is redrawn, then the child collections are synced, then the
        /// base handler runs, and last the node ID label is updated.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            if (DataSource != null)
            {
                gflEndpoints.Grid.Refresh(); //If we don't do this, then we end up with weird grid rendering bug.
            }
            // Writes the COS collection into DataSource, along with any collections recorded as
            // dirtied, and clears that record.
            SyncCollections();
            base.App_AfterSave(sender, e);
            // Reads NodeID only after the base after-save handling has finished, so the label
            // shows the value DataSource holds at that point.
            lblNodeID.Text = DataSource.NodeID.ToString();
        }

        /// <summary>
        /// Builds the endpoints grid with only add and delete buttons and two editable columns,
        /// then binds it to this server's extensions. Any existing columns are cleared first, so
        /// calling this again does not duplicate the columns. The grid is bound only when
        /// DataSource is set.
        /// </summary>
        private void InitializeEndpointsControl()
        {
            gflEndpoints.ShowToolStripTopContainer = true;
            gflEndpoints.ShowAddButton = true;
            gflEndpoints.ShowDeleteButton = true;
            gflEndpoints.ShowImportButton = false;
            gflEndpoints.ShowExportButton = false;
            gflEndpoints.Grid.AutoPopulateRelations = false;
            // Activating a cell selects all of its text, so typing replaces the current value.
            gflEndpoints.Grid.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll;
            gflEndpoints.Grid.TableDescriptor.Columns.Clear();

            // initialize the grid control for showing the server specs
            var extensionName = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
            {
                MappingName = "Name",
                Name = "Name",
                HeaderText = Resources.Name,
                ReadOnly = false,
                Width = 160
            };

            var extensionReporting = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
            {
                MappingName = "Reporting",
                Name = "Reporting",
                HeaderText = Resources.Reporting,
                ReadOnly = false,
                Width = 160
            };

            gflEndpoints.Grid.TableDescriptor.Columns.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor[] { extensionName.Clone(), extensionReporting.Clone() });

            if (DataSource != null)
            {
                // Loads only extensions whose MediaServerRefId is this server's ID and whose
                // ExtType is MediaServer. gflEndpoints_AddRow sets the same two values on new
                // rows, so added rows match this filter.
                ExtensionCollection endpoints = new ExtensionCollection()
                    .Where(Extension.Properties.MediaServerRefId, DataSource.ID)
                    .Where(Extension.Properties.ExtType, ExtensionType.MediaServer).Load();

                gflEndpoints.Grid.DataSource = endpoints;
            }
        }

        /// <summary>
        /// The base handler runs first. After a country change, the area control's state is reset
        /// so it can offer states that belong to the new country.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // If the country was changed, update the state options.
            if (e.ChangedPropertyName == "CountryRefID")
            {
                mSelectAreaControl.ResetState();
            }
        }

        /// <summary>
        /// Every subscription added here has a matching removal in unhookEvents, and any new one
        /// needs one too. App.WorkflowManager is reached through the App type rather than through
        /// this page, so its handlers keep the page referenced until they are removed.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();
            gflEndpoints.AddRow += gflEndpoints_AddRow;
            gflEndpoints.BeforeDelete += gflEndpoints_BeforeDelete;
            App.WorkflowManager.ModelChanged += WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged += WorkflowManager_ValidationChanged;

            if (mRecorderConnectionInfoView != null)
            {
                mRecorderConnectionInfoView.DataSourceChanged += OnRecorderConnectionInfoView_DataSourceChanged;
                mRecorderConnectionInfoView.DataBindingComplete += MRecorderConnectionInfoView_DataBindingComplete;
            }
        }

        /// <summary>
        /// Does nothing when no server is loaded, or when the event is about a different workflow
        /// than this server's agent greeting workflow. Otherwise the error and warning flags are
        /// copied onto DataSource and it is revalidated, so its rules are evaluated again with the
        /// new flags.
        /// </summary>
        private void WorkflowManager_ValidationChanged(object sender, Elderix.Routing.Workflow.Presentation.Designer.Base.WorkflowValidationChangedArgs e)
        {
            if (DataSource == null)
            {
                return;
            }

            if (e.AppliesTo(DataSource.AgentGreetingWorkflowRefID) && DataSource.AgentGreetingWorkflow != null)
            {
                DataSource.AgentGreetingWorkflowHasErrors = e.HasErrors;
                DataSource.AgentGreetingWorkflowHasWarnings = e.HasWarnings;
                DataSource.Validate();
            }
        }

        /// <summary>
        /// Returns early when either this page or the workflow manager has no data loaded. When the
        /// active workflow is this server's greeting workflow, the page's dirty flag mirrors the
        /// workflow's. When it is dirty, both the server and the workflow are marked dirty so a
        /// save includes them, and the tabs are told to refresh. A clean workflow sets PageIsDirty
        /// to false but does not mark DataSource clean.
        /// </summary>
        private void WorkflowManager_ModelChanged(object sender, Elderix.Routing.Workflow.Presentation.Designer.Base.WorkflowModelChangedArgs e)
        {
            if (DataSource == null || App.WorkflowManager.ActiveDataSource == null)
            {
                return;
            }

            if (App.WorkflowManager.IsActive(DataSource.AgentGreetingWorkflowRefID))
            {
                // check if the active node identified by its navigation id
                // is us
                PageIsDirty = App.WorkflowManager.ActiveDataSource.IsDirty;

                if (PageIsDirty)
                {
                    DataSource.MarkDirty();
                    DataSource.AgentGreetingWorkflow.MarkDirty();
                    App.RefreshingTabs(this, EventArgs.Empty);
                }
            }
        }

        private void gflEndpoints_AddRow(object sender, AddRowEventArgs e)
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so painting resumes
                // even if creating or adding the extension throws.
                gflEndpoints.Grid.BeginUpdate();

                // The new extension gets this server's ID and the MediaServer type, so it passes
                // the same filter used when the grid was loaded.
                Extension extension = Extension.New();
                extension.MediaServerRefId = DataSource.ID;
                extension.ExtType = ExtensionType.MediaServer;

                BusinessObjectContainer container = new BusinessObjectContainer(extension);
                container.DataSource.Add(extension);
                ((ExtensionCollection)gflEndpoints.Grid.DataSource).Add(extension);
            }
            catch (Exception exc)
            {
                // A failure is shown to the user in a message box instead of propagating out of
                // the grid event.
                MessageBox.Show(exc.Message);
            }
            finally
            {
                gflEndpoints.Grid.EndUpdate(true);
                // After updates resume, Reinitialize and Refresh redraw the grid so the new row is
                // displayed.
                gflEndpoints.Grid.Reinitialize();
                gflEndpoints.Grid.Refresh();
            }
        }

        /// <summary>
        /// The selected records are copied into a list before anything is deleted. Without this,
        /// the loop would enumerate the grid's live selection while the deletions change it.
        /// </summary>
        private void gflEndpoints_BeforeDelete(object sender, BeforeDeleteEventArgs e)
        {
            //Cache the selection of entities
            List<IEntity> selected = new List<IEntity>();
            foreach (Syncfusion.Grouping.SelectedRecord sr in gflEndpoints.Grid.Table.SelectedRecords)
            {
                // The cast relies on every record in the grid being an Extension, which holds
                // because the grid is bound to an ExtensionCollection.
                Extension ex = (Extension)sr.Record.GetData();
                selected.Add(ex);
            }

            // Each selected extension is deleted from the bound collection by its ID. If one
            // delete throws, the rest are skipped and the error is shown in a message box.
            try
            {
                gflEndpoints.Grid.BeginUpdate();
                //Remove Everything that is selected
                foreach (IEntity entity in selected)
                {
                    ((ExtensionCollection)gflEndpoints.Grid.DataSource).Delete(entity.ID);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            finally
            {
                gflEndpoints.Grid.EndUpdate(true);
                gflEndpoints.Grid.Reinitialize();
                // Revalidation runs in the finally block, so DataSource is revalidated even when a
                // delete fails.
                DataSource.Validate();
            }
        }

        /// <summary>
        /// Removes the handlers of the TCP data-collection control, those that hookEvents added,
        /// and the OnCollectionChanged handlers on the option page containers. Removing a C# event
        /// handler that was never added has no effect, so these removals are harmless when a
        /// subscription did not happen.
        /// </summary>
        protected override void unhookEvents()
        {
            if (m_activeDataCollectionPage is DataCollectionTCPControl)
            {
                ((DataCollectionTCPControl)m_activeDataCollectionPage).DataChangeCollection -= MediaServerPage_DataChangeCollection;
            }

            base.unhookEvents();
            gflEndpoints.AddRow -= gflEndpoints_AddRow;
            gflEndpoints.BeforeDelete -= gflEndpoints_BeforeDelete;
            App.WorkflowManager.ModelChanged -= WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged -= WorkflowManager_ValidationChanged;

            if (mSmdrOptionsPage != null && mSmdrOptionsPage.DataSourceContainer != null)
            {
                mSmdrOptionsPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
            }

            if (systemOptionPage != null && systemOptionPage.DataSourceContainer != null)
            {
                systemOptionPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
            }

            if (cosCategorySplitLayoutPage.DataSourceContainer != null)
            {
                cosCategorySplitLayoutPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
            }

            if (corCategorySplitLayoutPage.DataSourceContainer != null)
            {
                corCategorySplitLayoutPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
            }

            if (m_activeDataCollectionPage != null
                && m_activeDataCollectionPage is DataCollectionTCPControl)
            {
                ((DataCollectionTCPControl)m_activeDataCollectionPage).ACDEnabledChanged -= DataCollectionTCPControl_ACDEnabledChanged;
                ((DataCollectionTCPControl)m_activeDataCollectionPage).DataChangeCollection -= MediaServerPage_DataChangeCollection;
            }

            if (mRecorderConnectionInfoView != null)
            {
                mRecorderConnectionInfoView.DataSourceChanged -= OnRecorderConnectionInfoView_DataSourceChanged;
                mRecorderConnectionInfoView.DataBindingComplete -= MRecorderConnectionInfoView_DataBindingComplete;
            }
        }

        /// <summary>
        /// Historical servers return at once without a message. While an enterprise sync is active,
        /// the sync warning replaces all normal handling, including the base method. Otherwise the
        /// base method runs, and then the feature-code panel is colored by any SilentMonitor broken
        /// rules.
        /// </summary>
        protected override void UpdateInformationBar(BrokenRule rule)
        {
            if (DataSource == null || DataSource.IsHistorical)
            {
                return;
            }

            if (Enterprise.SyncIsActive)
            {
                informationBarControl.ShowWarningMessage(Resources.SyncMediaServerCurrentlySynchronizingWarning);
                return;
            }

            base.UpdateInformationBar(rule);

            bool hasSilentMonitorRuleViolation = false;
            if (DataSource != null)
            {
                // The rules are copied with ToList before the loop. When several SilentMonitor
                // rules exist, the last one decides the color: a warning followed by an error
                // gives light red (255,192,192), while an error followed by a warning gives
                // SystemColors.Info.
                foreach (BrokenRule br in DataSource.BrokenRulesCollection.ToList())
                {
                    if ((br != null) && (br.Property != null) && br.Property.Equals(jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.SilentMonitor.Name))
                    {
                        var isError = br.Severity == RuleSeverity.Error;
                        pnlFeatureCode.BackColor = isError ? Color.FromArgb(255, 192, 192) : SystemColors.Info;
                        hasSilentMonitorRuleViolation = true;
                    }
                }
                if (!hasSilentMonitorRuleViolation)
                {
                    // With no SilentMonitor rule broken, the panel returns to white, which clears
                    // the color from an earlier call.
                    pnlFeatureCode.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// HistoricalMediaServer is a static event on MediaServerBasePage, so without this removal
        /// the page would stay referenced after disposal. Each child page's container is marked as
        /// no longer a child container before the base cleanup runs.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            MediaServerBasePage.HistoricalMediaServer -= ICP3300MediaServerPage_HistoricalMediaServer;

            if (cosCategorySplitLayoutPage.DataSourceContainer != null)
            {
                cosCategorySplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }

            if (corCategorySplitLayoutPage.DataSourceContainer != null)
            {
                corCategorySplitLayoutPage.DataSourceContainer.IsChildContainer = false;
            }

            if (systemOptionPage.DataSourceContainer != null)
            {
                systemOptionPage.DataSourceContainer.IsChildContainer = false;
            }

            if (mSmdrOptionsPage.DataSourceContainer != null)
            {
                mSmdrOptionsPage.DataSourceContainer.IsChildContainer = false;
            }
            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// Appends the broken rules of the system option and SMDR option objects to the base list,
        /// each tagged with the label of its section. Concat and Select are deferred, so these rule
        /// collections are read only when the caller enumerates the result.
        /// </summary>
        protected override IEnumerable<BrokenRulesInfo> BrokenRulesDialog_PopulateGrid()
        {
            var brokenRules = base.BrokenRulesDialog_PopulateGrid();
            brokenRules = brokenRules.Concat(DataSource.GetSystemOption().BrokenRulesCollection.Select(br => new BrokenRulesInfo(br, Resources.SystemOption)));
            brokenRules = brokenRules.Concat(DataSource.GetSmdrOptions().BrokenRulesCollection.Select(br => new BrokenRulesInfo(br, Resources.SMDROptions)));
            return brokenRules;
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Cascades updates down the control hierarchy after the general settings has been synced.
        /// </summary>
        private void SyncCollections()
        {
            // The COS collection is pushed on every call. The COR collection and the SMDR and
            // system option pages are handled only when their type is a key in
            // mDirtiedCollections.
            SyncCosCollection();
            foreach (Type t in mDirtiedCollections.Keys)
            {
                if (t == typeof(COR))
                {
                    SyncCorCollection();
                }
                else if (t == typeof(SMDROptions))
                {
                    // The old container is unsubscribed before it is replaced, and the new one is
                    // subscribed. The new container is built from the object DataSource now
                    // returns, and OnCollectionChanged stays attached to only the current
                    // container.
                    mSmdrOptionsPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
                    mSmdrOptionsPage.DataSourceContainer = new BusinessObjectContainer((IEntity)DataSource.GetSmdrOptions());
                    mSmdrOptionsPage.DataSourceContainer.DataSourceChanged += OnCollectionChanged;
                }
                else if (t == typeof(SystemOption))
                {
                    systemOptionPage.DataSourceContainer.DataSourceChanged -= OnCollectionChanged;
                    systemOptionPage.DataSourceContainer = new BusinessObjectContainer((IEntity)DataSource.GetSystemOption());
                    systemOptionPage.DataSourceContainer.DataSourceChanged += OnCollectionChanged;
                }
            }
            // Clearing the record means the next save handles only the collections dirtied after
            // this point.
            mDirtiedCollections.Clear();
        }

        /// <summary>
        /// Does nothing when the COR page has no container. Otherwise the page's DataSource, cast
        /// to CORCollection, is stored on the server.
        /// </summary>
        private void SyncCorCollection()
        {
            if (corCategorySplitLayoutPage.DataSourceContainer != null)
            {
                DataSource.SetCorCollection((CORCollection)corCategorySplitLayoutPage.DataSource);
            }
        }

        /// <summary>
        /// Does nothing when the COS page has no container. Otherwise the page's DataSource, cast
        /// to COSCollection, is stored on the server.
        /// </summary>
        private void SyncCosCollection()
        {
            if (cosCategorySplitLayoutPage.DataSourceContainer != null)
            {
                DataSource.SetCosCollection((COSCollection)cosCategorySplitLayoutPage.DataSource);
            }
        }

        /// <summary>
        /// Shows the historical message and disables the data collection tab, the data summary tab
        /// and the test connection button. It then recomputes the state of the historical buttons.
        /// </summary>
        private void ICP3300MediaServerPage_HistoricalMediaServer(object sender, EventArgs e)
        {
            informationBarControl.ShowInformationMessage(Resources.MessageHistoricalMediaServer);
            tabPageDataCollection.Enabled = tabPageDataSummary.Enabled = mTestConnectionButton.Enabled = false;
            RefreshHistoricalButtonState();
        }

        /// <summary>
        /// The MiTAI tab is shown only for Mitai servers. The interval combo is filled from the
        /// 15-minute lookup list, and the currency manager for that list is suspended. The selected
        /// value is bound to AutoSyncMinutes through AddBoundControl, with labelAutoSync passed
        /// along.
        /// </summary>
        private void LoadMiTAIOptions()
        {
            if (DataSource.MediaServerType == NodeTypes.Mitai)
            {
                tabPageMiTAIOptions.TabVisible = true;

                comboBoxAutoSyncIntervals.ValueMember = cKeyColumnName;
                comboBoxAutoSyncIntervals.DataSource = LookUpManager.StartTime15MinIntervals;
                comboBoxAutoSyncIntervals.DisplayMember = cValueColumnName;
                comboBoxAutoSyncIntervals.BindingContext[LookUpManager.StartTime15MinIntervals].SuspendBinding();
                AddBoundControl(new BindingInfo(comboBoxAutoSyncIntervals, "AutoSyncMinutes",
                                                true, true, labelAutoSync));
            }
            else
            {
                tabPageMiTAIOptions.TabVisible = false;
            }
        }

        /// <summary>
        /// Does nothing unless the server and its SMDR connection exist. The ACD options are hidden
        /// when the license does not cover traffic reporting, and the simulation button is bound to
        /// RunInSimulationMode.
        /// </summary>
        private void LoadDataCollection()
        {
            if (DataSource != null && DataSource.SMDRConnection != null)
            {
                // if this customer isn't licensed for traffic reporting,
                // hide the ACD options.
                if (!App.LicenseInfo.IsLicensedForTrafficReporting)
                {
                    groupBoxACDOptions.Visible = false;
                }

                AddBoundControl(new BindingInfo(kryptonCheckButtonSimulation,
                                   "RunInSimulationMode",
                                   true, true));

                // The data-collection panel is built only for ICP3300 and Mitai servers, and the
                // COM port choice is hidden for both. The connection type picks which button is
                // checked and which control is created. The TCP control's handlers are the ones
                // unhookEvents removes.
                if (DataSource.MediaServerType == NodeTypes.ICP3300 || DataSource.MediaServerType == NodeTypes.Mitai)
                {
                    kryptonCheckButtonComPort.Visible = false;

                    switch (DataSource.SMDRConnection.ConnectionType)
                    {
                        case ConnectionTypes.TCP:
                            kryptonCheckSetDataCollection.CheckedButton = kryptonCheckButtonTCP;
                            groupBoxACDOptions.Enabled = true;
                            m_activeDataCollectionPage = new DataCollectionTCPControl(DataSourceContainer as BusinessObjectContainer);
                            ((DataCollectionTCPControl)m_activeDataCollectionPage).ACDEnabledChanged += DataCollectionTCPControl_ACDEnabledChanged;
                            ((DataCollectionTCPControl)m_activeDataCollectionPage).DataChangeCollection += MediaServerPage_DataChangeCollection;
                            break;
                        case ConnectionTypes.EnterpriseManager:
                            kryptonCheckSetDataCollection.CheckedButton = kryptonCheckButtonOPSManager;
                            groupBoxACDOptions.Enabled = false;
                            m_activeDataCollectionPage = new DataCollectionEnterpriseManagerControl(DataSourceContainer as BusinessObjectContainer);
                            break;
                        case ConnectionTypes.Simulation:
                            kryptonCheckSetDataCollection.CheckedButton = kryptonCheckButtonSimulation;
                            groupBoxACDOptions.Enabled = true;
                            m_activeDataCollectionPage = new DataCollectionSimulationControl(DataSourceContainer as BusinessObjectContainer);
                            break;

                    }

                    // this forces a refresh of securities
                    m_activeDataCollectionPage.LoadState();
                    m_activeDataCollectionPage.Activate();

                    if (m_activeDataCollectionPage is DataCollectionTCPControl)
                    {
                        // For TCP, the control's own ACD setting overrides the earlier Enabled =
                        // true. For example, a TCP connection with ACD disabled ends with the
                        // group disabled.
                        groupBoxACDOptions.Enabled = ((DataCollectionTCPControl)m_activeDataCollectionPage).IsACDEnabled;
                    }
                    m_activeDataCollectionPage.Dock = DockStyle.Fill;
                    panelDataCollectionContent.Controls.Add(m_activeDataCollectionPage);
                }
            }
        }
        #endregion Private Methods
        /// <summary>
        /// Keeps the ACD options group enabled or disabled in step with the TCP control's ACD
        /// setting.
        /// </summary>
        private void DataCollectionTCPControl_ACDEnabledChanged(object sender, ACDEnabledChangedEventArgs e)
        {
            groupBoxACDOptions.Enabled = e.IsEnabled;
        }
    }
}

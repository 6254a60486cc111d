/*
 * Loads the option, class-of-service and class-of-restriction data shown on the media server page,
 * and tracks which of those entities the user has edited. System and SMDR options are fetched on
 * BackgroundWorker threads and handed to their sub-pages when the work completes, while COS and
 * COR collections load on the calling thread. Every loaded container reports changes to
 * OnCollectionChanged, which records entity IDs per type in mDirtiedCollections. Other handlers
 * keep the cluster fields, the data-collection connection page and the connection test in step
 * with the DataSource. Tab changes decide which routing workflow is created or loaded into its
 * design surface.
 */
namespace YourSiteExplorer.Pages
{
    using Syncfusion.Linq;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Commands;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
    using YourSiteExplorer.Controls;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
    using Rebex.Net;
    using jaltaRen.CallRecording;
    using AutoCompleteMode = System.Windows.Forms.AutoCompleteMode;

    /// <summary>
    /// ICP3300MediaServerPage.
    /// </summary>
    public partial class ICP3300MediaServerPage : MediaServerBasePage
    {
        private void LoadDataSummary()
        {
            // Each hold-time combo gets its own freshly built list without AuditTimeType.None.
            // OrderByDescending on "is not AllowAuditException" puts true before false, so
            // AllowAuditException sorts last and the rest follow their numeric order. For example,
            // values numbered 1, 2 and 5, with 2 being AllowAuditException, appear as 1, 5, 2.
            // Separate list instances also give each combo its own binding position, so a choice
            // in one does not move the others.
            cmbHoldTime.DataSource = Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                           .Where(at => at != AuditTimeType.None).OrderByDescending(e => e != AuditTimeType.AllowAuditException)
                                           .ThenBy(e => (int)e).ToList();
            AddBoundControl(new BindingInfo(cmbHoldTime));
            cmbPrimaryHoldTime.DataSource = Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                           .Where(at => at != AuditTimeType.None).OrderByDescending(e => e != AuditTimeType.AllowAuditException)
                                           .ThenBy(e => (int)e).ToList();
            AddBoundControl(new BindingInfo(cmbPrimaryHoldTime));
            cmbSecondaryHoldTime.DataSource = Enum.GetValues(typeof(AuditTimeType)).Cast<AuditTimeType>()
                                          .Where(at => at != AuditTimeType.None).OrderByDescending(e => e != AuditTimeType.AllowAuditException)
                                          .ThenBy(e => (int)e).ToList();
            AddBoundControl(new BindingInfo(cmbSecondaryHoldTime));

            // These two check boxes are registered with explicit property names, unlike the three
            // combos above, which are registered by control alone.
            AddBoundControl(new BindingInfo(checkBoxFileAllACDRedundentEvents, "FileAllACDStreamRedundantEvents"));
            AddBoundControl(new BindingInfo(checkBoxIgnoreACDSequenceErrorsAsRecordErrors, "IgnoreACDRTSeqErrorsAsRecordErrors"));
        }

        private void LoadSystemOptions()
        {
            // The feature access code is bound on the calling thread before the worker starts,
            // with its property name taken from MediaServerBase.Properties.SilentMonitor rather
            // than a literal string.
            AddBoundControl(new BindingInfo(txtFeatureAccessCode, MediaServerBase.Properties.SilentMonitor.Name, false, true, lblFeatureAccessCode));
            BackgroundWorker backgroundWork = new BackgroundWorker();
            // DoWork runs on a thread-pool thread, so it only fetches the SystemOption and touches
            // no controls.
            backgroundWork.DoWork += (sender, args) =>
            {
                args.Result = DataSource.GetSystemOption();
            };
            // RunWorkerCompleted is raised back on the UI thread when the worker was started from
            // it, which is why the sub-page can be assigned here.
            backgroundWork.RunWorkerCompleted += (sender, args) =>
            {
                SystemOption so = (SystemOption)args.Result;
                // A container already registered for this SystemOption's ID is reused; only when
                // FindByID returns null is a new container created.
                systemOptionPage.DataSourceContainer = App.BusinessObjectContainers.FindByID(so.ID) ??
                                                                                          new BusinessObjectContainer(so, true);
                systemOptionPage.LoadState();
                // The handler is attached after LoadState, so any change raised while the sub-page
                // loads is not recorded as dirty.
                systemOptionPage.DataSourceContainer.DataSourceChanged += this.OnCollectionChanged;
            };
            backgroundWork.RunWorkerAsync();
        }

        private void LoadSmdrOptions()
        {
            // Same background pattern as LoadSystemOptions, applied to the SMDR options and their
            // sub-page.
            BackgroundWorker backgroundWork = new BackgroundWorker();
            backgroundWork.DoWork += (sender, args) =>
            {
                args.Result = DataSource.GetSmdrOptions();
            };
            backgroundWork.RunWorkerCompleted += (sender, args) =>
            {
                SMDROptions so = (SMDROptions)args.Result;
                // The partial-load flag is set before DataSourceContainer and LoadState, so it is
                // already in place while the sub-page loads. tabControlMain_SelectedIndexChanged
                // resets it to false whenever a tab other than System is chosen.
                mSmdrOptionsPage.IsPartiallyLoaded = m_smdrOptionsTabPartiallyLoaded;
                mSmdrOptionsPage.DataSourceContainer = App.BusinessObjectContainers.FindByID(so.ID) ??
                                                                                          new BusinessObjectContainer(so, true);
                mSmdrOptionsPage.LoadState();
                mSmdrOptionsPage.DataSourceContainer.DataSourceChanged += this.OnCollectionChanged;
            };
            backgroundWork.RunWorkerAsync();
        }

        /// <summary>
        /// load COS and COR Data to respective grid 
        /// </summary>
        private void LoadCOSandCORGrid()
        {
            // Both reloads run on the calling thread, COS first and then COR, and neither depends
            // on the other.
            ReloadCosCollection();
            ReloadCorCollection();
        }

        /// <summary>
        /// reload cos collection with actual database .
        /// </summary>
        private void ReloadCosCollection()
        {
            // The collection getter is called once for the null test, once for the container and
            // once for the property page. A null result leaves the split page without a container,
            // and the check below then skips the DataSourceChanged subscription.
            cosCategorySplitLayoutPage.DataSourceContainer = DataSource.GetCosOptionsCollection() == null ? null : new BusinessObjectContainer(DataSource.GetCosOptionsCollection(), true);
            cosCategorySplitLayoutPage.COSCategoryPropertyPage.cosCol = DataSource.GetCosOptionsCollection();
            cosCategorySplitLayoutPage.LoadState();
            if (cosCategorySplitLayoutPage.DataSourceContainer != null)
            {
                cosCategorySplitLayoutPage.DataSourceContainer.DataSourceChanged += this.OnCollectionChanged;
            }

        }
        /// <summary>
        /// reload cor collection with actual database .
        /// </summary>
        private void ReloadCorCollection()
        {
            // Mirrors ReloadCosCollection for the COR collection and the COR property page.
            corCategorySplitLayoutPage.DataSourceContainer = DataSource.GetCorOptionsCollection() == null ? null : new BusinessObjectContainer(DataSource.GetCorOptionsCollection(), true);
            corCategorySplitLayoutPage.CORCategoryPropertyPage.corCol = DataSource.GetCorOptionsCollection();
            corCategorySplitLayoutPage.LoadState();
            if (corCategorySplitLayoutPage.DataSourceContainer != null)
            {
                corCategorySplitLayoutPage.DataSourceContainer.DataSourceChanged += this.OnCollectionChanged;
            }
        }

        /// <summary>
        /// Occurs when DataSourceContainer collection is Changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCollectionChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // Each check is independent, and the sender, not the event arguments, decides the type
            // key. A sender of any other type is ignored, so only COS, COR, SMDROptions and
            // SystemOption changes are recorded.
            if (sender is COS)
            {
                AddDirtiedCollectionItem(typeof(COS), sender as COS);
            }

            if (sender is COR)
            {
                AddDirtiedCollectionItem(typeof(COR), sender as COR);
            }

            if (sender is SMDROptions)
            {
                AddDirtiedCollectionItem(typeof(SMDROptions), sender as SMDROptions);
            }

            if (sender is SystemOption)
            {
                AddDirtiedCollectionItem(typeof(SystemOption), sender as SystemOption);
            }
        }

        /// <summary>
        /// mDirtiedCollections maps an entity type to the IDs of its changed entities. The list for
        /// a type is created on first use, and an ID already present is not added again. For
        /// example, three edits to the same COS leave a single entry under typeof(COS).
        /// </summary>
        private void AddDirtiedCollectionItem(Type type, IEntity dirtiedItem)
        {
            if (!mDirtiedCollections.ContainsKey(type))
            {
                mDirtiedCollections.Add(type, new List<System.Guid>());
            }

            // adding only new items to the collection instead of every single object changes.
            if (!mDirtiedCollections[type].Contains(dirtiedItem.ID))
            {
                mDirtiedCollections[type].Add(dirtiedItem.ID);
            }
        }

        private void chkElderixCluster_CheckedChanged(object sender, EventArgs e)
        {
            // While BindingSuspended is true, changes to the checkbox leave the cluster fields and
            // their enabled state untouched.
            if (!BindingSuspended)
            {
                bool isChecked = chkElderixCluster.Checked;
                if (!isChecked)
                {
                    txtClusterID.Text = string.Empty;
                    mClusterIdDigitsTextBox.Text = string.Empty;
                    cmbClusterName.Text = string.Empty;
                    // Calling the Leave handler directly pushes the now empty name to the
                    // DataSource. The empty string skips cluster creation, GetSelectedIndex
                    // returns -1 unless an item has an empty name, and ClusterNameRefId becomes
                    // Guid.Empty unless a cluster with an empty name exists.
                    cmbClusterName_Leave(null,null);
                }
                SetClusterControlsEnabled(isChecked);
            }
        }

        /// <summary>
        /// A method to enable or disable cluster configuration controls based on checkbox
        /// state.
        /// </summary>
        /// <param name="aIsEnabled"></param>
        private void SetClusterControlsEnabled(bool aIsEnabled)
        {
            txtClusterID.Enabled = aIsEnabled;
            lblClusterID.Enabled = aIsEnabled;
            mClusterIdDigitsLabel.Enabled = aIsEnabled;
            mClusterIdDigitsTextBox.Enabled = aIsEnabled;
            lblClusterName.Enabled = aIsEnabled;
            cmbClusterName.Enabled = aIsEnabled;
        }

        private void cmbClusterName_Leave(object aSender, EventArgs aArgs)
        {
            // The handler does nothing while the control is being disposed or has no DataSource,
            // since the steps below read lookups and write DataSource.ClusterNameRefId.
            if (!Disposing && DataSource != null)
            {
                string lClusterName = cmbClusterName.Text;
                
                // A typed name that matches no existing cluster, ignoring case, is saved as a new
                // Cluster. Clearing the ClusterCollection lookup cache afterwards makes the next
                // GetLookupValueList call include it, and the combo is rebound to that fresh list.
                if (!string.IsNullOrEmpty(lClusterName) && 
                        !LookupManagerEx.GetLookupValueList<ClusterCollection>().Any(c => c.Name.Equals(lClusterName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    Cluster lCluster = Cluster.New();
                    lCluster.Name = lClusterName;
                    lCluster.Save();

                    LookupManagerEx.Clear<ClusterCollection>();

                    cmbClusterName.DataSource = new BindingList<LookupValue>(LookupManagerEx.GetLookupValueList<ClusterCollection>());
                }

                // GetSelectedIndex compares exactly, while the lookups here ignore case. Typing
                // "abc" when "ABC" exists creates no new cluster and leaves SelectedIndex at -1,
                // yet still stores the ID of "ABC" below.
                cmbClusterName.SelectedIndex = GetSelectedIndex(lClusterName, cmbClusterName);

                LookupValue lClusterFromList =
                        LookupManagerEx.GetLookupValueList<ClusterCollection>()
                                                        .FirstOrDefault(
                                                                c => c.Name.Equals(lClusterName,
                                                                                                        StringComparison.InvariantCultureIgnoreCase));
                // After a new cluster is saved, the refreshed lookup finds it by name, so its ID
                // is stored; only a name with no matching lookup entry yields Guid.Empty.
                DataSource.ClusterNameRefId = lClusterFromList == null ? Guid.Empty : lClusterFromList.ID;
            }
        }

        /// <summary>
        /// Scans the combo items in order and returns the first whose Name equals the given text
        /// under ordinal, case-sensitive comparison, or -1 if none does; -1 as a ComboBox
        /// SelectedIndex clears the selection. Every item must be an ILookupValue or the cast
        /// throws.
        /// </summary>
        private static int GetSelectedIndex(string aClusterName, ComboBox aCmbClusterName)
        {
            for (int lIndex = 0; lIndex < aCmbClusterName.Items.Count; lIndex++)
            {
                if (aClusterName == ((ILookupValue)aCmbClusterName.Items[lIndex]).Name)
                {
                    return lIndex;
                }
            }

            return -1;
        }

        private void kryptonCheckSetDataCollection_CheckedButtonChanged(object sender, EventArgs e)
        {
            if (!BindingSuspended)
            {
                // The old page is torn down before the new one is built. Its TCP event handlers
                // are detached so the disposed control no longer calls into this page, its state
                // is reset, and it is removed from the panel before being disposed.
                if (m_activeDataCollectionPage != null)
                {
                    DataCollectionTCPControl lActiveDataCollectionTCPControlPage = m_activeDataCollectionPage as DataCollectionTCPControl;
                    if (lActiveDataCollectionTCPControlPage != null)
                    {
                        lActiveDataCollectionTCPControlPage.ACDEnabledChanged -= DataCollectionTCPControl_ACDEnabledChanged;
                        lActiveDataCollectionTCPControlPage.DataChangeCollection -= MediaServerPage_DataChangeCollection;
                    }

                    m_activeDataCollectionPage.ResetState();
                }

                panelDataCollectionContent.Controls.Clear();

                if (m_activeDataCollectionPage != null)
                {
                    m_activeDataCollectionPage.Dispose();
                    m_activeDataCollectionPage = null;
                }

                if (DataSource != null)
                {
                    // COM sets only the connection type and builds no page, so the content panel
                    // stays empty and groupBoxACDOptions keeps its previous Enabled state.
                    if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonComPort)
                    {
                        DataSource.SetDataCollectionConnectionType(ConnectionTypes.COM);
                    }
                    else if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonTCP)
                    {
                        DataSource.SetDataCollectionConnectionType(ConnectionTypes.TCP);
                        groupBoxACDOptions.Enabled = true;
                        // The ACD group is enabled here, then set from IsACDEnabled once the TCP
                        // page has loaded its state. ACDEnabledChanged is subscribed so later
                        // changes on that page reach this one.
                        m_activeDataCollectionPage = new DataCollectionTCPControl((DataSourceContainer as BusinessObjectContainer));
                        ((DataCollectionTCPControl)m_activeDataCollectionPage).ACDEnabledChanged += DataCollectionTCPControl_ACDEnabledChanged;
                    }
                    else if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonOPSManager)
                    {
                        DataSource.SetDataCollectionConnectionType(ConnectionTypes.EnterpriseManager);
                        groupBoxACDOptions.Enabled = false;
                        m_activeDataCollectionPage = new DataCollectionEnterpriseManagerControl(DataSourceContainer as BusinessObjectContainer);
                    }
                    else if (kryptonCheckSetDataCollection.CheckedButton == kryptonCheckButtonSimulation)
                    {
                        // The warning is skipped when the current index equals the remembered one,
                        // meaning Simulation is being re-applied rather than newly chosen.
                        // Otherwise the user must press OK, with Cancel as the default button.
                        if ((kryptonCheckSetDataCollection.CheckedIndex == m_kryptonCheckSetDataIndexSelected) ||
                            MessageBox.Show(Resources.SimulationWarningMessage + "\n" + Resources.SimulationWarningNote, Resources.SimulationWarningHeader, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                                                                 == DialogResult.OK)
                        {
                            DataSource.SetDataCollectionConnectionType(ConnectionTypes.Simulation);
                            groupBoxACDOptions.Enabled = true;
                            m_activeDataCollectionPage = new DataCollectionSimulationControl((DataSourceContainer as BusinessObjectContainer));
                        }
                        else
                        {
                            // On cancel the previous button is re-checked and the method returns
                            // before the remembered index is updated, so
                            // m_kryptonCheckSetDataIndexSelected still names the earlier choice.
                            kryptonCheckSetDataCollection.CheckedIndex = m_kryptonCheckSetDataIndexSelected;
                            return;
                        }
                    }

                    // Each new page is loaded and activated before it is docked and added, so it
                    // appears with its state already in place.
                    if (m_activeDataCollectionPage != null)
                    {
                        m_activeDataCollectionPage.LoadState();
                        m_activeDataCollectionPage.Activate();
                        DataCollectionTCPControl lActiveDataCollectionTCPControlPage = m_activeDataCollectionPage as DataCollectionTCPControl;
                        if (lActiveDataCollectionTCPControlPage != null)
                        {
                            groupBoxACDOptions.Enabled = lActiveDataCollectionTCPControlPage.IsACDEnabled;
                        }
                        m_activeDataCollectionPage.Dock = DockStyle.Fill;
                        panelDataCollectionContent.Controls.Add(m_activeDataCollectionPage);
                    }
                }
            }

            // This line also runs while binding is suspended, so an index set then is remembered,
            // and re-selecting Simulation later does not prompt.
            m_kryptonCheckSetDataIndexSelected = kryptonCheckSetDataCollection.CheckedIndex;
        }

        /// <summary>
        /// Event handler for when the Test Connection button is clicked
        /// </summary>
        /// <param name="aSender">Object firing the event.</param>
        /// <param name="aArgs">Event Arguments.</param>
        private void OnTestConnectionButtonClick(object aSender, EventArgs aArgs)
        {
            // A password mismatch is reported on the result label and its error provider, and no
            // test runs.
            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                mTestConnectionResultLabel.Text = Resources.YSEICP3300PagePasswordMismatch;
                mTestResultError.SetError(mTestConnectionResultLabel, Resources.YSEICP3300PagePasswordMismatchError);
                return;
            }

            // The button stays disabled until FinishTest, which keeps RunWorkerAsync from being
            // called again while the worker is busy, where it would throw
            // InvalidOperationException.
            mTestConnectionButton.Enabled = false;
            mTestConnectionResultLabel.Text = string.Empty;
            mTestConnectionProgress.Visible = true;
            mTestConnectionWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Event for when the Test Connection Worker does its work. This just calls
        /// TestConnection not on the current thread.
        /// </summary>
        /// <param name="aSender">Object firing the event.</param>
        /// <param name="aArgs">Event Arguments.</param>
        private void OnTestConnectionWorker_OnDoWork(object aSender, DoWorkEventArgs aArgs)
        {
            // DoWork runs off the UI thread, so the error-provider reset is marshalled with
            // Invoke. Because Invoke waits, the old error is cleared before TestConnection starts.
            Invoke((MethodInvoker)(() => mTestResultError.SetError(mTestConnectionResultLabel, null)));

            // The result must be a TestConnectionCommand, because
            // OnTestConnectionWorker_OnRunWorkerCompleted casts it to that type.
            aArgs.Result = DataSource.TestConnection();
        }

        /// <summary>
        /// Event for when the Test Connection Worker completes whatever it is doing. This
        /// then calls a method to handle what to do with the result.
        /// </summary>
        /// <param name="aSender">Object firing the event.</param>
        /// <param name="aArgs">Event Arguments.</param>
        private void OnTestConnectionWorker_OnRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            Invoke((MethodInvoker)(() => FinishTest((TestConnectionCommand)aArgs.Result)));
        }

        /// <summary>
        /// FinishTest method to wrap up the connection test and report the results.
        /// </summary>
        /// <param name="aArgs">Result from test connection.</param>
        private void FinishTest(TestConnectionCommand aArgs)
        {
            mTestConnectionProgress.Visible = false;
            // The progress indicator, label and button are reset for every result, success or
            // failure, before any error dialog is shown.
            mTestConnectionResultLabel.Text = aArgs.Result == ConnectionTestResult.Success ? Resources.YSEICP3300PageConnectionTestSuccess : Resources.YSEICP3300PageConnectionTestFailure;
            mTestConnectionButton.Enabled = true;

            string lErrorMessage = string.Empty;

            // Exception types are checked in order and the first match wins; any other exception,
            // or none, leaves the message empty. Communication exceptions, WebException, a faulted
            // channel, and an InvalidOperationException whose lowercased message contains "appgw"
            // all share CFG0044.
            if (aArgs.Exception is MediaServerCommunicationException)
            {
                lErrorMessage = Resources.CFG0044;
            }
            else if (aArgs.Exception is MediaServerCredentialsException)
            {
                lErrorMessage = Resources.CFG0045;
            }
            else if (aArgs.Exception is MixmlException)
            {
                lErrorMessage = Resources.CFG0046;
            }
            else if (aArgs.Exception is WebException)
            {
                lErrorMessage = Resources.CFG0044;
            }
            else if (aArgs.Exception is CommunicationObjectFaultedException)
            {
                lErrorMessage = Resources.CFG0044;
            }
            else if (aArgs.Exception is InvalidOperationException && aArgs.Exception.Message.ToLower().Contains("appgw"))
            {
                lErrorMessage = Resources.CFG0044;
            }

            // The dialog and the error icon appear only when the test failed and the exception was
            // one of the mapped types. A failure with an unmapped exception shows just the failure
            // text on the label.
            if (!string.IsNullOrEmpty(lErrorMessage) && aArgs.Result == ConnectionTestResult.Failure)
            {
                MessageBox.Show(
                    lErrorMessage, Resources.TestFailed,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, default(MessageBoxOptions), "https://support.example/");

                mTestResultError.SetError(mTestConnectionResultLabel, lErrorMessage);
            }
        }

        /// <summary>
        /// A method called when the Media Server Page's tab events are fired.
        /// This enables/disables the context sensitive toolstrip's routing
        /// toolbox based on selected tab.
        /// </summary>
        /// <param name="sender">Object firing the event.</param>
        /// <param name="e">Event Arguments.</param>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the System tab initializes the SMDR options page; any other tab clears the
            // partial-load flag on both the page and the field.
            if(tabControlMain.SelectedTab == tabPageSystem)
            {
                initializeSMDROptionsPage();
            }
            else
            {
                // just tracking if the user has visited smdrOptionTab of system tab atleast once
                mSmdrOptionsPage.IsPartiallyLoaded = m_smdrOptionsTabPartiallyLoaded = false;
            }

            TabPageAdv lTab = ((Syncfusion.Windows.Forms.Tools.TabControlAdv)sender).SelectedTab;
            // RoutingTabActive starts false on every switch. It becomes true here only when
            // routing has not been initialized, or inside InitializeWorkflows when a routing tab
            // has a workflow to load.
            RoutingTabActive = false;

            if (lTab != null)
            {
                if (!mRoutingInitialized)
                {
                    RoutingTabActive = true;
                    App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(DataSourceContainer, Actions.ToggleRoutingToolbox));
                }
                InitializeWorkflows();
            }

            // The toolbox notification is sent once more after InitializeWorkflows on every call,
            // so with mRoutingInitialized false and a tab selected it is sent twice.
            App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(DataSourceContainer, Actions.ToggleRoutingToolbox));
        }

        private void onRecorderTypeChanged(object sender, EventArgs e)
        {
            RecorderName selectedRecorderName = (RecorderName)this.mRecorderTypeComboBox.SelectedItem;
            // The SSL note shows only for an exact, case-sensitive match of the selected
            // recorder's FullName; any other recorder hides it.
            this.lblMIRCallRecordingServerAddressSSLInfo.Visible = selectedRecorderName.FullName == "jaltaRen.CallRecording.MIR.MIRRecorder";
        }

        /// <summary>
        /// A method to determine routing state based on active workflows and whether or not
        /// routing is initialized.
        /// </summary>
        protected override void InitializeWorkflows()
        {
            Callflow lWorkflow = null;
            System.Windows.Forms.Integration.ElementHost lDesignHost = null;

            // Each routing tab pairs its workflow with its design host, creating a missing
            // workflow on demand. No selection, or a tab without routing, clears the active
            // workflows and loads nothing.
            if (tabControlMain.SelectedTab == null)
            {
                ClearActiveWorkflows();
            }
            else if (tabControlMain.SelectedTab.Equals(tabPageInboundRouting))
            {
                if (DataSource.InboundWorkflow == null)
                {
                    InitInboundRouting();
                }

                lWorkflow = DataSource.InboundWorkflow;
                lDesignHost = InboundDesignSurfaceHost;
            }
            else if (tabControlMain.SelectedTab.Equals(tabPageOutboundRouting))
            {
                if (DataSource.OutboundWorkflow == null)
                {
                    InitOutboundRouting();
                }

                lWorkflow = DataSource.OutboundWorkflow;
                lDesignHost = OutboundDesignSurfaceHost;
            }
            else if (tabControlMain.SelectedTab.Equals(tabPageAgentGreeting))
            {
                if (DataSource.AgentGreetingWorkflow == null)
                {
                    // The agent greeting workflow is created only under an enterprise or workgroup
                    // licence. Otherwise it stays null, and the load step below is skipped for
                    // this tab.
                    if (App.LicenseInfo.IsEnterpriseEdition || App.LicenseInfo.IsWorkgroupEdition)
                    {
                        InitAgentGreeting();
                    }
                }

                lWorkflow = DataSource.AgentGreetingWorkflow;
                lDesignHost = AgentGreetingSurfaceHost;
            }
            else
            {
                ClearActiveWorkflows();
            }

            // The workflow is loaded with PlatformType.NetOnly, and RoutingTabActive set, only
            // when both a workflow and a host were chosen.
            if (lWorkflow != null && lDesignHost != null)
            {
                LoadWorkflowToHostControl(lWorkflow, PlatformType.NetOnly, false, lDesignHost);
                RoutingTabActive = true;
            }
        }

        /// <summary>
        /// initialize the inbound routing workflow, create new if it doesn't exist
        /// </summary>
        protected void InitInboundRouting()
        {
            Callflow lWorkFlow;
            // With no referenced workflow, a new one is created with an empty name and
            // m_InboundWorkflowType. Its ID is stored both in m_newInboundCallflowId and as the
            // DataSource reference.
            if (DataSource.InboundRoutingWorkflowRefID == Guid.Empty)
            {
                lWorkFlow = AddNewWorkflow(String.Empty, m_InboundWorkflowType);
                m_newInboundCallflowId = lWorkFlow.ID;
                DataSource.InboundRoutingWorkflowRefID = m_newInboundCallflowId;

                DataSource.InboundWorkflow = lWorkFlow;
            }
            else
            {
                lWorkFlow = Callflow.GetByID(DataSource.InboundRoutingWorkflowRefID);
                // A reference to a workflow that cannot be loaded, or that loads with an empty ID,
                // is reset to Guid.Empty and the method calls itself. The second call takes the
                // creation branch, so the recursion goes only one level deep.
                if (lWorkFlow == null || lWorkFlow.ID == Guid.Empty)
                {
                    DataSource.InboundRoutingWorkflowRefID = Guid.Empty;
                    InitInboundRouting();
                    return;
                }

                DataSource.InboundWorkflow = lWorkFlow;
            }
        }

    }
}

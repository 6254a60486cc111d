/*
 * Manages part of the media server page: it makes sure the outbound routing and agent greeting
 * callflows exist, finishes loading the SMDR options tab when it is first shown, lets the user
 * pick a site or computer from browse dialogs, and runs the fix-it action on a background worker.
 * Each Init method either creates a new workflow and stores its ID on DataSource, or loads the
 * callflow the stored ID refers to. The fix-it path runs across three handlers: the click starts
 * the worker and opens a modal progress form, DoWork calls Fix, and the completion handler closes
 * the form and reports any captured message.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Callflow = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// Summary description for ICP3300MediaServerPage.
	/// </summary>
    public partial class ICP3300MediaServerPage : MediaServerBasePage
    {
        protected void InitOutboundRouting()
        {
            Callflow wf;
            // An empty reference means there is no outbound callflow yet, so a new one is created
            // with an empty name and m_OutboundWorkflowType, and its ID is kept both in
            // m_newOutboundCallflowId and on DataSource.
            if (DataSource.OutboundRoutingWorkflowRefID == Guid.Empty)
            {
                wf = this.AddNewWorkflow(string.Empty, m_OutboundWorkflowType);
                m_newOutboundCallflowId = wf.ID;
                DataSource.OutboundRoutingWorkflowRefID = m_newOutboundCallflowId;
                DataSource.OutboundWorkflow = wf;
            }
            else
            {
                wf = Callflow.GetByID(DataSource.OutboundRoutingWorkflowRefID);
                // A reference that loads as null or with an empty ID is cleared first, so the
                // recursive call takes the create branch and the recursion goes only one level
                // deep.
                if ((wf == null) || (wf.ID == Guid.Empty))
                {
                    DataSource.OutboundRoutingWorkflowRefID = Guid.Empty;
                    InitOutboundRouting();
                    return;
                }
                DataSource.OutboundWorkflow = wf;
            }
        }

        protected void InitAgentGreeting()
        {
            Callflow wf;
            if (DataSource.AgentGreetingWorkflowRefID == Guid.Empty)
            {
                wf = this.AddNewWorkflow(DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingWorkflow);
                // AddNewWorkflow can return null here, and then the reference stays empty and no
                // greeting workflow is attached.
                if (wf != null)
                {
                    m_newAgentGreetingId = wf.ID;
                    DataSource.AgentGreetingWorkflowRefID = m_newAgentGreetingId;
                    DataSource.AgentGreetingWorkflow = wf;
                }
            }
            else
            {
                wf = Callflow.GetByID(DataSource.AgentGreetingWorkflowRefID);
                // This works like the outbound case: a stale reference is cleared, and the single
                // recursive call then creates a fresh greeting workflow.
                if ((wf == null) || (wf.ID == Guid.Empty))
                {
                    DataSource.AgentGreetingWorkflowRefID = Guid.Empty;
                    InitAgentGreeting();
                    return;                    
                }
                DataSource.AgentGreetingWorkflow = wf;
            }
        }

        private void tabControlCCS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            initializeSMDROptionsPage();
            // initializeSMDROptionsPage runs before the flag is reset. Leaving the SMDR tab sets
            // the flag to true and entering it sets the flag to false. So each return to the tab,
            // after leaving it, makes the next initialize call run Validate again.
            mSmdrOptionsPage.IsPartiallyLoaded = m_smdrOptionsTabPartiallyLoaded = tabControlCCS.SelectedTab != tabPageAdvSMDROptions;
        }

        private void initializeSMDROptionsPage()
        {
            // All three conditions must hold: the page is still flagged as partially loaded, the
            // System tab is selected in the main tab control, and the SMDR options tab is selected
            // in the CCS tab control.
            if (m_smdrOptionsTabPartiallyLoaded && tabControlMain.SelectedTab == tabPageSystem && tabControlCCS.SelectedTab == tabPageAdvSMDROptions)
            {
                if (mSmdrOptionsPage != null)
                {
                    mSmdrOptionsPage.IsPartiallyLoaded = false;
                    m_smdrOptionsTabPartiallyLoaded = false;
                }
                if (DataSource != null)
                {
                    // DataSource is validated once the full SMDR options page is shown.
                    DataSource.Validate();
                }
            }
        }

        private void OnLaunchCountrySelectionDialog(object aSender, System.EventArgs aArgs)
        {
            LaunchCountrySelectionDialog();
        }

        private void entityCollectionSite_LaunchSelectionDialog(object sender, System.EventArgs e)
        {
            // This opens a dialog that lists sites by their Name column. Multi-select is turned
            // off below, so at most one site is returned.
            using (BrowseEntityCollectionDialog browseDialogs = new BrowseEntityCollectionDialog(Resources.SelectSiteTitle, new string[] { Sites.Properties.Name.Name }))
            {
                // When a site is already assigned, it is pre-checked and checked rows are sorted
                // first, so the current choice shows at the top.
                if (DataSource.GetSite() != null)
                {
                    browseDialogs.GroupingFilteredpagedList.CheckEntity(DataSource.GetSite().ID);
                    browseDialogs.GroupingFilteredpagedList.SortByChecked = true;
                }
                browseDialogs.SetDataSource<SiteCollection, Sites>(Sites.New());
                browseDialogs.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browseDialogs.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (browseDialogs.ShowDialog() == DialogResult.OK)
                {
                    Sites site = (Sites)browseDialogs.GetSelectedRecord();
                    // If no record comes back after OK, Guid.Empty is written to both the control
                    // and DataSource, which clears the site.
                    Guid value = site == null ? Guid.Empty : site.ID;

                    this.entityCollectionSite.Value = value;
                    DataSource.SiteRefId = value;
                }
            }
        }

        /// <summary>
        /// Launches the area code browser
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void OnLaunchAreaSelectionDialog(object aSender, System.EventArgs aArgs)
        {
            LaunchAreaSelectionDialog();
        }

        /// <summary>
        /// Launches the computer name picker for the media server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void entityCollectionComputerName_LaunchSelectionDialog(object sender, System.EventArgs e)
        {
            using (BrowseEntityCollectionDialog browse = new BrowseEntityCollectionDialog(Resources.SelectComputer, new string[] { Computer.Properties.Name.Name }))
            {
                // The currently assigned computer is pre-checked and sorted to the top before the
                // data source is attached.
                browse.GroupingFilteredpagedList.CheckEntity(DataSource.ComputerRefID);
                browse.GroupingFilteredpagedList.SortByChecked = true;
                browse.SetDataSource<ComputerCollection, Computer>(Computer.New());
                browse.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browse.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (browse.ShowDialog() == DialogResult.OK)
                {
                    Computer computer = (Computer)browse.GetSelectedRecord();
                    Guid value = computer == null ? Guid.Empty : computer.ID;

                    entityCollectionComputerName.Value = value;
                    DataSource.ComputerRefID = value;
                }
            }
            // The text is refreshed whether or not the dialog was accepted.
            entityCollectionComputerName.RefreshText();
        }

        private void RefreshHistoricalButtonState()
        {
            // The button is enabled only while the server is not historical.
            btnMakeHistorical.Enabled = !DataSource.IsHistorical;
        }

        private void btnMakeHistorical_Click(object sender, System.EventArgs e)
        {
            MakeHistorical();
            // The button state is refreshed after MakeHistorical, so that it reflects the new
            // historical state.
            RefreshHistoricalButtonState();
        }

        /// <summary>
        /// Clears the result message and error icon.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPassword_Enter(object sender, System.EventArgs e)
        {
            // Entering the password box clears the previous test-connection text and its error
            // icon.
            mTestConnectionResultLabel.Text = string.Empty;

            mTestResultError.SetError(mTestConnectionResultLabel, string.Empty);
        }

        private void txtConfirmPassword_TextChanged(object sender, System.EventArgs e)
        {
            // Editing the confirmation password clears the previous test-connection result in the
            // same way.
            mTestConnectionResultLabel.Text = string.Empty;
            mTestResultError.SetError(mTestConnectionResultLabel, string.Empty);
        }

        protected override void informationBarControl_FixItClicked(object sender, EventArgs e)
        {
            // The IsBusy guard keeps a second click from calling RunWorkerAsync while a run is
            // still going, which BackgroundWorker does not allow.
            if (!mFixItWorker.IsBusy)
            {
                mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.None, false, true);
                mLoadingProgressForm.LoadingStatusMessage = Resources.ApplyingChanges;
                mLoadingProgressForm.Text = Resources.ApplyingChanges;
                // The worker is started before ShowDialog because ShowDialog blocks here until the
                // completion handler hides the form.
                mFixItWorker.RunWorkerAsync();
                mLoadingProgressForm.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
            }
        }

        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Fix runs on the worker thread.
                DataSource.Fix();
            }
            catch (COSException exception)
            {
                // Only a COSException is caught, and its message becomes the result. Any other
                // exception reaches the completion handler as e.Error.
                e.Result = exception.Message;
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (mLoadingProgressForm != null)
            {
                mLoadingProgressForm.Hide();
                mLoadingProgressForm.Dispose();
            }

            // A warning is shown only for a captured COSException message. Errors of other types
            // are not reported here.
            if (e.Error == null && e.Result != null)
            {
                MessageBox.Show(this, e.Result.ToString(), Resources.ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void chkIgnoreSecLine_CheckedChanged(object sender, EventArgs e)
        {
            // The warning appears only when the box is unchecked outside of data binding, so
            // loading values does not prompt the user.
            if (!this.BindingSuspended && !chkIgnoreSecLine.Checked)
            {
                DialogResult dr = MessageBox.Show(Resources.IgnoreAgentSecondaryLineActivityWarningMesage,
                                                                Resources.IgnoreAgentSecondaryLineActivityHeader,
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Warning,
                                                                MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.No)
                {
                    // The handler is detached while the box is set back to checked, so this change
                    // does not re-enter the handler and prompt again, and it is then reattached.
                    this.chkIgnoreSecLine.CheckedChanged -= new EventHandler(this.chkIgnoreSecLine_CheckedChanged);
                    this.chkIgnoreSecLine.Checked = true;
                    this.chkIgnoreSecLine.CheckedChanged += new EventHandler(this.chkIgnoreSecLine_CheckedChanged);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before the base class
            // cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

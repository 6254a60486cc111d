/*
 * Base page for quick-setup forms that take a numeric start and end plus a prefix and postfix,
 * validate them as they change, and run a setup call on a background worker. A derived page sets
 * mQuickSetupFunc, mQuickSetupInfo and optionally mQuickSetupStatusMessage, then calls base
 * RunButtonClicked. That method shows a progress dialog while the call runs, and on success passes
 * the response to populateGrid, which refreshes the active tab's category page and reports either
 * failures or completion. Text changes and visibility changes feed UpdateValidationStatus, which
 * enables or disables the run button.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using Csla.Validation;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Controls;
using Csla;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;
    public partial class QuickSetupBasePage : DataPageBase
    {
        /// <summary>
        /// Work run on the background thread; a derived page must assign it before calling base
        /// RunButtonClicked.
        /// </summary>
        protected Func<IQuickSetupInfo, QuickSetUpResponse> mQuickSetupFunc;
        /// <summary>
        /// Argument passed to mQuickSetupFunc, built by the derived page from the text boxes.
        /// </summary>
        protected IQuickSetupInfo mQuickSetupInfo;
        protected string mQuickSetupStatusMessage = Resources.Loading;
        /// <summary>
        /// pnlTab height recorded on the first resize, restored whenever the content container
        /// shows a vertical scrollbar.
        /// </summary>
        private int m_orgHeight;
        bool m_init;

        public QuickSetupBasePage() : this(true) { }

        public QuickSetupBasePage(bool initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }

        public override void LoadState()
        {
            base.LoadState();
            unhookBrokenRulePopupEvents();
        }

        protected override void ControlChanged(object sender, EventArgs e)
        {
            UpdateValidationStatus((Control)sender);
        }

        protected void UpdateValidationStatus(Control lControl)
        {
            // A change that passes its own check still re-checks the start/end order through
            // txtStart, so editing the prefix cannot re-enable Run while start exceeds end.
            ValidationError lError = CheckValidationRules(lControl) ?? CheckValidationRules(txtStart);
            ToggleRunButton(lError);
            UpdateInformationBar(lError);
        }

        protected virtual ValidationError CheckValidationRules(Control aControl)
        {
            if(aControl.Tag != null)
            {
				if(aControl.Tag.ToString() == "Start" ||aControl.Tag.ToString() =="End")
				{

					// Empty text is replaced with "0" by QuickSetupBasePage_TextChanged, so both
					// boxes hold a number here; start 10 and end 5 gives an error and disables
					// Run.
					if(Convert.ToInt64(txtStart.Text) > Convert.ToInt64(txtEnd.Text))
					{
						return new ValidationError(Resources.Invalid_StartEnd, 
							ValidationError.RuleSeverity.Error);
					}
					return null;
				}
            }
            
            // Controls not tagged Start or End fall through to the dialable check.
            return ValidateTextAsDialable(aControl);
        }

        private static ValidationError ValidateTextAsDialable(Control aControl)
        {
            var lArgs = CommonRules.DialableValidator("Text", new Range(Range.RangeTypes.Infinite));

            // Only a control tagged "Dialable" is tested against the pattern; any other tag, or no
            // tag, passes.
            if ((aControl.Tag != null) && (aControl.Tag.ToString() == "Dialable") &&
                (!CommonRules.RegExMatch(aControl, lArgs)))
            {
                return new ValidationError(Resources.ErrorDialablePrePostFix, ValidationError.RuleSeverity.Error);
            }

            return null;
        }

        private void ToggleRunButton(ValidationError aError)
        {
            btnRun.Enabled = (aError == null);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            RunButtonClicked(sender, e);
        }

        protected override void hookEvents()
        {
            txtStart.TextChanged += QuickSetupBasePage_TextChanged;
            txtEnd.TextChanged += QuickSetupBasePage_TextChanged;
            base.hookEvents();
            // Removing these handlers after base.hookEvents undoes any hover and leave
            // subscription the base has just made.
            informationBarControl.MouseHover -= new EventHandler(this.InformationBarControl_MouseHover);
            informationBarControl.MouseLeave -= new EventHandler(this.InformationBarControl_MouseLeave);
        }

        protected override void unhookEvents()
        {
            txtStart.TextChanged -= QuickSetupBasePage_TextChanged;
            txtEnd.TextChanged -= QuickSetupBasePage_TextChanged;
            base.unhookEvents();
        }

        protected virtual void RunButtonClicked(object sender, EventArgs e)
        {
            LoadingProgressForm lProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, true);
            var lAsyncWorker = new BackgroundWorker {WorkerSupportsCancellation = true };
            try
            {
                // Captured before the work starts so the results go to the tab that was active
                // when Run was pressed.
                Tab lActiveTab = App.ActiveTab;
                lAsyncWorker.DoWork += (aSender, aArgs) =>
                {
                    try
                    {
                        aArgs.Result = mQuickSetupFunc(mQuickSetupInfo);

                    }
                    catch (System.Exception exc)
                    {
                        Logger.Log(this, exc);
                        // Marking the run cancelled makes the completion handler skip populateGrid
                        // after a logged exception.
                        aArgs.Cancel = true;
                    }
                };

                lAsyncWorker.RunWorkerCompleted += (aSender, aArgs) =>
                {
                    // The lambda captures the variable, which finally sets to null, so this check
                    // covers a completion that arrives after cleanup.
                    if (lProgressForm != null)
                    {
                        // Hiding the modal progress form ends its ShowDialog call below.
                        lProgressForm.Hide();
                        lProgressForm.BackgroundWorkerThreadCompletedEventArgs = aArgs;
                    }
                    if (!aArgs.Cancelled)
                    {
                        var lResponse = aArgs.Result as QuickSetUpResponse;
                        if (lResponse != null)
                        {
                           
                            populateGrid(lResponse, lActiveTab);
                        }
                    }
                };
                lProgressForm.LoadingStatusMessage = mQuickSetupStatusMessage;
                lAsyncWorker.RunWorkerAsync();
                // Blocks here until the completion handler hides the form.
                lProgressForm.ShowDialog(App.ApplicationContext.MainForm);
            }
            finally
            {
                // Runs even if showing the dialog throws, so the progress form is always closed
                // and disposed.
                lProgressForm.RunningInBackgrounWorkerThread = false;
                lProgressForm.Close();
                lProgressForm.Dispose();
                lProgressForm = null;
            }
        }

        protected static void populateGrid(QuickSetUpResponse response, Tab ActiveTab)
        {
            ((DataSplitLayoutPageBase)ActiveTab.Page).CategoryPage.Refresh();
            // Any failed record shows the failure list instead of the completion message.
            if (response.FailedRecordCount > 0)
            {
                QuickSetupFailureForm lFailureForm = new QuickSetupFailureForm();
                lFailureForm.PopulateListView(response);
                lFailureForm.ShowDialog(App.ApplicationContext.MainForm);
                lFailureForm.Dispose();
            }
            else
            {
                MessageBox.Show(Resources.QuickSetupCompleted, Resources.QuickSetupCompletedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected void QuickSetupBasePage_TextChanged(object sender, EventArgs e)
        {
            // Setting the text to "0" raises TextChanged again, which validates the new value
            // before this call validates it once more.
            if (((Syncfusion.Windows.Forms.Tools.IntegerTextBox)sender).Text == string.Empty)
            {
                ((Syncfusion.Windows.Forms.Tools.IntegerTextBox)sender).Text ="0";
            }
            ControlChanged(sender, e);
        }

        protected virtual void QuickSetupBasePage_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                // Validating on show puts the Run button and information bar in step with the
                // values already in the boxes.
                UpdateValidationStatus(txtStart);
            }
        }

        private void QuickSetupBasePage_Resize(object sender, EventArgs e)
        {
            // Only the first resize records the original height, because m_init is set at the end
            // of this method.
            if (!m_init)
            {
                m_orgHeight = pnlTab.Height;
            }
            if (!panelContentContainer.VerticalScroll.Visible)
            {
                // Without a scrollbar the tab panel fills the space left below the general panel
                // and header; container 400, general 120 and header 60 give 400 - 120 - 60 + 17 =
                // 337.
                pnlTab.Height = (panelContentContainer.Height) - (pnlGeneral.Height) - kryptonHeader.Height + 17;
            }
            else
            { 
                pnlTab.Height = m_orgHeight;         
            }
            m_init = true;
        }
    }
}

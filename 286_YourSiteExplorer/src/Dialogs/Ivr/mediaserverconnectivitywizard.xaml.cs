/*
 * Runs a three-page wizard that checks SIP connectivity between this application and a media
 * server, first inbound and then outbound, before the routing page lets the dialog finish. Each
 * direction has its own state value, and every change to it is followed by a matching Update
 * method that enables or hides the controls for that state. The dialable-number text boxes move a
 * direction from entry to setup. Button handlers start a BackgroundWorker that sends a
 * SIPConnectionVerificationCommand through the CSLA DataPortal, and the worker's completion
 * handler sets the next state from the returned ConnectionTestResult. The user's Yes/No answer
 * after a test call decides Complete or Failed, and leaving a page whose test is not Complete
 * needs confirmation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Syncfusion.Windows.Tools.Controls;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// Interaction logic for MediaServerConnectivityWizard.xaml
    /// </summary>
    public partial class MediaServerConnectivityWizard : Window
    {
        /// <summary>
        /// Steps of the inbound test: enter a number, push a test dial plan entry to the server,
        /// then ask the user whether the test call arrived. DialableEntry is 0, so it is also the
        /// default value of the property.
        /// </summary>
        private enum InboundTestState
        {
            DialableEntry = 0,
            TestSetup,
            TestSetupInProg,
            TestSetupFailure,
            TestCall,
            Complete,
            Failed
        }

        /// <summary>
        /// Steps of the outbound test. It has no setup stage: the server is asked to place the call
        /// directly, and the user then confirms whether it rang.
        /// </summary>
        private enum OutboundTestState
        {
            DialableEntry = 0,
            TestCall,
            TestCallInProg,
            Complete,
            Failed
        }

        /// <summary>
        /// Server under test, given to the constructor. Its ID goes into both commands, and its
        /// IPAddress and FKGateway choose the outbound dial string.
        /// </summary>
        private SIPMediaServer mSipMediaServer;
        /// <summary>
        /// Runs the inbound setup command off the UI thread. RunWorkerAsync throws if the worker is
        /// still busy, so the button that starts it is disabled while the request is in progress.
        /// </summary>
        private BackgroundWorker InboundInitWorker = new BackgroundWorker();
        /// <summary>
        /// Runs the outbound test command off the UI thread. The run button is disabled while it is
        /// busy, which keeps RunWorkerAsync from being called twice.
        /// </summary>
        private BackgroundWorker OutboundTestWorker = new BackgroundWorker();

        private InboundTestState InTestState { get; set; }
        private OutboundTestState OutTestState { get; set; }

        public MediaServerConnectivityWizard(SIPMediaServer sipMediaServer)
        {
            InitializeComponent();

            mSipMediaServer = sipMediaServer;

            // Both directions start at number entry, so the initial Update calls below show only
            // the first group of each page as enabled.
            InTestState = InboundTestState.DialableEntry;
            OutTestState = OutboundTestState.DialableEntry;

            // Handlers are attached once here, before any click can call RunWorkerAsync. Attaching
            // them again would run each command twice.
            InboundInitWorker.DoWork += InboundInitWorker_DoWork;
            InboundInitWorker.RunWorkerCompleted += InboundInitWorker_RunWorkerCompleted;

            OutboundTestWorker.DoWork += OutboundTestWorker_DoWork;
            OutboundTestWorker.RunWorkerCompleted += OutboundTestWorker_RunWorkerCompleted;

            UpdateWizardButtonStates();
            UpdateInboundControlStates();
            UpdateOutboundControlStates();
        }

        #region Wizard utility methods/event handlers

        private void UpdateWizardButtonStates()
        {
            // Back is off on the inbound page, Next is off on the routing page, and Finish is on
            // only there, so the wizard can close with success only from the routing page.
            Wizard.BackEnabled = (Wizard.SelectedWizardPage != InboundPage);
            Wizard.NextEnabled = (Wizard.SelectedWizardPage != RoutingPage);
            Wizard.FinishEnabled = (Wizard.SelectedWizardPage == RoutingPage);
        }

        private void UpdateInboundControlStates()
        {
            // Each case sets the whole group of inbound controls, so the display does not depend
            // on the previous state. btnInboundInit is not set in DialableEntry, TestCall or
            // Complete and keeps whatever value it had last.
            switch (InTestState)
            {
                case InboundTestState.DialableEntry:
                {
                    gbIn1.IsEnabled = true;
                    gbIn2.IsEnabled = false;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Hidden;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }

                case InboundTestState.TestSetup:
                {
                    gbIn1.IsEnabled = true;
                    gbIn2.IsEnabled = true;
                    btnInboundInit.IsEnabled = true;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Hidden;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }

                // While the setup request runs, the number box is locked so the entry sent to the
                // server cannot change, and the progress bar spins.
                case InboundTestState.TestSetupInProg:
                {
                    gbIn1.IsEnabled = false;
                    gbIn2.IsEnabled = true;
                    btnInboundInit.IsEnabled = false;
                    pgbInboundInit.IsIndeterminate = true;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Hidden;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }

                // A setup that did not return Success keeps both the number and setup groups
                // editable, so the user can correct the number or retry. The setup-failure message
                // and its help link are shown.
                case InboundTestState.TestSetupFailure:
                {
                    gbIn1.IsEnabled = true;
                    gbIn2.IsEnabled = true;
                    btnInboundInit.IsEnabled = true;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Visible;
                    tbInboundInitFailed.Visibility = Visibility.Visible;
                    break;
                }

                // Setup succeeded. Only the third group, where the user says whether the test call
                // arrived, is enabled.
                case InboundTestState.TestCall:
                {
                    gbIn1.IsEnabled = false;
                    gbIn2.IsEnabled = false;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = true;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Hidden;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }

                case InboundTestState.Complete:
                {
                    gbIn1.IsEnabled = false;
                    gbIn2.IsEnabled = false;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Visible;
                    tbInboundFailed.Visibility = Visibility.Hidden;
                    tbInboundFailed_Link.Visibility = Visibility.Hidden;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }

                // The user said the call did not arrive. Input and setup are re-enabled for
                // another attempt, and the general failure message is shown with the help link.
                case InboundTestState.Failed:
                {
                    gbIn1.IsEnabled = true;
                    gbIn2.IsEnabled = true;
                    btnInboundInit.IsEnabled = true;
                    pgbInboundInit.IsIndeterminate = false;
                    gbIn3.IsEnabled = false;
                    tbInboundComplete.Visibility = Visibility.Hidden;
                    tbInboundFailed.Visibility = Visibility.Visible;
                    tbInboundFailed_Link.Visibility = Visibility.Visible;
                    tbInboundInitFailed.Visibility = Visibility.Hidden;
                    break;
                }
            }
        }

        private void UpdateOutboundControlStates()
        {
            // Like the inbound switch, each case sets the full group of outbound controls.
            // btnOutboundRunTest is set only in TestCall, TestCallInProg and Failed.
            switch (OutTestState)
            {
                case OutboundTestState.DialableEntry:
                {
                    gbOut1.IsEnabled = true;
                    gbOut2.IsEnabled = false;
                    gbOut3.IsEnabled = false;
                    tbOutboundComplete.Visibility = Visibility.Hidden;
                    tbOutboundFailed.Visibility = Visibility.Hidden;
                    tbOutboundFailed_Link.Visibility = Visibility.Hidden;
                    break;
                }

                case OutboundTestState.TestCall:
                {
                    gbOut1.IsEnabled = true;
                    gbOut2.IsEnabled = true;
                    btnOutboundRunTest.IsEnabled = true;
                    gbOut3.IsEnabled = false;
                    tbOutboundComplete.Visibility = Visibility.Hidden;
                    tbOutboundFailed.Visibility = Visibility.Hidden;
                    tbOutboundFailed_Link.Visibility = Visibility.Hidden;
                    break;
                }

                // The call has been requested. Number entry and the run button are locked, and
                // only the Yes/No confirmation group is enabled.
                case OutboundTestState.TestCallInProg:
                {
                    gbOut1.IsEnabled = false;
                    gbOut2.IsEnabled = false;
                    btnOutboundRunTest.IsEnabled = false;
                    gbOut3.IsEnabled = true;
                    tbOutboundComplete.Visibility = Visibility.Hidden;
                    tbOutboundFailed.Visibility = Visibility.Hidden;
                    tbOutboundFailed_Link.Visibility = Visibility.Hidden;
                    break;
                }

                case OutboundTestState.Complete:
                {
                    gbOut1.IsEnabled = false;
                    gbOut2.IsEnabled = false;
                    gbOut3.IsEnabled = false;
                    tbOutboundComplete.Visibility = Visibility.Visible;
                    tbOutboundFailed.Visibility = Visibility.Hidden;
                    tbOutboundFailed_Link.Visibility = Visibility.Hidden;
                    break;
                }

                case OutboundTestState.Failed:
                {
                    gbOut1.IsEnabled = true;
                    gbOut2.IsEnabled = true;
                    btnOutboundRunTest.IsEnabled = true;
                    gbOut3.IsEnabled = false;
                    tbOutboundComplete.Visibility = Visibility.Hidden;
                    tbOutboundFailed.Visibility = Visibility.Visible;
                    tbOutboundFailed_Link.Visibility = Visibility.Visible;
                    break;
                }
            }
        }

        private void InboundDialable_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only non-empty text moves the test forward. Clearing the box does not return the
            // state to DialableEntry, and typing in the Failed state resets it to TestSetup, which
            // hides the failure messages.
            if (!String.IsNullOrEmpty(InboundDialable.Text))
            {
                InTestState = InboundTestState.TestSetup;
                UpdateInboundControlStates();
            }
        }

        private void OutboundDialable_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same rule for outbound: non-empty text enables the run button, and an empty box
            // leaves the state unchanged.
            if (!String.IsNullOrEmpty(OutboundDialable.Text))
            {
                OutTestState = OutboundTestState.TestCall;
                UpdateOutboundControlStates();
            }
        }

        private void InboundInitWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Argument is the (server ID, command string) tuple built in btnInboundInit_Click.
            // This runs on a worker thread and must not touch controls.
            Tuple<Guid, string> args = (Tuple<Guid, string>)e.Argument;

            // Executes the verification command with the Inbound action and passes its Result back
            // to the UI thread through e.Result.
            ConnectionTestResult result = DataPortal.Execute<SIPConnectionVerificationCommand>(
                                                new SIPConnectionVerificationCommand(args.Item1, args.Item2, SIPConnectionEnumAction.Inbound)).Result;

            e.Result = result;
        }

        private void InboundInitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called on the thread that started the worker, here the UI thread, so controls can be
            // updated. Success moves on to the test call, and any other result counts as a setup
            // failure.
            ConnectionTestResult result = (ConnectionTestResult)e.Result;

            if (result == ConnectionTestResult.Success)
            {
                InTestState = InboundTestState.TestCall;
            }
            else
            {
                InTestState = InboundTestState.TestSetupFailure;
            }

            UpdateInboundControlStates();
        }

        private void OutboundTestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Argument is the (server ID, originate string) tuple built in OnTestOutboundClick.
            Tuple<Guid, string> args = (Tuple<Guid, string>)e.Argument;

            ConnectionTestResult result = DataPortal.Execute<SIPConnectionVerificationCommand>(
                                                new SIPConnectionVerificationCommand(args.Item1, args.Item2, SIPConnectionEnumAction.Outbound)).Result;

            e.Result = result;
        }

        private void OutboundTestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Success keeps the state at TestCallInProg so the user can confirm whether the phone
            // rang. Any other result returns to number entry and shows an error box.
            ConnectionTestResult result = (ConnectionTestResult)e.Result;

            if (result == ConnectionTestResult.Success)
            {
                OutTestState = OutboundTestState.TestCallInProg;
            }
            else
            {
                OutTestState = OutboundTestState.DialableEntry;
                MessageBox.Show(this, Properties.Resources.Dlg_MSCW_MsgBx_OutboundTestError,
                                      Properties.Resources.Dlg_MSCW_MsgBx_OutboundTestError_Title,
                                      MessageBoxButton.OK,
                                      MessageBoxImage.Error);
            }

            UpdateOutboundControlStates();
        }

        private void OnTestOutboundClick(object sender, RoutedEventArgs e)
        {
            // The state is set before the worker starts, so the button is disabled before a second
            // click could reach RunWorkerAsync.
            OutTestState = OutboundTestState.TestCallInProg;
            UpdateOutboundControlStates();

            String URL = String.Format("originate?sofia/internal/{0}@{1}%20&park",
                                       OutboundDialable.Text,
                                       mSipMediaServer.IPAddress.Split(new Char[] { ',' }).FirstOrDefault());

            // When the server has a gateway, the direct-address string is replaced by one that
            // routes through the gateway by name. With gateway "gw1" and number 1001 it becomes
            // "originate?sofia/gateway/gw1/1001%20&park".
            if(mSipMediaServer.FKGateway != Guid.Empty)
            {
                var gateway = Gateway.GetByID(mSipMediaServer.FKGateway);

                URL = String.Format("originate?sofia/gateway/{0}/{1}%20&park",
                                        gateway.Name,
                                        OutboundDialable.Text);
            }

            OutboundTestWorker.RunWorkerAsync(new Tuple<Guid, string>(mSipMediaServer.ID, URL));
        }

        private void btnInboundInit_Click(object sender, RoutedEventArgs e)
        {
            // Locks the number and the setup button before the request is sent, so the expression
            // pushed to the server matches the text shown.
            InTestState = InboundTestState.TestSetupInProg;
            UpdateInboundControlStates();

            // Updates the server's public dial plan entry TestInboundConnection. The same number
            // is used for both the old and new expression, for example
            // oldexpression=1001&newexpression=1001.
            var aCallData = String.Format("?DialPlanConfiguration Action=Update&oldname=TestInboundConnection&oldexpression={0}&newname=TestInboundConnection&newexpression={0}&dialplan=public",
                                          InboundDialable.Text);

            InboundInitWorker.RunWorkerAsync(new Tuple<Guid, String>(mSipMediaServer.ID, aCallData));
        }

        private void btnInboundYes_Click(object sender, RoutedEventArgs e)
        {
            // The user confirmed the inbound call arrived. Complete is the only inbound state that
            // lets the user leave this page without the skip prompt.
            InTestState = InboundTestState.Complete;
            UpdateInboundControlStates();
            UpdateWizardButtonStates();
        }

        private void btnInboundNo_Click(object sender, RoutedEventArgs e)
        {
            // The user reported the inbound call did not arrive. Setup is re-enabled so the test
            // can be repeated.
            InTestState = InboundTestState.Failed;
            UpdateInboundControlStates();
            UpdateWizardButtonStates();
        }

        private void btnOutboundYes_Click(object sender, RoutedEventArgs e)
        {
            // The outbound call was confirmed, which lets the user leave the outbound page without
            // a prompt.
            OutTestState = OutboundTestState.Complete;
            UpdateOutboundControlStates();
            UpdateWizardButtonStates();
        }

        private void btnOutboundNo_Click(object sender, RoutedEventArgs e)
        {
            // The user reported the outbound call failed. Number entry and the run button are
            // enabled again for a retry.
            OutTestState = OutboundTestState.Failed;
            UpdateOutboundControlStates();
            UpdateWizardButtonStates();
        }

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window, which only works when it was opened with
            // ShowDialog. Cancel works the same way with false.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ConsultKB_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help page in the default browser. Both failure links on the test pages are
            // wired to this handler.
            Process.Start("https://support.example/");
        }

        private void Wizard_SelectedPageChanged(object sender, RoutedEventArgs e)
        {
            // After a page change the control groups are synced again, and the Back, Next and
            // Finish buttons are recalculated for the new page.
            UpdateWizardButtonStates();
            UpdateInboundControlStates();
            UpdateOutboundControlStates();
        }

        private void Wizard_SelectedPageChanging(object sender, WizardPageSelectionChangeEventArgs e)
        {
            // Only user-driven page changes are checked. Back also counts, so leaving an
            // unfinished test page in either direction asks first.
            if (e.Cause == WizardPageSelectionChangeCause.UserInitiated)
            {
                if (     ((Wizard.SelectedWizardPage == InboundPage) && (InTestState != InboundTestState.Complete))
                      || ((Wizard.SelectedWizardPage == OutboundPage) && (OutTestState != OutboundTestState.Complete)))
                {
                    // Only an explicit Yes lets the move happen. No, Cancel or closing the box
                    // keeps the wizard on the current page.
                    if ( MessageBox.Show(this, Properties.Resources.Dlg_MSCW_MsgBx_SkipTest,
                                               Properties.Resources.Dlg_MSCW_MsgBx_SkipTest_Title,
                                               MessageBoxButton.YesNoCancel,
                                               MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        #endregion

    }
}

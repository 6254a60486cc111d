using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;

namespace jaltaRen.WinForms.Wizards.Common {

    // Form for notifying logged in users who are using the DM that they must close the application to apply an update.
    public partial class InUseDialog : Form {

        Dictionary<string, string> processes;
        List<String> processesInUse;
        /// <summary>
        /// True only while Ctrl+Alt is held in the process list. While set, the dialog closes as OK
        /// without killing anything.
        /// </summary>
        bool skip=false;

        // Form constructor to check for running processes.
        public InUseDialog(Dictionary<string, string> processes) {
            // Initialize the form
            InitializeComponent();
            processesInUse = new List<string>();

            this.processes = processes;            
        }


        // Constructor to support subclassing for designer use.
        public InUseDialog() {
            // Initialize the form
            InitializeComponent();
        }


        // Checks to see if any of the processes are running. Displays process in list and closes the form once none are still open.
        private void CheckForInUseProcesses() {
            // The bypass writes "true" to dmode and closes. The polling below is then skipped.
            if(skip) {
                DialogResult = DialogResult.OK;
                using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey32Bit("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise")) key.SetValue("dmode", "true", RegistryValueKind.String);
                
                Close();
                return;
                
            }
            // clear processes if any are running
            processesInUse.Clear();
            // The list is rebuilt from scratch on each poll, so ended processes drop out.
            PollForProcesses();
            // if we have any process in use
            if (processesInUse.Count > 0) {
                // set or reset the datasource of the list box.
                lbProcesses.DataSource = null;
                lbProcesses.DataSource = processesInUse;
            } else {
                // there are no more process in use.
                // bug out and close.
                DialogResult = DialogResult.OK;

				// The registry key is opened in its 32-bit view. A missing key or value leaves
				// DMODE null, and nothing is written.
				var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey32Bit("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise");
				
				var DMODE = regKey != null ? (string)regKey.GetValue("dmode") : null;
				if (regKey != null) regKey.Dispose();

				// Any stored dmode is reset to "false" once no watched process remains.
				if (!string.IsNullOrEmpty(DMODE))
				{
					using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey32Bit("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise")) key.SetValue("dmode", "false", RegistryValueKind.String);
				}

				Close();
            }
        }
        
        // Looks through running processes to see if any are running that we want to shut down.
        public List<string> PollForProcesses() {
            foreach (Process process in Process.GetProcesses()) {
                // Matching is exact on ProcessName, with no ".exe". The dictionary value is the
                // name shown to the user.
                if(processes.ContainsKey(process.ProcessName)) {
                    // Format "Display (Id)" is parsed back in BtnEndSelectedClick, e.g. "Agent
                    // (4120)" yields 4120.
                    processesInUse.Add(String.Format("{0} ({1})",processes[process.ProcessName], process.Id));
                }
            }
            return processesInUse;
        }

        // Forces a process to end.
        private static void KillProcess(int processID) {
            try {
                Process p = Process.GetProcessById(processID);
                p.Kill();
                // Waits one second per kill so the process can exit before the next poll.
                Thread.Sleep(1000);
            }
            catch (Exception e) {
                // Failures, including a process that has already exited, are only reported. The
                // caller carries on either way.
                MessageBox.Show("Unexpected error: " + e, "no id available", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #region User controls

        void BtnRetryClick(object sender, EventArgs e) {
            CheckForInUseProcesses();
        }

        void BtnEndSelectedClick(object sender, EventArgs e) {
            if (lbProcesses.SelectedIndex == -1) {
                MessageBox.Show("Please select a process to terminate.", "process not selected", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            } else {
                try {
                    // Splitting "Agent (4120)" on brackets gives the id at index 1. A display name
                    // containing "(" would shift it.
                    KillProcess(Convert.ToInt32(lbProcesses.SelectedItem.ToString().Split('(', ')')[1]));
                }
                catch (FormatException) {
                    MessageBox.Show("Could not extract id from selected process", "no id available", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception) {
                    MessageBox.Show("Unexpected error: " + exception, "no id available", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            // Rechecks even after a failed kill so the list stays current.
            CheckForInUseProcesses();
        }

        void BtnEndAllClick(object sender, EventArgs e) {
            // While the bypass keys are held nothing is killed, and the check below closes the
            // dialog.
            if (!skip) {
                foreach (Process process in Process.GetProcesses()) {
                    if (processes.ContainsKey(process.ProcessName)) {
                        KillProcess(process.Id);
                    }
                }
            }
            CheckForInUseProcesses();
        }

        // Recheck for processes when the form is loaded.
        void Form1Load(object sender, EventArgs e) {
            CheckForInUseProcesses();
            // The timer starts after the first check, then polls every five seconds until the
            // dialog closes.
            refreshTimer.Start();
        }

        void BtnCancelClick(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }




        #endregion

        private void refreshTimer_Tick(object sender, EventArgs e) {
            CheckForInUseProcesses();
        }

        private void lbProcesses_KeyDown(object sender, KeyEventArgs e) {
            // Both Ctrl and Alt must be down to arm the bypass. Releasing either key disarms it.
            if (e.Alt == true && e.Control == true) {
                skip = true;
            }
        }

        private void lbProcesses_KeyUp(object sender, KeyEventArgs e) {
            if (e.Alt == true || e.Control == true) {
                skip = false;
            }
        }
    }
}

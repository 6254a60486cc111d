/*
 * Shows the process's log file in a read-only text box and reloads it each time the controller
 * raises Changed. Data comes from LogMonitorController.GetLog. Change notifications can arrive off
 * the UI thread, so they are marshalled back before the text box is touched. The IClientForm
 * members only hold error states or raise events to subscribers; GetContextMenu returns null.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// Summary description for LogMonitor.
    /// </summary>
    public class LogMonitor : WindowsFormView, IClientForm
    {
        private TextBox txtOutput;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created empty once in the constructor and returned as is through ErrorStates.
        /// </summary>
        readonly ClientFormErrorStateCollection m_errorStates;
        public LogMonitor()
        {
            InitializeComponent();
            m_errorStates = new ClientFormErrorStateCollection();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new ResourceManager(typeof(LogMonitor));
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtOutput
            // 
            this.txtOutput.AccessibleDescription = ((string)(resources.GetObject("txtOutput.AccessibleDescription")));
            this.txtOutput.AccessibleName = ((string)(resources.GetObject("txtOutput.AccessibleName")));
            this.txtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtOutput.Anchor")));
            this.txtOutput.AutoSize = ((bool)(resources.GetObject("txtOutput.AutoSize")));
            this.txtOutput.BackColor = System.Drawing.Color.White;
            this.txtOutput.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtOutput.BackgroundImage")));
            this.txtOutput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtOutput.Dock")));
            this.txtOutput.Enabled = ((bool)(resources.GetObject("txtOutput.Enabled")));
            this.txtOutput.Font = ((System.Drawing.Font)(resources.GetObject("txtOutput.Font")));
            this.txtOutput.ForeColor = System.Drawing.Color.Black;
            this.txtOutput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtOutput.ImeMode")));
            this.txtOutput.Location = ((System.Drawing.Point)(resources.GetObject("txtOutput.Location")));
            this.txtOutput.MaxLength = ((int)(resources.GetObject("txtOutput.MaxLength")));
            this.txtOutput.Multiline = ((bool)(resources.GetObject("txtOutput.Multiline")));
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.PasswordChar = ((char)(resources.GetObject("txtOutput.PasswordChar")));
            this.txtOutput.ReadOnly = true;
            this.txtOutput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtOutput.RightToLeft")));
            this.txtOutput.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtOutput.ScrollBars")));
            this.txtOutput.Size = ((System.Drawing.Size)(resources.GetObject("txtOutput.Size")));
            this.txtOutput.TabIndex = ((int)(resources.GetObject("txtOutput.TabIndex")));
            this.txtOutput.Text = resources.GetString("txtOutput.Text");
            this.txtOutput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtOutput.TextAlign")));
            this.txtOutput.Visible = ((bool)(resources.GetObject("txtOutput.Visible")));
            this.txtOutput.WordWrap = ((bool)(resources.GetObject("txtOutput.WordWrap")));
            // 
            // LogMonitor
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.txtOutput);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "LogMonitor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.LogMonitor_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private LogMonitorController MontiorController
        {
            get
            {
                // Returns null if the view's Controller is not a LogMonitorController; BindData
                // and LogMonitor_Load depend on it being one.
                return Controller as LogMonitorController;
            }
        }

        private void BindData()
        {
            string text = MontiorController.GetLog();
            // Keeps only the tail of the log that fits. With MaxLength 32767 and 40000 characters,
            // diff is 7233 and the last 32767 characters are kept. When the lengths are equal,
            // diff is 0 and nothing is cut.
            if (text.Length >= txtOutput.MaxLength)
            {
                int diff = text.Length - txtOutput.MaxLength;
                text = text.Substring(diff, txtOutput.MaxLength);
            }
            txtOutput.Text = text;
            // Places the caret at the end and scrolls to it, so the newest lines are in view.
            txtOutput.Select(txtOutput.Text.Length, 0);
            txtOutput.ScrollToCaret();
        }

        private void LogMonitor_Load(object sender, System.EventArgs e)
        {
            // Loads the current text before subscribing, so the first display does not have to
            // wait for a file change.
            BindData();
            MontiorController.Changed += new FileChangedEventHandler(MontiorController_Changed);
        }

        private void MontiorController_Changed(object sender, System.EventArgs e)
        {
            // The Changed event can be raised on a non-UI thread; BeginInvoke queues BindData on
            // the form's thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(BindData));
                return;
            }
            BindData();
        }
        #region IClientForm Members

        /// <summary>
        /// Raises BringClientFormToFront with this form, but only when it has subscribers.
        /// </summary>
        public void FireBringClientToFront()
        {
            if (BringClientFormToFront != null)
                BringClientFormToFront(this);
        }

        public ClientFormErrorStateCollection ErrorStates
        {
            get { return m_errorStates; }
        }

        public event StartNewTaskHandler OnStartNewTask;

        public object GetContextMenu()
        {
            return null;
        }

        public void DestroyClientForm()
        {

        }

        #endregion

        #region IClientForm Members


        public event BringToFrontHanlder BringClientFormToFront;

        public void FireOnStartNewTask(object sender, string navGraph, object args)
        {
            if (OnStartNewTask != null)
                OnStartNewTask(sender, navGraph, args);
        }

        #endregion
    }
}

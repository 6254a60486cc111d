// The management console view (SolnoVanForm's Management button starts its task,
// ManagementConsoleTask; ConfigurationControl and FileConversionControl sit two levels below it
// and reach its controller and state through their parent's parent): a panel that holds the
// user control that the controller names, starting with ConfigurationControl.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Management
{
    public class ManagementConsole : WindowsFormView
    {
        private readonly Panel m_controlPanel;

        public ManagementConsole()
        {
            m_controlPanel = new Panel { Dock = DockStyle.Fill };
            Controls.Add(m_controlPanel);
            ClientSize = new Size(560, 420);
            Text = "Management Console";
        }

        public ManagementController ManagementController
        {
            get { return Controller as ManagementController; }
        }

        public ManagementState ManagementState
        {
            get { return ManagementController.ManagementState; }
        }

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            base.Initialize(args, settings);
            ManagementController.LoadUserControl += OnLoadUserControl;
            ManagementController.FireLoadUserControl(typeof(ConfigurationControl));
        }

        private void OnLoadUserControl(object sender, LoadUserControlEventArgs e)
        {
            var control = (Control)Activator.CreateInstance(e.ControlType);
            control.Dock = DockStyle.Fill;
            var shown = new Control[m_controlPanel.Controls.Count];
            m_controlPanel.Controls.CopyTo(shown, 0);
            m_controlPanel.Controls.Clear();
            foreach (Control old in shown)
            {
                old.Dispose();
            }
            m_controlPanel.Controls.Add(control);
            var dynamicControl = control as IDynamicUserControl;
            if (dynamicControl != null)
            {
                dynamicControl.Initialize();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (ManagementController != null)
            {
                ManagementController.LoadUserControl -= OnLoadUserControl;
            }
            base.OnFormClosed(e);
        }
    }
}

using System;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls
{
    public class cLoader : UserControl       
    {        
        private System.ComponentModel.IContainer components = null;

        public cLoader()
            : base()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception) { }
        }

        private void cLoader_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (ActivateDebug) jaltaRen.WinForms.Controls.Inspectors.Common.configureLogging(jaltaRen.Framework.Common.Logging.Logger.DetailedLogger.GetUserPersonalLogDirectory() + @"\" + this.ControlType.ToString() + ".log");                                
                Type t = System.Reflection.Assembly.LoadFrom(this.ServerLocation + "/CCMWEB/NoTouch/Inspectors/jaltaRen.WinForms.Controls.Inspectors.dll").GetType("jaltaRen.WinForms.Controls." + this.ControlType);

                jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus eLg = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.LoginProcess(this.ServerLocation, false, null, null);
                if (eLg != jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                {
                    MessageBox.Show(string.Format("EnterpriseServices Login Failure {0} at {1}", eLg, ServerLocation), "Login Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Control foo = (Control)Activator.CreateInstance(t);
                this.Controls.Add(foo);

                this.Controls[this.ControlType].Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Failed to load {0} from {1}: {2}", ControlType, ServerLocation, ex.Message), "Load Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public string ServerLocation { get; set; }
        public string ControlType { get; set; }
        public bool ActivateDebug { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cLoader));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "cLoader";
            this.Load += new System.EventHandler(this.cLoader_Load);
            this.ResumeLayout(false);
        }
    }
}

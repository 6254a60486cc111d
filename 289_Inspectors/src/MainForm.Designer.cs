using jaltaRen.WinForms.Controls;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Main.
    /// </summary>
    partial class MainForm
    {
        private TabControl mTabControl;
        private TabPage mAcdInspectorTab;
        private TabPage mSmdrInspectorTab;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="aDisposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        private Control_ACDInspector control_ACDInspector1;
        private Control_SMDRInspector control_SMDRInspector1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.mTabControl = new TabControl();
            this.mSmdrInspectorTab = new TabPage();
            this.mAcdInspectorTab = new TabPage();
            this.control_SMDRInspector1 = new jaltaRen.WinForms.Controls.Control_SMDRInspector();
            this.control_ACDInspector1 = new jaltaRen.WinForms.Controls.Control_ACDInspector();
            this.mTabControl.SuspendLayout();
            this.mSmdrInspectorTab.SuspendLayout();
            this.mAcdInspectorTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mSmdrInspectorTab);
            this.mTabControl.Controls.Add(this.mAcdInspectorTab);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // mSmdrInspectorTab
            // 
            this.mSmdrInspectorTab.Controls.Add(this.control_SMDRInspector1);
            resources.ApplyResources(this.mSmdrInspectorTab, "mSmdrInspectorTab");
            this.mSmdrInspectorTab.Name = "mSmdrInspectorTab";
            // 
            // mAcdInspectorTab
            // 
            this.mAcdInspectorTab.Controls.Add(this.control_ACDInspector1);
            resources.ApplyResources(this.mAcdInspectorTab, "mAcdInspectorTab");
            this.mAcdInspectorTab.Name = "mAcdInspectorTab";
            // 
            // control_SMDRInspector1
            // 
            this.control_SMDRInspector1.ActivateDebug = false;
            resources.ApplyResources(this.control_SMDRInspector1, "control_SMDRInspector1");
            this.control_SMDRInspector1.Name = "control_SMDRInspector1";
            // 
            // control_ACDInspector1
            // 
            this.control_ACDInspector1.ActivateDebug = false;
            resources.ApplyResources(this.control_ACDInspector1, "control_ACDInspector1");
            this.control_ACDInspector1.Name = "control_ACDInspector1";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTabControl);
            this.Name = "MainForm";
            this.mTabControl.ResumeLayout(false);
            this.mSmdrInspectorTab.ResumeLayout(false);
            this.mAcdInspectorTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    } // of class MainForm
} // of namespace Inspectors

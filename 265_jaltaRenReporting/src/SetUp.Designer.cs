using System;
namespace jaltaRen.Reporting
{
    partial class SetUp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool m_hideDialog;

        public bool HideWindow
        {
            get
            {
                return m_hideDialog;
            }
            set
            {
                m_hideDialog = value;
            }
        }
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            HideWindow = chk_Show.Checked;

            if (rdo_Existing.Checked)
            {
                Model.StartType = Enum.enums.eStartType.ExistingReport;
            }
            else if (rdo_New.Checked)
            {
                Model.StartType = Enum.enums.eStartType.NewReport;
            }
            else if (rdo_RunReport.Checked)
            {
                Model.StartType = Enum.enums.eStartType.RunReport;
            }
            else if (rdo_Template.Checked)
            {
                Model.StartType = Enum.enums.eStartType.TemplateReport;
            }

            this.Close();
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public Models.DesignerModel Model
        {
            get
            {
                return Models.DesignerModel.Instance();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUp));
            this.pnl_SetUp = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.rdo_Template = new System.Windows.Forms.RadioButton();
            this.rdo_RunReport = new System.Windows.Forms.RadioButton();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.chk_Show = new System.Windows.Forms.CheckBox();
            this.lbl_Welcome = new System.Windows.Forms.Label();
            this.rdo_Existing = new System.Windows.Forms.RadioButton();
            this.rdo_New = new System.Windows.Forms.RadioButton();
            this.pnl_SetUp.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_SetUp
            // 
            this.pnl_SetUp.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.FromArgb(194,217,240));
            this.pnl_SetUp.BorderColor = System.Drawing.Color.FromArgb(216,228,248);
            this.pnl_SetUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_SetUp.Controls.Add(this.rdo_Template);
            this.pnl_SetUp.Controls.Add(this.rdo_RunReport);
            this.pnl_SetUp.Controls.Add(this.btn_Ok);
            this.pnl_SetUp.Controls.Add(this.chk_Show);
            this.pnl_SetUp.Controls.Add(this.lbl_Welcome);
            this.pnl_SetUp.Controls.Add(this.rdo_Existing);
            this.pnl_SetUp.Controls.Add(this.rdo_New);
            resources.ApplyResources(this.pnl_SetUp, "pnl_SetUp");
            this.pnl_SetUp.Name = "pnl_SetUp";
            // 
            // rdo_Template
            // 
            this.rdo_Template.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rdo_Template, "rdo_Template");
            this.rdo_Template.Name = "rdo_Template";
            this.rdo_Template.UseVisualStyleBackColor = false;
            // 
            // rdo_RunReport
            // 
            this.rdo_RunReport.BackColor = System.Drawing.Color.Transparent;
            this.rdo_RunReport.Checked = true;
            resources.ApplyResources(this.rdo_RunReport, "rdo_RunReport");
            this.rdo_RunReport.Name = "rdo_RunReport";
            this.rdo_RunReport.TabStop = true;
            this.rdo_RunReport.UseVisualStyleBackColor = false;
            // 
            // btn_Ok
            // 
            resources.ApplyResources(this.btn_Ok, "btn_Ok");
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // chk_Show
            // 
            this.chk_Show.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chk_Show, "chk_Show");
            this.chk_Show.Name = "chk_Show";
            this.chk_Show.UseVisualStyleBackColor = false;
            // 
            // lbl_Welcome
            // 
            this.lbl_Welcome.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbl_Welcome, "lbl_Welcome");
            this.lbl_Welcome.Name = "lbl_Welcome";
            // 
            // rdo_Existing
            // 
            this.rdo_Existing.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rdo_Existing, "rdo_Existing");
            this.rdo_Existing.Name = "rdo_Existing";
            this.rdo_Existing.UseVisualStyleBackColor = false;
            // 
            // rdo_New
            // 
            this.rdo_New.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rdo_New, "rdo_New");
            this.rdo_New.Name = "rdo_New";
            this.rdo_New.UseVisualStyleBackColor = false;
            // 
            // SetUp
            // 
            this.AcceptButton = this.btn_Ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_SetUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SetUp";
            this.pnl_SetUp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.GradientPanel pnl_SetUp;
        private System.Windows.Forms.RadioButton rdo_Existing;
        private System.Windows.Forms.RadioButton rdo_New;
        private System.Windows.Forms.CheckBox chk_Show;
        private System.Windows.Forms.Label lbl_Welcome;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.RadioButton rdo_Template;
        private System.Windows.Forms.RadioButton rdo_RunReport;
    }
}

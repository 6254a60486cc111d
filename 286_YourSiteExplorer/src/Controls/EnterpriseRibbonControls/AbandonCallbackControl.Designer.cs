namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    partial class AbandonCallbackControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbandonCallbackControl));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.kcbEnable = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.escDefWorkflow = new EntitySelectionControl();
            this.escDefQueue = new EntitySelectionControl();
            this.cbaAllowShortAbandon = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblDefaultQueue = new System.Windows.Forms.Label();
            this.lblDefaultWorkflow = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.superToolTipAbandonCallbacks = new Syncfusion.Windows.Forms.Tools.SuperToolTip((System.Windows.Forms.Control)null);
            this.components.Add(this.superToolTipAbandonCallbacks);
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbaAllowShortAbandon)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            this.tlpMain.Controls.Add(this.kcbEnable, 0, 0);
            this.tlpMain.Controls.Add(this.escDefWorkflow, 2, 1);
            this.tlpMain.Controls.Add(this.escDefQueue, 2, 2);
            this.tlpMain.Controls.Add(this.cbaAllowShortAbandon, 1, 0);
            this.tlpMain.Controls.Add(this.lblDefaultQueue, 1, 2);
            this.tlpMain.Controls.Add(this.lblDefaultWorkflow, 1, 1);
            this.tlpMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpMain.Name = "tlpMain";
            // 
            // kcbEnable
            // 
            this.kcbEnable.Checked = true;
            this.kcbEnable.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kcbEnable, "kcbEnable");
            this.kcbEnable.Name = "kcbEnable";
            this.tlpMain.SetRowSpan(this.kcbEnable, 3);
            toolTipInfo1.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text");
            toolTipInfo1.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Footer.Hidden = true;
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Footer.Text = resources.GetString("resource.Text1");
            toolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text2");
            toolTipInfo1.Separator = false;
            this.superToolTipAbandonCallbacks.SetToolTip(this.kcbEnable, toolTipInfo1);
            this.kcbEnable.Values.Text = resources.GetString("kcbEnable.Values.Text");
            // 
            // escDefWorkflow
            // 
            resources.ApplyResources(this.escDefWorkflow, "escDefWorkflow");
            this.escDefWorkflow.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.escDefWorkflow.BackColor = System.Drawing.Color.Transparent;
            this.escDefWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.escDefWorkflow.Name = "escDefWorkflow";
            this.escDefWorkflow.ShowClearButton = false;
            toolTipInfo2.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Body.Text = resources.GetString("resource.Text3");
            toolTipInfo2.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Text = resources.GetString("resource.Text4");
            this.superToolTipAbandonCallbacks.SetToolTip(this.escDefWorkflow, toolTipInfo2);
            // 
            // escDefQueue
            // 
            resources.ApplyResources(this.escDefQueue, "escDefQueue");
            this.escDefQueue.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.escDefQueue.BackColor = System.Drawing.Color.Transparent;
            this.escDefQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.escDefQueue.Name = "escDefQueue";
            this.escDefQueue.ShowClearButton = false;
            toolTipInfo3.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo3.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Body.Text = resources.GetString("resource.Text5");
            toolTipInfo3.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo3.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo3.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Text = resources.GetString("resource.Text6");
            this.superToolTipAbandonCallbacks.SetToolTip(this.escDefQueue, toolTipInfo3);
            // 
            // cbaAllowShortAbandon
            // 
            this.tlpMain.SetColumnSpan(this.cbaAllowShortAbandon, 2);
            this.cbaAllowShortAbandon.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cbaAllowShortAbandon, "cbaAllowShortAbandon");
            this.cbaAllowShortAbandon.MetroColor = System.Drawing.Color.Empty;
            this.cbaAllowShortAbandon.Name = "cbaAllowShortAbandon";
            this.cbaAllowShortAbandon.ThemesEnabled = false;
            toolTipInfo4.Body.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo4.Body.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo4.Body.Text = resources.GetString("resource.Text7");
            toolTipInfo4.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo4.Footer.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo4.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo4.Header.ForeColor = System.Drawing.SystemColors.ControlText;
            toolTipInfo4.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo4.Header.Text = resources.GetString("resource.Text8");
            this.superToolTipAbandonCallbacks.SetToolTip(this.cbaAllowShortAbandon, toolTipInfo4);
            // 
            // lblDefaultQueue
            // 
            resources.ApplyResources(this.lblDefaultQueue, "lblDefaultQueue");
            this.lblDefaultQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDefaultQueue.Name = "lblDefaultQueue";
            // 
            // lblDefaultWorkflow
            // 
            resources.ApplyResources(this.lblDefaultWorkflow, "lblDefaultWorkflow");
            this.lblDefaultWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDefaultWorkflow.Name = "lblDefaultWorkflow";
            // 
            // AbandonCallbackControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpMain);
            this.Name = "AbandonCallbackControl";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbaAllowShortAbandon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton kcbEnable;
        private EntitySelectionControl escDefWorkflow;
        private EntitySelectionControl escDefQueue;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv cbaAllowShortAbandon;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTipAbandonCallbacks;
        private System.Windows.Forms.Label lblDefaultWorkflow;
        private System.Windows.Forms.Label lblDefaultQueue;
    }
}

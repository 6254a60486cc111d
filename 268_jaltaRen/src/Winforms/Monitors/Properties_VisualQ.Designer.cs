namespace jaltaRen.WinForms.Monitors
{
	partial class Properties_VisualQ
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_VisualQ));
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.colorEditInvalidBackground = new DevExpress.XtraEditors.ColorEdit();
            this.colorEditInvalidFore = new DevExpress.XtraEditors.ColorEdit();
            this.colorEditTransferedBackground = new DevExpress.XtraEditors.ColorEdit();
            this.colorEditTransferedFore = new DevExpress.XtraEditors.ColorEdit();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // colorEditInvalidBackground
            // 
            resources.ApplyResources(this.colorEditInvalidBackground, "colorEditInvalidBackground");
            this.colorEditInvalidBackground.BackgroundImage = null;
            this.colorEditInvalidBackground.Name = "colorEditInvalidBackground";
            this.colorEditInvalidBackground.Properties.AccessibleDescription = null;
            this.colorEditInvalidBackground.Properties.AccessibleName = null;
            this.colorEditInvalidBackground.Properties.AutoHeight = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.AutoHeight")));
            this.colorEditInvalidBackground.Properties.Buttons[0].Width = 10;
            this.colorEditInvalidBackground.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.AutoComplete")));
            this.colorEditInvalidBackground.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.BeepOnError")));
            this.colorEditInvalidBackground.Properties.Mask.EditMask = resources.GetString("colorEditInvalidBackground.Properties.Mask.EditMask");
            this.colorEditInvalidBackground.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.IgnoreMaskBlank")));
            this.colorEditInvalidBackground.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.MaskType")));
            this.colorEditInvalidBackground.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.PlaceHolder")));
            this.colorEditInvalidBackground.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.SaveLiteral")));
            this.colorEditInvalidBackground.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.ShowPlaceHolders")));
            this.colorEditInvalidBackground.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorEditInvalidBackground.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorEditInvalidBackground.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
            // 
            // colorEditInvalidFore
            // 
            resources.ApplyResources(this.colorEditInvalidFore, "colorEditInvalidFore");
            this.colorEditInvalidFore.BackgroundImage = null;
            this.colorEditInvalidFore.Name = "colorEditInvalidFore";
            this.colorEditInvalidFore.Properties.AccessibleDescription = null;
            this.colorEditInvalidFore.Properties.AccessibleName = null;
            this.colorEditInvalidFore.Properties.AutoHeight = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.AutoHeight")));
            this.colorEditInvalidFore.Properties.Buttons[0].Width = 10;
            this.colorEditInvalidFore.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorEditInvalidFore.Properties.Mask.AutoComplete")));
            this.colorEditInvalidFore.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.Mask.BeepOnError")));
            this.colorEditInvalidFore.Properties.Mask.EditMask = resources.GetString("colorEditInvalidFore.Properties.Mask.EditMask");
            this.colorEditInvalidFore.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.Mask.IgnoreMaskBlank")));
            this.colorEditInvalidFore.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorEditInvalidFore.Properties.Mask.MaskType")));
            this.colorEditInvalidFore.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorEditInvalidFore.Properties.Mask.PlaceHolder")));
            this.colorEditInvalidFore.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.Mask.SaveLiteral")));
            this.colorEditInvalidFore.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.Mask.ShowPlaceHolders")));
            this.colorEditInvalidFore.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorEditInvalidFore.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorEditInvalidFore.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
            // 
            // colorEditTransferedBackground
            // 
            resources.ApplyResources(this.colorEditTransferedBackground, "colorEditTransferedBackground");
            this.colorEditTransferedBackground.BackgroundImage = null;
            this.colorEditTransferedBackground.Name = "colorEditTransferedBackground";
            this.colorEditTransferedBackground.Properties.AccessibleDescription = null;
            this.colorEditTransferedBackground.Properties.AccessibleName = null;
            this.colorEditTransferedBackground.Properties.AutoHeight = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.AutoHeight")));
            this.colorEditTransferedBackground.Properties.Buttons[0].Width = 10;
            this.colorEditTransferedBackground.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.AutoComplete")));
            this.colorEditTransferedBackground.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.BeepOnError")));
            this.colorEditTransferedBackground.Properties.Mask.EditMask = resources.GetString("colorEditTransferedBackground.Properties.Mask.EditMask");
            this.colorEditTransferedBackground.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.IgnoreMaskBlank")));
            this.colorEditTransferedBackground.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.MaskType")));
            this.colorEditTransferedBackground.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.PlaceHolder")));
            this.colorEditTransferedBackground.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.SaveLiteral")));
            this.colorEditTransferedBackground.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.ShowPlaceHolders")));
            this.colorEditTransferedBackground.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorEditTransferedBackground.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorEditTransferedBackground.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
            // 
            // colorEditTransferedFore
            // 
            resources.ApplyResources(this.colorEditTransferedFore, "colorEditTransferedFore");
            this.colorEditTransferedFore.BackgroundImage = null;
            this.colorEditTransferedFore.Name = "colorEditTransferedFore";
            this.colorEditTransferedFore.Properties.AccessibleDescription = null;
            this.colorEditTransferedFore.Properties.AccessibleName = null;
            this.colorEditTransferedFore.Properties.AutoHeight = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.AutoHeight")));
            this.colorEditTransferedFore.Properties.Buttons[0].Width = 10;
            this.colorEditTransferedFore.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorEditTransferedFore.Properties.Mask.AutoComplete")));
            this.colorEditTransferedFore.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.Mask.BeepOnError")));
            this.colorEditTransferedFore.Properties.Mask.EditMask = resources.GetString("colorEditTransferedFore.Properties.Mask.EditMask");
            this.colorEditTransferedFore.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.Mask.IgnoreMaskBlank")));
            this.colorEditTransferedFore.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorEditTransferedFore.Properties.Mask.MaskType")));
            this.colorEditTransferedFore.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorEditTransferedFore.Properties.Mask.PlaceHolder")));
            this.colorEditTransferedFore.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.Mask.SaveLiteral")));
            this.colorEditTransferedFore.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.Mask.ShowPlaceHolders")));
            this.colorEditTransferedFore.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorEditTransferedFore.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorEditTransferedFore.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
            // 
            // Properties_VisualQ
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.colorEditTransferedFore);
            this.Controls.Add(this.colorEditTransferedBackground);
            this.Controls.Add(this.colorEditInvalidFore);
            this.Controls.Add(this.colorEditInvalidBackground);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Font = null;
            this.Name = "Properties_VisualQ";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.ColorEdit colorEditInvalidBackground;
        private DevExpress.XtraEditors.ColorEdit colorEditInvalidFore;
        private DevExpress.XtraEditors.ColorEdit colorEditTransferedBackground;
        private DevExpress.XtraEditors.ColorEdit colorEditTransferedFore;
	}
}

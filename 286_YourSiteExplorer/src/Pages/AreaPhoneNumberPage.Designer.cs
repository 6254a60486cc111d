namespace YourSiteExplorer.Pages
{
  partial class AreaPhoneNumberPage
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblAreaCode;
    private System.Windows.Forms.Label lblCountry;
    private System.Windows.Forms.TextBox txtAreaCityNumber;
    private System.Windows.Forms.Label lblAreaNumber;
    private System.Windows.Forms.TextBox txtAreaCityName;
    private YourSiteExplorer.Controls.EntityCollectionControl mSelectCountryControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label lblTimeZone;
    private System.Windows.Forms.ComboBox comboBoxTimeZone;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaPhoneNumberPage));
      this.lblAreaCode = new System.Windows.Forms.Label();
      this.lblCountry = new System.Windows.Forms.Label();
      this.txtAreaCityName = new System.Windows.Forms.TextBox();
      this.txtAreaCityNumber = new System.Windows.Forms.TextBox();
      this.lblAreaNumber = new System.Windows.Forms.Label();
      this.mSelectCountryControl = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.lblTimeZone = new System.Windows.Forms.Label();
      this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
      this.pnlPhoneNumberControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
      this.panelContentContainer.SuspendLayout();
      this.panelBaseHeader.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlPhoneNumberControl
      // 
      this.pnlPhoneNumberControl.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.pnlPhoneNumberControl, "pnlPhoneNumberControl");
      // 
      // mSyncIncompleteTimer
      // 
      this.mSyncIncompleteTimer.Enabled = false;
      // 
      // kryptonHeader
      // 
      resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
      this.kryptonHeader.Name = "kryptonHeader";
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
      this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
      this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
      this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
      // 
      // informationBarControl
      // 
      this.informationBarControl.FixItVisible = true;
      resources.ApplyResources(this.informationBarControl, "informationBarControl");
      // 
      // panelContentContainer
      // 
      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
      // 
      // panelBaseHeader
      // 
      resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
      this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
      this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
      // 
      // lblAreaCode
      // 
      resources.ApplyResources(this.lblAreaCode, "lblAreaCode");
      this.lblAreaCode.Name = "lblAreaCode";
      // 
      // lblCountry
      // 
      resources.ApplyResources(this.lblCountry, "lblCountry");
      this.lblCountry.Name = "lblCountry";
      // 
      // txtAreaCityName
      // 
      resources.ApplyResources(this.txtAreaCityName, "txtAreaCityName");
      this.txtAreaCityName.Name = "txtAreaCityName";
      this.txtAreaCityName.Tag = "AreaName";
      // 
      // txtAreaCityNumber
      // 
      resources.ApplyResources(this.txtAreaCityNumber, "txtAreaCityNumber");
      this.txtAreaCityNumber.Name = "txtAreaCityNumber";
      this.txtAreaCityNumber.Tag = "AreaCityNumber";
      // 
      // lblAreaNumber
      // 
      resources.ApplyResources(this.lblAreaNumber, "lblAreaNumber");
      this.lblAreaNumber.Name = "lblAreaNumber";
      // 
      // mSelectCountryControl
      // 
      resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
      this.mSelectCountryControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
      this.mSelectCountryControl.CustomHandlingOfClear = false;
      this.mSelectCountryControl.Name = "mSelectCountryControl";
      this.mSelectCountryControl.ShowClearButton = false;
      this.mSelectCountryControl.ShowClearButtonOnDisabled = false;
      this.mSelectCountryControl.ShowLaunchButtonOnDisabled = false;
      this.mSelectCountryControl.Tag = "CountryCodeRefId";
      this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblCountry, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtAreaCityNumber, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.mSelectCountryControl, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtAreaCityName, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblAreaNumber, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblAreaCode, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblTimeZone, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.comboBoxTimeZone, 1, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // lblTimeZone
      // 
      resources.ApplyResources(this.lblTimeZone, "lblTimeZone");
      this.lblTimeZone.Name = "lblTimeZone";
      // 
      // comboBoxTimeZone
      // 
      resources.ApplyResources(this.comboBoxTimeZone, "comboBoxTimeZone");
      this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxTimeZone.FormattingEnabled = true;
      this.comboBoxTimeZone.Name = "comboBoxTimeZone";
      // 
      // AreaPhoneNumberPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "AreaPhoneNumberPage";
      this.pnlPhoneNumberControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
      this.panelContentContainer.ResumeLayout(false);
      this.panelBaseHeader.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}

namespace YourSiteExplorer.Pages
{
  partial class CityPhoneNumberPage
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblCountry;
    private System.Windows.Forms.Label lblAreaCode;
    private System.Windows.Forms.Label lblCityExchange;
    private System.Windows.Forms.TextBox txtCityExchangeCode;
    private System.Windows.Forms.TextBox txtCityName;
    private System.Windows.Forms.Label lblCityName;
    private YourSiteExplorer.Controls.EntityCollectionControl mSelectCountryControl;
    private YourSiteExplorer.Controls.EntityCollectionControl mSelectAreaControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CityPhoneNumberPage));
      this.lblCountry = new System.Windows.Forms.Label();
      this.lblAreaCode = new System.Windows.Forms.Label();
      this.lblCityExchange = new System.Windows.Forms.Label();
      this.txtCityExchangeCode = new System.Windows.Forms.TextBox();
      this.txtCityName = new System.Windows.Forms.TextBox();
      this.lblCityName = new System.Windows.Forms.Label();
      this.mSelectCountryControl = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.mSelectAreaControl = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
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
      // mUpdateInformationBarTimer
      // 
      this.mUpdateInformationBarTimer.Enabled = false;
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
      // panelContentContainer
      // 
      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
      // 
      // panelBaseHeader
      // 
      this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
      this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
      // 
      // lblCountry
      // 
      resources.ApplyResources(this.lblCountry, "lblCountry");
      this.lblCountry.Name = "lblCountry";
      // 
      // lblAreaCode
      // 
      resources.ApplyResources(this.lblAreaCode, "lblAreaCode");
      this.lblAreaCode.Name = "lblAreaCode";
      // 
      // lblCityExchange
      // 
      resources.ApplyResources(this.lblCityExchange, "lblCityExchange");
      this.lblCityExchange.Name = "lblCityExchange";
      // 
      // txtCityExchangeCode
      // 
      resources.ApplyResources(this.txtCityExchangeCode, "txtCityExchangeCode");
      this.txtCityExchangeCode.Name = "txtCityExchangeCode";
      this.txtCityExchangeCode.Tag = "CityExchangeCode";
      // 
      // txtCityName
      // 
      resources.ApplyResources(this.txtCityName, "txtCityName");
      this.txtCityName.Name = "txtCityName";
      this.txtCityName.Tag = "CityName";
      // 
      // lblCityName
      // 
      resources.ApplyResources(this.lblCityName, "lblCityName");
      this.lblCityName.Name = "lblCityName";
      // 
      // mSelectCountryControl
      // 
      resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
      this.mSelectCountryControl.CustomHandlingOfClear = false;
      this.mSelectCountryControl.Name = "mSelectCountryControl";
      this.mSelectCountryControl.ShowClearButton = false;
      this.mSelectCountryControl.ShowClearButtonOnDisabled = false;
      this.mSelectCountryControl.ShowLaunchButtonOnDisabled = false;
      this.mSelectCountryControl.Tag = "CountryCodeRefId";
      this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
      // 
      // mSelectAreaControl
      // 
      resources.ApplyResources(this.mSelectAreaControl, "mSelectAreaControl");
      this.mSelectAreaControl.CustomHandlingOfClear = false;
      this.mSelectAreaControl.Name = "mSelectAreaControl";
      this.mSelectAreaControl.ShowClearButton = false;
      this.mSelectAreaControl.ShowClearButtonOnDisabled = false;
      this.mSelectAreaControl.ShowLaunchButtonOnDisabled = false;
      this.mSelectAreaControl.Tag = "AreaCodeRefId";
      this.mSelectAreaControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchAreaSelectionDialog);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblCountry, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.txtCityExchangeCode, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.txtCityName, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.mSelectAreaControl, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblAreaCode, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.mSelectCountryControl, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblCityName, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblCityExchange, 0, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // CityPhoneNumberPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CityPhoneNumberPage";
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

/*
 * Builds a quick-setup page that collects a numeric range, a prefix and postfix, a primary and a
 * failover media server, and a real-time monitoring flag, then creates agent groups in bulk. The
 * two server selection dialogs store the chosen entities in fields, and the primary's entity also
 * narrows the choices both dialogs offer. Pressing Run first requires a primary server and a range
 * that no existing agent group's numeric Reporting value falls inside. It then fills
 * mQuickSetupInfo and mQuickSetupFunc before handing off to the base page. A queue setup group
 * with a SIP address preview and a schedule picker is wired up, but LoadState hides it.
 */
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
  public class AgentGroupQuickSetupPage : QuickSetupBasePage
  {
    /// <summary>
    /// Primary server entity last chosen in its dialog. It pre-checks that row when the dialog
    /// reopens, and on a saved record, if it is a Callator5000 server, it limits both server
    /// dialogs to its cluster.
    /// </summary>
    MediaServerBase mMediaServer = null;
    /// <summary>
    /// Failover server entity last chosen. It is only read to pre-check its row when the failover
    /// dialog reopens.
    /// </summary>
    MediaServerBase mFailOverMediaServer = null;
    /// <summary>
    /// Set from the same selected schedule as ucBusinessSchedule.Value, or Guid.Empty when the
    /// dialog returns no record.
    /// </summary>
    Guid m_BusinessHoursRefId = Guid.Empty;

    #region Designer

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
      // The designer container is released only on an explicit Dispose(true) call; base.Dispose
      // still runs in every case.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout, text and sizes come from the resource file through ApplyResources. The heading set
    /// here from AnswerByPosition is replaced whenever updateHeader runs.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentGroupQuickSetupPage));
      this.mTabControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
      this.mGeneralTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
      this.grpQueueQuickSetup = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.lblBusinessSchedule = new System.Windows.Forms.Label();
      this.ucBusinessSchedule = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.txtSipDomain = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblSipAddressPreview = new System.Windows.Forms.Label();
      this.txtQueueBaseDN = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.chkCreateQueues = new System.Windows.Forms.CheckBox();
      this.ucFailOverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.mGeneralPanel = new System.Windows.Forms.TableLayoutPanel();
      this.mMediaServerLabel = new System.Windows.Forms.Label();
      this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.ucFailOverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
      this.label1 = new System.Windows.Forms.Label();
      this.checkBoxRealTimeMonitoring = new System.Windows.Forms.CheckBox();
      this.pnlTab.SuspendLayout();
      this.panelContentContainer.SuspendLayout();
      this.mTabControl.SuspendLayout();
      this.mGeneralTab.SuspendLayout();
      this.mGeneralPanel.SuspendLayout();
      this.grpQueueQuickSetup.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlGeneral
      // 
      resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
      // 
      // btnRun
      // 
      resources.ApplyResources(this.btnRun, "btnRun");
      // 
      // pnlTab
      // 
      this.pnlTab.Controls.Add(this.mTabControl);
      resources.ApplyResources(this.pnlTab, "pnlTab");
      this.pnlTab.Controls.SetChildIndex(this.mTabControl, 0);
      // 
      // kryptonHeader
      // 
      resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
      this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
      this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
      this.kryptonHeader.Values.Image = null;
      // 
      // informationBarControl
      // 
      resources.ApplyResources(this.informationBarControl, "informationBarControl");
      // 
      // panelContentContainer
      // 
      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
      // 
      // mTabControl
      // 
      resources.ApplyResources(this.mTabControl, "mTabControl");
      this.mTabControl.Controls.Add(this.mGeneralTab);
      this.mTabControl.Name = "mTabControl";
      this.mTabControl.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
      this.mTabControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
      // 
      // mGeneralTab
      // 
      resources.ApplyResources(this.mGeneralPanel, "mGeneralPanel");
      this.mGeneralTab.Controls.Add(this.mGeneralPanel);
      this.mGeneralTab.Controls.Add(this.grpQueueQuickSetup);
      this.mGeneralTab.Controls.Add(this.ucFailOverMediaServer);
      this.mGeneralTab.Controls.Add(this.ucMediaServer);
      this.mGeneralTab.Controls.Add(this.checkBoxRealTimeMonitoring);
      this.mGeneralTab.Controls.Add(this.label1);
      this.mGeneralTab.Controls.Add(this.mMediaServerLabel);
      this.mGeneralTab.Name = "mGeneralTab";
      this.mGeneralTab.ThemesEnabled = false;
      // 
      // mGeneralPanel
      // 
      this.mGeneralPanel.Controls.Add(this.mMediaServerLabel, 0, 0);
      this.mGeneralPanel.Controls.Add(this.ucMediaServer, 1, 0);
      this.mGeneralPanel.Controls.Add(this.ucFailOverMediaServer, 1, 1);
      this.mGeneralPanel.Controls.Add(this.label1, 0, 1);
      this.mGeneralPanel.Name = "mGeneralPanel";
      // 
      // grpQueueQuickSetup
      // 
      this.grpQueueQuickSetup.Controls.Add(this.label3);
      this.grpQueueQuickSetup.Controls.Add(this.lblBusinessSchedule);
      this.grpQueueQuickSetup.Controls.Add(this.ucBusinessSchedule);
      this.grpQueueQuickSetup.Controls.Add(this.txtSipDomain);
      this.grpQueueQuickSetup.Controls.Add(this.label4);
      this.grpQueueQuickSetup.Controls.Add(this.lblSipAddressPreview);
      this.grpQueueQuickSetup.Controls.Add(this.txtQueueBaseDN);
      this.grpQueueQuickSetup.Controls.Add(this.label2);
      this.grpQueueQuickSetup.Controls.Add(this.chkCreateQueues);
      resources.ApplyResources(this.grpQueueQuickSetup, "grpQueueQuickSetup");
      this.grpQueueQuickSetup.Name = "grpQueueQuickSetup";
      this.grpQueueQuickSetup.TabStop = false;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.label3.Name = "label3";
      // 
      // lblBusinessSchedule
      // 
      resources.ApplyResources(this.lblBusinessSchedule, "lblBusinessSchedule");
      this.lblBusinessSchedule.Name = "lblBusinessSchedule";
      // 
      // ucBusinessSchedule
      // 
      resources.ApplyResources(this.ucBusinessSchedule, "ucBusinessSchedule");
      this.ucBusinessSchedule.Name = "ucBusinessSchedule";
      // 
      // txtSipDomain
      // 
      resources.ApplyResources(this.txtSipDomain, "txtSipDomain");
      this.txtSipDomain.Name = "txtSipDomain";
      this.txtSipDomain.Tag = "Prefix";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // lblSipAddressPreview
      // 
      resources.ApplyResources(this.lblSipAddressPreview, "lblSipAddressPreview");
      this.lblSipAddressPreview.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.lblSipAddressPreview.Name = "lblSipAddressPreview";
      // 
      // txtQueueBaseDN
      // 
      resources.ApplyResources(this.txtQueueBaseDN, "txtQueueBaseDN");
      this.txtQueueBaseDN.Name = "txtQueueBaseDN";
      this.txtQueueBaseDN.Tag = "Prefix";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // chkCreateQueues
      // 
      resources.ApplyResources(this.chkCreateQueues, "chkCreateQueues");
      this.chkCreateQueues.Name = "chkCreateQueues";
      this.chkCreateQueues.UseVisualStyleBackColor = true;
      // 
      // mMediaServerLabel
      // 
      resources.ApplyResources(this.mMediaServerLabel, "mMediaServerLabel");
      this.mMediaServerLabel.Name = "mMediaServerLabel";
      // 
      // ucMediaServer
      // 
      resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
      this.ucMediaServer.Name = "ucMediaServer";
      this.ucMediaServer.ShowClearButton = false;
      this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
      // 
      // ucFailOverMediaServer
      // 
      resources.ApplyResources(this.ucFailOverMediaServer, "ucFailOverMediaServer");
      this.ucFailOverMediaServer.Name = "ucFailOverMediaServer";
      this.ucFailOverMediaServer.ShowClearButton = false;
      this.ucFailOverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailOverMediaServer_LaunchSelectionDialog);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // checkBoxRealTimeMonitoring
      // 
      resources.ApplyResources(this.checkBoxRealTimeMonitoring, "checkBoxRealTimeMonitoring");
      this.checkBoxRealTimeMonitoring.Name = "checkBoxRealTimeMonitoring";
      this.checkBoxRealTimeMonitoring.UseVisualStyleBackColor = true;
      // 
      // AgentGroupQuickSetupPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "AgentGroupQuickSetupPage";
      this.pnlTab.ResumeLayout(false);
      this.pnlTab.PerformLayout();
      this.panelContentContainer.ResumeLayout(false);
      this.mTabControl.ResumeLayout(false);
      this.mTabControl.PerformLayout();
      this.mGeneralTab.ResumeLayout(false);
      this.mGeneralTab.PerformLayout();
      this.grpQueueQuickSetup.ResumeLayout(false);
      this.grpQueueQuickSetup.PerformLayout();
      this.mGeneralPanel.ResumeLayout(false);
      this.mGeneralPanel.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Initializes a new instance of the AgentGroupQuickSetupPage class.
    /// </summary>
    public AgentGroupQuickSetupPage()
      : this(true)
    {
    }

    /// <summary>
    /// Initializes a new instance of the AgentGroupQuickSetupPage class.
    /// </summary>
    /// <param name="initialize">Set to false to defer initialization.</param>
    public AgentGroupQuickSetupPage(bool initialize)
      : base(initialize)
    {
      // When initialize is false this page's own controls are never created, so members that touch
      // them must not run until they exist.
      if (initialize)
      {
        this.InitializeComponent();
      }
    }

    /// <summary>
    /// This is called when the form gets loaded
    /// </summary>
    public override void LoadState()
    {
      // Suspend binding events until we're done binding below all controls.
      BindingSuspended = true;

      // BindingSuspended is raised before the base load so that it and the bindings added below
      // run without binding events firing.
      base.LoadState();

      // Turns the stored Guid into a server name by looking it up in the media server lookup list.
      ucMediaServer.DisplayMemberFunc = (id) =>
      {
        return jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaServerCollection>()
          .FindNameByID(id);
      };
      // Only the primary server is bound to the data source's ID property. The failover value is
      // set only through its dialog.
      AddBoundControl(new BindingInfo(ucMediaServer, MediaServerBase.Properties.ID.Name));

      ucFailOverMediaServer.DisplayMemberFunc = (id) =>
      {
        return jaltaRen.Configuration.BusinessObjects.LookupManagerEx
          .GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaServerCollection>()
          .FindNameByID(id);
      };

      // The queue group stays hidden, yet its handlers are still attached by hookEvents.
      grpQueueQuickSetup.Visible = false;
    }
    /// <summary>
    /// Called to update the header information
    /// </summary>
    protected override void updateHeader()
    {
      // Joins two resource strings with a single space, for example "Agent Groups" + " " + "Quick
      // Setup".
      kryptonHeader.Values.Heading = Resources.AgentGroups + " " + Resources.QuickSetup_Text;
      kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
    }

    /// <summary>
    /// Called to hook events on controls that aren't dynamically bound
    /// </summary>
    protected override void hookEvents()
    {
      base.hookEvents();
      // Each handler added here has a matching removal in unhookEvents. The removals work because
      // delegates built from the same instance method compare equal.
      txtSipDomain.TextChanged += new EventHandler(txtSipDomain_TextChanged);
      txtQueueBaseDN.TextChanged += new EventHandler(txtQueueBaseDN_TextChanged);
      ucBusinessSchedule.LaunchSelectionDialog += new EventHandler(ucBusinessSchedule_LaunchSelectionDialog);
      chkCreateQueues.CheckedChanged += new EventHandler(chkCreateQueues_CheckedChanged);
    }

    /// <summary>
    /// Called to unhook events on controls that aren't dynamically bound
    /// </summary>
    protected override void unhookEvents()
    {
      base.unhookEvents();
      txtSipDomain.TextChanged -= new EventHandler(txtSipDomain_TextChanged);
      txtQueueBaseDN.TextChanged -= new EventHandler(txtQueueBaseDN_TextChanged);
      ucBusinessSchedule.LaunchSelectionDialog -= new EventHandler(ucBusinessSchedule_LaunchSelectionDialog);
      chkCreateQueues.CheckedChanged -= new EventHandler(chkCreateQueues_CheckedChanged);
    }

    /// <summary>
    /// Handles the Run action. This assigns an instance of the quick
    /// setup info, passes in the function for the quick setup and then
    /// kicks off a background process.
    /// </summary>
    /// <param name="aSender">Sender - the button</param>
    /// <param name="aArgs">Passed in args</param>
    protected override void RunButtonClicked(object aSender, System.EventArgs aArgs)
    {
      // Clears any earlier error so that only the outcome of this run attempt is shown.
      informationBarControl.HideMessage();

      if (ucMediaServer != null &&
        ucMediaServer.Value != Guid.Empty)
      {
        // Fails when any existing group's numeric Reporting value lies within start..end.
        if (checkForUniqueReportingId())
        {
          informationBarControl.HideMessage();

          mQuickSetupStatusMessage = Resources.QuickSetupAgentGroupsProcessing;

          // Convert.ToInt32 throws on non-numeric start or end text. The last argument is the
          // negation of the checkbox, so a checked box passes false.
          mQuickSetupInfo = new QuickSetupInfoAgentGroup(
            Convert.ToInt32(txtStart.Text),
            Convert.ToInt32(txtEnd.Text),
            txtPrefix.Text,
            txtPostfix.Text,
            ucMediaServer.Value,
            ucFailOverMediaServer.Value,
            !checkBoxRealTimeMonitoring.Checked);

          // Both mQuickSetupInfo and mQuickSetupFunc must be assigned before the base run, which
          // uses them for the background process.
          mQuickSetupFunc = AgentGroupCollection.QuickSetUp;

          base.RunButtonClicked(aSender, aArgs);
        }
        else
        {
          informationBarControl.ShowErrorMessage(Resources.ErrorAgentGroupQuickSetupReportingIdNotUnique);
        }
      }
      else
      {
        informationBarControl.ShowErrorMessage(Resources.ErrorAgentGroupQuickSetupMediaServerEmpty);
      }
    }

    /// <summary>
    /// Checks for validation rules
    /// </summary>
    /// <param name="aControl">to check</param>
    /// <returns>ValidationError</returns>
    protected override ValidationError CheckValidationRules(Control aControl)
    {
      // A base rule error takes priority. The page's own rules are the same whatever aControl is.
      ValidationError validationError = base.CheckValidationRules(aControl);

      if (validationError != null)
      {
        return validationError;
      }
      else if (ucMediaServer.Value.Equals(Guid.Empty))
      {
        // Checked before the equality test, so two empty servers report the missing primary rather
        // than a duplicate.
        return new ValidationError(Resources.RequiredFieldMediaServer, ValidationError.RuleSeverity.Error);
      }
      else if (ucMediaServer.Value.Equals(ucFailOverMediaServer.Value))
      {
        // Rejects a failover equal to the primary. A primary that is set with an empty failover
        // passes, because Guid.Empty differs from the primary's ID.
        return new ValidationError(String.Format("{0}: {1}", Resources.InvalidSelection, Resources.FailoverMediaServer), ValidationError.RuleSeverity.Error);
      }

      return null;
    }

    private void SetQuickQuickSetupEnabledState()
    {
      // The chained assignment enables all three controls exactly when the checkbox is checked.
      txtQueueBaseDN.Enabled = txtSipDomain.Enabled = ucBusinessSchedule.Enabled = chkCreateQueues.Checked;
    }

    /// <summary>
    /// Handles the Launch Selection dialog event for the Media Server control
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
    {
      // The dialog lists only the server Name column.
      using (BrowseEntityCollectionDialog aDialog = new BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }))
      {
        if (null != mMediaServer)
        {
          //set selection on display
          aDialog.GroupingFilteredpagedList.CheckEntity(mMediaServer.ID);
          aDialog.GroupingFilteredpagedList.SortByChecked = true;
        }

        // A fresh entity gives the dialog its entity type; the data source assigned below supplies
        // the rows.
        aDialog.Entity = MediaServerBase.New();
        // Once an existing entity is loaded, an Callator5000 primary limits the choice to
        // Callator5000 servers in the same cluster. Otherwise the list offers any non-historical,
        // voice-only server.
        if (null != DataSource && !DataSource.IsNew && null != mMediaServer && mMediaServer.MediaServerType == NodeTypes.Callator5000)
        {
          aDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
            .Where(MediaServerBase.Properties.ClusterNameRefId, (mMediaServer as Callator5000MediaServer).ClusterNameRefId)
            .WhereIsCallator5000Only();
        }
        else
        {
          aDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
            .WhereIsNotHistorical()
            .WhereIsVoiceOnly();
        }
        aDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
        aDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

        // On cancel the current selection and mMediaServer are left unchanged.
        if (aDialog.ShowDialog() == DialogResult.OK)
        {
          // `as` yields null for no record or another type, which then stores Guid.Empty.
          mMediaServer = aDialog.GetSelectedRecord() as MediaServerBase;
          ucMediaServer.Value = (mMediaServer == null) ? Guid.Empty : mMediaServer.ID;

          informationBarControl.HideMessage();
        }
      }

      // Runs whether the dialog was accepted or cancelled, so validation is refreshed either way.
      ControlChanged(sender, e);
    }

    /// <summary>
    /// Handles the Launch Selection dialog event for the Fail Over Media Server control
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void ucFailOverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
    {
      using (BrowseEntityCollectionDialog aDialog = new BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }))
      {
        if (null != mFailOverMediaServer)
        {
          //set selection on display
          aDialog.GroupingFilteredpagedList.CheckEntity(mFailOverMediaServer.ID);
          aDialog.GroupingFilteredpagedList.SortByChecked = true;
        }
        aDialog.Entity = MediaServerBase.New();
        // Filters on mMediaServer, the primary, so a Callator5000 primary limits the failover
        // choices to servers in the primary's cluster.
        if (null != DataSource && !DataSource.IsNew && null != mMediaServer && mMediaServer.MediaServerType == NodeTypes.Callator5000)
        {
          aDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
            .Where(MediaServerBase.Properties.ClusterNameRefId, (mMediaServer as Callator5000MediaServer).ClusterNameRefId)
            .WhereIsCallator5000Only();
        }
        else
        {
          aDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
            .WhereIsNotHistorical()
            .WhereIsVoiceOnly();
        }
        aDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
        aDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

        if (aDialog.ShowDialog() == DialogResult.OK)
        {
          mFailOverMediaServer = aDialog.GetSelectedRecord() as MediaServerBase;
          // Unlike the primary handler, this does not clear the information bar.
          ucFailOverMediaServer.Value = (mFailOverMediaServer == null) ? Guid.Empty : mFailOverMediaServer.ID;
        }
      }

      ControlChanged(sender, e);
    }

    void chkCreateQueues_CheckedChanged(object sender, EventArgs e)
    {
      SetQuickQuickSetupEnabledState();
    }

    void ucBusinessSchedule_LaunchSelectionDialog(object sender, EventArgs e)
    {
      using (BrowseEntityCollectionDialog aDialog = new BrowseEntityCollectionDialog(Resources.SelectSiteTitle, new string[] { BusinessSchedule.Properties.Name.Name }))
      {
        // Populates the list with business schedules and uses a new schedule entity as the type
        // template.
        aDialog.SetDataSource<BusinessScheduleCollection, BusinessSchedule>(BusinessSchedule.New());
        aDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
        aDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

        if (aDialog.ShowDialog() == DialogResult.OK)
        {
          // A direct cast, so a selected record that is not a BusinessSchedule throws instead of
          // becoming null.
          BusinessSchedule aEntity = (BusinessSchedule)aDialog.GetSelectedRecord();

          // No ControlChanged call follows, unlike in the server dialog handlers.
          ucBusinessSchedule.Value = (aEntity == null) ? Guid.Empty : aEntity.ID;

          this.m_BusinessHoursRefId = (aEntity == null) ? Guid.Empty : aEntity.ID;
        }
      }
    }

    void txtSipDomain_TextChanged(object sender, EventArgs e)
    {
      BuildSampleSipAddress();
    }

    void txtQueueBaseDN_TextChanged(object sender, EventArgs e)
    {
      BuildSampleSipAddress();
    }

    private void BuildSampleSipAddress()
    {
      informationBarControl.HideMessage();

      if (!String.IsNullOrEmpty(txtQueueBaseDN.Text) && !String.IsNullOrEmpty(txtSipDomain.Text))
      {
        StringBuilder uri = new StringBuilder("sip:QXXXX");

        uri.Append("_AgentGroupID_@");

        uri.Append(txtSipDomain.Text);

        lblSipAddressPreview.Text = uri.ToString();
      }
      else
      {
        lblSipAddressPreview.Text = string.Empty;
      }
    }

    private bool checkForUniqueReportingId()
    {
      bool passed = true;

      // Loads every agent group so that each existing Reporting value can be compared with the
      // requested range.
      AgentGroupCollection aAgentGroupCollection = AgentGroupCollection.GetAll();

      foreach (AgentGroup aGroup in aAgentGroupCollection)
      {
        try
        {
          int aExistingReportingId = 0;
          int aQuickSetupStartingTelephoneNumber = 0;
          int aQuickSetupEndingTelephoneNumber = 0;

          // Groups whose Reporting value is not numeric are skipped. If start or end is not
          // numeric, no group can fail the check. For example, with start 100 and end 199, a
          // Reporting value of "150" fails, while "200" or "abc" pass.
          if (int.TryParse(aGroup.Reporting, out aExistingReportingId) &&
            int.TryParse(txtStart.Text, out aQuickSetupStartingTelephoneNumber) &&
            int.TryParse(txtEnd.Text, out aQuickSetupEndingTelephoneNumber) &&
            aExistingReportingId <= aQuickSetupEndingTelephoneNumber &&
            aExistingReportingId >= aQuickSetupStartingTelephoneNumber)
          {
            passed = false;
            break;
          }
        }
        catch
        { }
      }

      // True when no overlap was found, including when there are no agent groups.
      return passed;
    }

    #region Controls

    private Syncfusion.Windows.Forms.Tools.TabControlAdv mTabControl;
    private Syncfusion.Windows.Forms.Tools.TabPageAdv mGeneralTab;
    private System.Windows.Forms.Label mMediaServerLabel;
    private System.Windows.Forms.Label label1;
    private YourSiteExplorer.Controls.EntityCollectionControl ucFailOverMediaServer;
    private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
    private System.Windows.Forms.GroupBox grpQueueQuickSetup;
    private System.Windows.Forms.CheckBox chkCreateQueues;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblSipAddressPreview;
    /// <summary>
    /// Protected, unlike the other controls, so derived pages can reach the two queue text boxes.
    /// </summary>
    protected System.Windows.Forms.TextBox txtQueueBaseDN;
    protected System.Windows.Forms.TextBox txtSipDomain;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblBusinessSchedule;
    private YourSiteExplorer.Controls.EntityCollectionControl ucBusinessSchedule;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox checkBoxRealTimeMonitoring;
    private System.Windows.Forms.TableLayoutPanel mGeneralPanel;

    #endregion

  }
}

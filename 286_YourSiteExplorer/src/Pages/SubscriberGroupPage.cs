/*
 * Edits one subscriber group on a page that shows the group's name and reporting text in two text
 * boxes and its membership in a dual grid of members and non-members. The constructor builds the
 * controls. Column setup for the grids runs only while the page is not yet loaded. LoadState
 * registers bindings for the text boxes and the grid before handing over to the base class, and
 * ResetState blanks both text boxes after the base reset.
 */
using System.Text;
using System.Windows.Forms;
using jaltaRen.Routing.Common;

namespace YourSiteExplorer.Pages
{
  public class SubscriberGroupPage : DataGroupPageBase
  {
    /// <summary>
    /// Uses an as-cast, so it returns null when the base data source is some other type.
    /// </summary>
    public jaltaRen.Configuration.BusinessObjects.CallAccounting.SubscriberGroup DataSource { get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.CallAccounting.SubscriberGroup; } }

    public SubscriberGroupPage() : base()
    {
      this.InitializeComponent();
    }

    #region Grids

    protected override void InitializeMembershipControlGrids()
    {
      base.InitializeMembershipControlGrids();
      // The base grid setup runs first on every call; the column loading, filter toolbar and tag
      // below are applied only while IsLoaded is false.
      if (!this.IsLoaded)
      {
        this.LoadColumns(this.dualGridMembershipControl.GridMembers, MEMBER_GRID);
        this.LoadColumns(this.dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);

        // Show the filter controls for non-members.
        this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;

        this.dualGridMembershipControl.Tag = "Membership";
      }
    }
    #endregion

    #region DataState

    public override void ResetState()
    {
      base.ResetState();
      this.textBoxName.Text = string.Empty;
      this.textBoxReporting.Text = string.Empty;
    }

    public override void FocusFirstControl() { this.textBoxName.Focus(); }

    public override void LoadState()
    {
      // Binding is suspended before the three controls are registered, and base.LoadState is
      // called only after all of them are added.
      this.BindingSuspended = true;
      this.AddBoundControl(new YourSiteExplorer.ObjectModel.Types.BindingInfo(this.textBoxName, "Name"));
      this.AddBoundControl(new YourSiteExplorer.ObjectModel.Types.BindingInfo(this.textBoxReporting, "Reporting", false, true, this.labelReporting));
      this.AddBoundControl(new YourSiteExplorer.ObjectModel.Types.BindingInfo(this.dualGridMembershipControl, false, true, false, this.tabPageMembership));
      base.LoadState();
    }

    #endregion

    #region Windows Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberGroupPage));
      this.labelName = new System.Windows.Forms.Label();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.labelReporting = new System.Windows.Forms.Label();
      this.textBoxReporting = new System.Windows.Forms.TextBox();
      this.tabControlAdv.SuspendLayout();
      this.tabPageMembership.SuspendLayout();
      this.panelContentContainer.SuspendLayout();
      this.SuspendLayout();

      //
      // tabControlAdv
      //
      resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
      this.tabControlAdv.TabStop = false;


      //
      // dualGridMembershipControl
      //
      resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
      this.dualGridMembershipControl.TabStop = false;

      //
      // tabPageMembership
      //
      resources.ApplyResources(this.tabPageMembership, "tabPageMembership");


      // 
      // kryptonHeader
      // 
      resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
      this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
      this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
      this.kryptonHeader.Values.Image = null;


      // 
      // informationBarControl
      // 
      this.informationBarControl.CloseVisible = false;
      resources.ApplyResources(this.informationBarControl, "informationBarControl");
      this.informationBarControl.TabStop = false;


      // 
      // panelContentContainer
      // 
      this.panelContentContainer.Controls.Add(this.labelName);
      this.panelContentContainer.Controls.Add(this.textBoxName);
      this.panelContentContainer.Controls.Add(this.labelReporting);
      this.panelContentContainer.Controls.Add(this.textBoxReporting);


      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");


      // 
      // labelName
      // 
      resources.ApplyResources(this.labelName, "labelName");
      this.labelName.Name = "labelName";
      // 
      // textBoxName
      // 
      resources.ApplyResources(this.textBoxName, "textBoxName");
      this.textBoxName.Name = "textBoxName";

      // 
      // labelReporting
      // 
      resources.ApplyResources(this.labelReporting, "labelReporting");
      this.labelReporting.Name = "labelReporting";

      // 
      // textBoxReporting
      // 
      resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
      this.textBoxReporting.Name = "textBoxReporting";


      // 
      // SubscriberGroupPage
      // 
      resources.ApplyResources(this, "$this");

      this.Name = "SubscriberGroupPage";

      this.tabControlAdv.ResumeLayout(false);
      this.tabPageMembership.ResumeLayout(false);
      this.panelContentContainer.ResumeLayout(false);
      this.panelContentContainer.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label labelReporting;
    private System.Windows.Forms.TextBox textBoxReporting;

    #endregion
  }
}

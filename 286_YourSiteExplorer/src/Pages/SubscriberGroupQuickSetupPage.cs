/*
 * Creates subscriber groups in bulk from a start number, end number, prefix and postfix entered on
 * the page. The Run handler first checks that both numbers parse. It then stores a status message,
 * a QuickSetupInfoSubscriberGroup built from the inputs, and SubscriberGroupCollection.QuickSetUp
 * as the function to call. Only after that does it pass control to the base RunButtonClicked. The
 * initialize flag lets a caller skip building this page's designer controls, and updateHeader
 * joins two resource strings into the header heading and sets a header image.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
  public class SubscriberGroupQuickSetupPage : QuickSetupBasePage
  {
    private System.ComponentModel.IContainer components;

    public SubscriberGroupQuickSetupPage() : this(true)
    {
    }

    /// <summary>
    /// Passing false skips this class's InitializeComponent; the same flag is also handed to the
    /// base constructor.
    /// </summary>
    public SubscriberGroupQuickSetupPage(bool initialize) : base(initialize)
    {
      if (initialize)
      {
        this.InitializeComponent();
      }
    }

    protected override void updateHeader()
    {
      this.kryptonHeader.Values.Heading = Resources.SubscriberGroup + " " + Resources.QuickSetup_Text;
      this.kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
    }

    protected override void RunButtonClicked(object sender, EventArgs e)
    {
      // Text that is not a whole number in the int range is refused here.
      int start;
      int end;
      // Because of short-circuiting, end is parsed only when start succeeds; on any failure the
      // warning is shown and the quick-setup fields stay unchanged.
      if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
      {
        System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        return;
      }

      // The status message, setup info and function are all set before the base handler is called,
      // which is why the base call comes last.
      this.mQuickSetupStatusMessage = Resources.QuickSetupSubscriberGroupsProcessing;

      // The start text's length is passed as the number width, so a start of "007" keeps
      // three-digit numbering.
      this.mQuickSetupInfo = new jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoSubscriberGroup(start, end, this.txtPrefix.Text, this.txtPostfix.Text, txtStart.Text.Length);
      this.mQuickSetupFunc = new Func<jaltaRen.Configuration.BusinessObjects.QuickSetup.IQuickSetupInfo, jaltaRen.Configuration.BusinessObjects.Messages.QuickSetUpResponse>(jaltaRen.Configuration.BusinessObjects.CallAccounting.SubscriberGroupCollection.QuickSetUp);

      base.RunButtonClicked(sender, e);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Owned components are disposed only on an explicit Dispose, not during finalization, and
      // only when the container exists.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberGroupQuickSetupPage));
      this.pnlGeneral.SuspendLayout();
      this.panelContentContainer.SuspendLayout();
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
      resources.ApplyResources(this.pnlTab, "pnlTab");
      // 
      // kryptonHeader
      // 
      resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
      this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
      this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
      this.kryptonHeader.Values.Image = null;
      // 
      // informationBarControl
      // 
      this.informationBarControl.CloseVisible = false;
      resources.ApplyResources(this.informationBarControl, "informationBarControl");
      // 
      // panelContentContainer
      // 
      resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
      // 
      // SubscriberGroupQuickSetupPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "SubscriberGroupQuickSetupPage";
      this.pnlGeneral.ResumeLayout(false);
      this.pnlGeneral.PerformLayout();
      this.panelContentContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}

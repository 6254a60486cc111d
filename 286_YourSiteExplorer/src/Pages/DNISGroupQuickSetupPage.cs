/*
 * Configures a quick-setup page for DNIS groups: it builds the header and, when Run is clicked,
 * packs the start, end, prefix and postfix fields and the associated site into a
 * QuickSetupInfoDNISGroup. It then sets the inherited status message, setup info and setup
 * function before calling the base Run handler.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// The DNIS group quick set up page.
	/// </summary>
    public class DNISGroupQuickSetupPage : QuickSetupBasePage
    {
        private System.ComponentModel.IContainer components;
        
        #region UI Property

        /// <summary>
        /// Initializes a new instance of the <see cref="DNISGroupQuickSetupPage"/> class.
        /// </summary>
        public DNISGroupQuickSetupPage() : this(true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DNISGroupQuickSetupPage"/> class.
        /// </summary>
        /// <param name="initialize">if set to <c>true</c> [initialize].</param>
        public DNISGroupQuickSetupPage(bool initialize) : base(initialize)
        {
            // Passing false skips the designer setup here, and the same flag still goes to the
            // base constructor.
            if (initialize)
            {
                InitializeComponent();
            }
        }

        #endregion

        #region Methods

		#region Protected methods

		/// <summary>
		/// Updates the header.
		/// </summary>
        protected override void updateHeader()
        {
            // The heading joins two resource strings with a single space.
            this.kryptonHeader.Values.Heading = Resources.DNISGroup + " " + Resources.QuickSetup_Text;
            this.kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

		/// <summary>
		/// Runs the button clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void RunButtonClicked(System.Object sender, System.EventArgs e)
        {
            mQuickSetupStatusMessage = Resources.QuickSetupDNISGroupProcessing;

            long numberToCreate = Convert.ToInt64(this.txtEnd.Text) - Convert.ToInt64(this.txtStart.Text) + 1;
            // Each Convert.ToInt64 call throws FormatException on empty or non-numeric text. The
            // start text's typed length is passed separately, so "0100" gives a length of 4 while
            // the parsed start is 100.
            mQuickSetupInfo = new QuickSetupInfoDNISGroup(Convert.ToInt64(this.txtStart.Text),
                                                          Convert.ToInt64(this.txtEnd.Text), this.txtPrefix.Text,
                                                          this.txtPostfix.Text, this.txtStart.Text.Length,
                                                          ClientContext.AssociatedSite);

            mQuickSetupFunc = DNISGroupCollection.QuickSetUp;
            // The base handler runs last, so the three inherited fields are already set when it
            // runs.
            base.RunButtonClicked(sender, e);
        }

		#endregion

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			// components stays null unless something assigns it, so the null check keeps Dispose
			// from failing.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISGroupQuickSetupPage));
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
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
      this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
      this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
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
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "DNISGroupQuickSetupPage";
      this.pnlGeneral.ResumeLayout(false);
      this.pnlGeneral.PerformLayout();
      this.panelContentContainer.ResumeLayout(false);
      this.ResumeLayout(false);

		}

		#endregion
	}
}

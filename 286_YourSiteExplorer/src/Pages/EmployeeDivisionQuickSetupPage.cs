/*
 * Runs the division quick setup form. The Run handler parses the start and end numbers from their
 * text boxes; if either is not a whole number, it warns and returns without touching any state.
 * Otherwise it records a status message and packs start, end, prefix, postfix, number width and
 * the associated site into a QuickSetupInfoDivision. It then picks
 * EmployeeDivisionCollection.QuickSetUp as the function to run, and only after that calls the base
 * Run handler. At runtime, updateHeader replaces the header text and image.
 */
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
	public class EmployeeDivisionQuickSetupPage : QuickSetupBasePage
	{
        protected override void updateHeader()
        {
            // Overwrites the heading loaded from resources in InitializeComponent with the
            // Division resource, a space, then the quick setup text.
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.Division + " " + YourSiteExplorer.Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = YourSiteExplorer.Properties.Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // The || short-circuits, so when the start text fails the end text is never parsed; a
            // start of "12a" or "3000000000" (above int.MaxValue) ends up here.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            mQuickSetupStatusMessage = YourSiteExplorer.Properties.Resources.QuickSetupDivisionsProcessing;

            // The start text length is passed as the number width, so a start typed as "001" gives
            // width 3.
            mQuickSetupInfo = new QuickSetupInfoDivision(start, end, txtPrefix.Text, txtPostfix.Text, txtStart.Text.Length, ClientContext.AssociatedSite);

            mQuickSetupFunc = new Func<IQuickSetupInfo, QuickSetUpResponse>(EmployeeDivisionCollection.QuickSetUp);

            // mQuickSetupStatusMessage, mQuickSetupInfo and mQuickSetupFunc are all assigned
            // before this call, and the early return above leaves them unchanged on bad input.
            base.RunButtonClicked(sender, e);
        }
	    #region "Constructor / Destructor"

		public EmployeeDivisionQuickSetupPage() : this(true)
		{
		}

        /// <summary>
        /// With initialize false, InitializeComponent is skipped and none of the designer settings
        /// below are applied; the parameterless constructor always passes true.
        /// </summary>
        public EmployeeDivisionQuickSetupPage(bool initialize) : base(initialize)
		{
		    if (initialize)
		    {
		        InitializeComponent();
		    }
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region "Windows Form Designer generated code"

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeDivisionQuickSetupPage));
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
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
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
			// this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DivisionQuickSetupPage";
			this.pnlGeneral.ResumeLayout(false);
			this.pnlGeneral.PerformLayout();
			this.panelContentContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
    }

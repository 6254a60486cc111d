/*
 * Shows a Subroutine in a WorkflowBasePage page with a WPF design surface embedded through an
 * ElementHost. InitializeComponent creates that host inside the inherited content panel, and the
 * base class reaches it through GetDesignSurfaceHost.
 */
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Pages
{
	/// <summary>Summary description for SubroutinePage.</summary>
	public class SubroutinePage : WorkflowBasePage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ElementHost DesignSurfaceHost;

		public Subroutine DataSource
		{
			// The as cast yields null when the base data source is null or not a Subroutine, so
			// callers must check the result.
			get { return (base.DataSource as Subroutine); }
		}

		#region Constructors and Destructor
		public SubroutinePage()
		{
			InitializeComponent();
			// Runs after InitializeComponent, which configures the inherited information bar this
			// flag affects.
			ShowInformationBar = true;
		}
		#endregion

		#region Protected Methods
		protected override ElementHost GetDesignSurfaceHost()
		{
			// Holds the host made in InitializeComponent, so it is null until that has run.
			return DesignSurfaceHost;
		}
		#endregion

		#region IPage implementation
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);

		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubroutinePage));
			DesignSurfaceHost = new System.Windows.Forms.Integration.ElementHost();
			panelContentContainer.SuspendLayout();
			panelBaseHeader.SuspendLayout();
			SuspendLayout();
			// 
			// mUpdateInformationBarTimer
			// 
			mUpdateInformationBarTimer.Enabled = false;
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(kryptonHeader, "kryptonHeader");
			kryptonHeader.Name = "kryptonHeader";
			kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
			kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
			kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			// 
			// informationBarControl
			// 
			informationBarControl.FixItVisible = true;
			resources.ApplyResources(informationBarControl, "informationBarControl");
			// 
			// panelContentContainer
			// 
			panelContentContainer.Controls.Add(DesignSurfaceHost);
			resources.ApplyResources(panelContentContainer, "panelContentContainer");
			panelContentContainer.Controls.SetChildIndex(DesignSurfaceHost, 0);
			// 
			// panelBaseHeader
			// 
			resources.ApplyResources(panelBaseHeader, "panelBaseHeader");
			panelBaseHeader.Controls.SetChildIndex(informationBarControl, 0);
			panelBaseHeader.Controls.SetChildIndex(kryptonHeader, 0);
			// 
			// DesignSurfaceHost
			// 
			DesignSurfaceHost.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(DesignSurfaceHost, "DesignSurfaceHost");
			DesignSurfaceHost.Name = "DesignSurfaceHost";
			DesignSurfaceHost.Child = null;
			// 
			// SubroutinePage
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "SubroutinePage";
			panelContentContainer.ResumeLayout(false);
			panelContentContainer.PerformLayout();
			panelBaseHeader.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion

	}
}

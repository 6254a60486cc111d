/*
 * A layout variant of the holiday page. It takes all binding and radio-button behaviour from
 * HolidayPageBase and only reapplies its own resources to the header, the group boxes and the
 * content panel.
 */
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
	public class HolidayPageVerticalLayout : HolidayPageBase
	{
		private System.ComponentModel.IContainer components;

		public HolidayPageVerticalLayout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Reports 450, between the horizontal layout's 225 and the base page's 500.
		/// </summary>
		public override int RecommendedSize
		{
			get { return 450; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayPageVerticalLayout));
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			// 
			// kryptonHeader
			// 
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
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
			// HolidayPageVerticalLayout
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "HolidayPageVerticalLayout";
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
	partial class Properties_MonitorGeneral
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_MonitorGeneral));
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownColumnHeight = new System.Windows.Forms.NumericUpDown();
			this.labelColumnHeight = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// numericUpDownColumnHeight
			// 
			resources.ApplyResources(this.numericUpDownColumnHeight, "numericUpDownColumnHeight");
			this.numericUpDownColumnHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownColumnHeight.Minimum = new decimal(new int[] { 14, 0, 0, 0 });
			this.numericUpDownColumnHeight.Name = "numericUpDownColumnHeight";
			this.numericUpDownColumnHeight.Value = new decimal(new int[] { 14, 0, 0, 0 });
			this.numericUpDownColumnHeight.ValueChanged += new System.EventHandler(this.numericUpDownColumnHeight_ValueChanged);
			// 
			// labelColumnHeight
			// 
			resources.ApplyResources(this.labelColumnHeight, "labelColumnHeight");
			this.labelColumnHeight.Name = "labelColumnHeight";
			// 
			// Properties_MonitorGeneral
			// 
			this.Controls.Add(this.numericUpDownColumnHeight);
			this.Controls.Add(this.labelColumnHeight);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.label1);
			this.Name = "Properties_MonitorGeneral";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.Properties_MonitorGeneral_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownColumnHeight;
		private System.Windows.Forms.Label labelColumnHeight;
	}
}

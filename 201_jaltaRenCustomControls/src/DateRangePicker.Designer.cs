namespace jaltaRen.CustomControls
{
	partial class DateRangePicker
	{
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangePicker));
			this.dtPicker = new Syncfusion.Windows.Forms.Tools.MonthCalendarAdv();
			this.chkReoccur = new System.Windows.Forms.CheckBox();
			this.btnAddDate = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.pnlDate = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.dtPicker)).BeginInit();
			this.pnlDate.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtPicker
			// 
			resources.ApplyResources(this.dtPicker, "dtPicker");
			this.dtPicker.Culture = new System.Globalization.CultureInfo("");
			this.dtPicker.DaysFont = new System.Drawing.Font("Verdana", 8F);
			this.dtPicker.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
			this.dtPicker.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
			this.dtPicker.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtPicker.HeaderHeight = 20;
			this.dtPicker.HeaderStartColor = System.Drawing.Color.Empty;
			this.dtPicker.Iso8601CalenderFormat = false;
			this.dtPicker.Name = "dtPicker";
			this.dtPicker.ScrollButtonSize = new System.Drawing.Size(24, 24);
			this.dtPicker.SelectedDates = new System.DateTime[] {
				new System.DateTime(2015, 11, 20, 0, 0, 0, 0)};
			this.dtPicker.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.dtPicker.WeekFont = new System.Drawing.Font("Verdana", 8F);
			this.dtPicker.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
			// 
			// 
			// 
			this.dtPicker.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.dtPicker.NoneButton.BackColor = System.Drawing.Color.White;
			this.dtPicker.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("dtPicker.NoneButton.Size")));
			this.dtPicker.NoneButton.Text = jaltaRen.CustomControls.Properties.Resources.None;
			this.dtPicker.NoneButton.UseVisualStyle = true;
			this.dtPicker.NoneButton.Visible = ((bool)(resources.GetObject("dtPicker.NoneButton.Visible")));
			// 
			// 
			// 
			this.dtPicker.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.dtPicker.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("dtPicker.TodayButton.Location")));
			this.dtPicker.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("dtPicker.TodayButton.Size")));
			this.dtPicker.TodayButton.Text = jaltaRen.CustomControls.Properties.Resources.Today;
			this.dtPicker.TodayButton.UseVisualStyle = true;
			this.dtPicker.Load += new System.EventHandler(this.dtPicker_Load);
			// 
			// chkReoccur
			// 
			resources.ApplyResources(this.chkReoccur, "chkReoccur");
			this.chkReoccur.Name = "chkReoccur";
			this.chkReoccur.Text = jaltaRen.CustomControls.Properties.Resources.ReoccurEveryYear;
			this.chkReoccur.UseVisualStyleBackColor = true;
			// 
			// btnAddDate
			// 
			resources.ApplyResources(this.btnAddDate, "btnAddDate");
			this.btnAddDate.Name = "btnAddDate";
			this.btnAddDate.Values.Text = resources.GetString("btnAddDate.Values.Text");
			this.btnAddDate.Click += new System.EventHandler(this.btnAddDate_Click);
			// 
			// pnlDate
			// 
			resources.ApplyResources(this.pnlDate, "pnlDate");
			this.pnlDate.Controls.Add(this.btnAddDate, 0, 2);
			this.pnlDate.Controls.Add(this.chkReoccur, 0, 1);
			this.pnlDate.Controls.Add(this.dtPicker, 0, 0);
			this.pnlDate.Name = "pnlDate";
			// 
			// DateRangePicker
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlDate);
			this.Name = "DateRangePicker";
			((System.ComponentModel.ISupportInitialize)(this.dtPicker)).EndInit();
			this.pnlDate.ResumeLayout(false);
			this.pnlDate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox chkReoccur;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddDate;
		private Syncfusion.Windows.Forms.Tools.MonthCalendarAdv dtPicker;
		private System.Windows.Forms.TableLayoutPanel pnlDate;
	}
}

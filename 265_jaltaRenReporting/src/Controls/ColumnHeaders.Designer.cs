namespace jaltaRen.Reporting.Controls
{
	partial class ColumnHeaders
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnHeaders));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.cmsDevices = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.groupingFilteredList = new jaltaRen.CustomControls.GroupingFilteredList();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "AgentGroup.png");
			this.imageList.Images.SetKeyName(1, "Agent.png");
			// 
			// cmsDevices
			// 
			this.cmsDevices.Name = "cmsDevices";
			this.cmsDevices.Size = new System.Drawing.Size(61, 4);
			// 
			// groupingFilteredList
			// 
			this.groupingFilteredList.ClientSideFilteringEnabled = true;
			this.groupingFilteredList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupingFilteredList.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.groupingFilteredList.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + global::jaltaRen.Reporting.Properties.Resources.Items_Text;
			this.groupingFilteredList.GroupByNothingText = "";
			this.groupingFilteredList.IsInSelectAllCheckboxToggle = false;
			this.groupingFilteredList.IsSupportedQuickSetUp = false;
			this.groupingFilteredList.Location = new System.Drawing.Point(0, 0);
			this.groupingFilteredList.Name = "groupingFilteredList";
			this.groupingFilteredList.ShowAddButton = false;
			this.groupingFilteredList.ShowDeleteButton = false;
			this.groupingFilteredList.ShowExportButton = false;
			this.groupingFilteredList.ShowImportButton = false;
			this.groupingFilteredList.ShowQuickSetup = false;
			this.groupingFilteredList.ShowSearchToolBar = false;
			this.groupingFilteredList.Size = new System.Drawing.Size(255, 250);
			this.groupingFilteredList.TabIndex = 1;
			// 
			// ColumnHeaders
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupingFilteredList);
			this.Name = "ColumnHeaders";
			this.Size = new System.Drawing.Size(255, 250);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ContextMenuStrip cmsDevices;
		private jaltaRen.CustomControls.GroupingFilteredList groupingFilteredList;

	}
}

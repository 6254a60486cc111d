namespace YourSiteExplorer.Controls
{
	partial class EntityCollectionControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityCollectionControl));
			this.btnAdvLaunchEntityCollectionSelection = new Syncfusion.Windows.Forms.ButtonAdv();
			this.btnAdvClear = new Syncfusion.Windows.Forms.ButtonAdv();
			this.btnAdvEdit = new Syncfusion.Windows.Forms.ButtonAdv();
			this.btnAdvAdd = new Syncfusion.Windows.Forms.ButtonAdv();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.txtDialable = new System.Windows.Forms.TextBox();
			this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mTextDisplayPanel = new System.Windows.Forms.Panel();
			this.txtName = new EllipsisTextBox();
			this.mLayoutPanel.SuspendLayout();
			this.mTextDisplayPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAdvLaunchEntityCollectionSelection
			// 
			this.btnAdvLaunchEntityCollectionSelection.Appearance = (Syncfusion.Windows.Forms.ButtonAppearance)6;
			this.btnAdvLaunchEntityCollectionSelection.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_browse14x14;
			resources.ApplyResources(this.btnAdvLaunchEntityCollectionSelection, "btnAdvLaunchEntityCollectionSelection");
			this.btnAdvLaunchEntityCollectionSelection.KeepFocusRectangle = false;
			this.btnAdvLaunchEntityCollectionSelection.Name = "btnAdvLaunchEntityCollectionSelection";
			this.toolTip.SetToolTip(this.btnAdvLaunchEntityCollectionSelection, resources.GetString("btnAdvLaunchEntityCollectionSelection.ToolTip"));
			this.btnAdvLaunchEntityCollectionSelection.UseVisualStyle = true;
			this.btnAdvLaunchEntityCollectionSelection.Click += new System.EventHandler(this.btnAdvLaunchEntityCollectionSelection_Click);
			// 
			// btnAdvClear
			// 
			this.btnAdvClear.Appearance = (Syncfusion.Windows.Forms.ButtonAppearance)6;
			this.btnAdvClear.BackgroundImage = YourSiteExplorer.Properties.Resources.Eraser16x16;
			resources.ApplyResources(this.btnAdvClear, "btnAdvClear");
			this.btnAdvClear.KeepFocusRectangle = false;
			this.btnAdvClear.Name = "btnAdvClear";
			this.toolTip.SetToolTip(this.btnAdvClear, resources.GetString("btnAdvClear.ToolTip"));
			this.btnAdvClear.UseVisualStyle = true;
			this.btnAdvClear.Click += new System.EventHandler(this.btnAdvClear_Click);
			// 
			// btnAdvEdit
			// 
			this.btnAdvEdit.Appearance = (Syncfusion.Windows.Forms.ButtonAppearance)6;
			this.btnAdvEdit.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_edit14x14;
			resources.ApplyResources(this.btnAdvEdit, "btnAdvEdit");
			this.btnAdvEdit.KeepFocusRectangle = false;
			this.btnAdvEdit.Name = "btnAdvEdit";
			this.toolTip.SetToolTip(this.btnAdvEdit, resources.GetString("btnAdvEdit.ToolTip"));
			this.btnAdvEdit.UseVisualStyle = true;
			this.btnAdvEdit.Click += new System.EventHandler(this.btnAdvEdit_Click);
			// 
			// btnAdvAdd
			// 
			this.btnAdvAdd.Appearance = (Syncfusion.Windows.Forms.ButtonAppearance)6;
			resources.ApplyResources(this.btnAdvAdd, "btnAdvAdd");
			this.btnAdvAdd.KeepFocusRectangle = false;
			this.btnAdvAdd.Name = "btnAdvAdd";
			this.toolTip.SetToolTip(this.btnAdvAdd, resources.GetString("btnAdvAdd.ToolTip"));
			this.btnAdvAdd.UseVisualStyle = true;
			this.btnAdvAdd.Click += new System.EventHandler(this.btnAdvAdd_Click);
			// 
			// txtDialable
			// 
			resources.ApplyResources(this.txtDialable, "txtDialable");
			this.txtDialable.Name = "txtDialable";
			this.txtDialable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDialable_KeyPress);
			this.txtDialable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDialable_KeyUp);
			// 
			// mLayoutPanel
			// 
			resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
			this.mLayoutPanel.Controls.Add(this.mTextDisplayPanel, 0, 0);
			this.mLayoutPanel.Controls.Add(this.btnAdvEdit, 4, 0);
			this.mLayoutPanel.Controls.Add(this.btnAdvClear, 3, 0);
			this.mLayoutPanel.Controls.Add(this.btnAdvLaunchEntityCollectionSelection, 2, 0);
			this.mLayoutPanel.Controls.Add(this.btnAdvAdd, 1, 0);
			this.mLayoutPanel.Name = "mLayoutPanel";
			// 
			// mTextDisplayPanel
			// 
			resources.ApplyResources(this.mTextDisplayPanel, "mTextDisplayPanel");
			this.mTextDisplayPanel.Controls.Add(this.txtName);
			this.mTextDisplayPanel.Controls.Add(this.txtDialable);
			this.mTextDisplayPanel.Name = "mTextDisplayPanel";
			// 
			// txtName
			// 
			this.txtName.AutoEllipsis = EllipsisFormat.None;
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			// 
			// EntityCollectionControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mLayoutPanel);
			this.Name = "EntityCollectionControl";
			this.EnabledChanged += new System.EventHandler(this.EntityCollectionControl_EnabledChanged);
			this.mLayoutPanel.ResumeLayout(false);
			this.mLayoutPanel.PerformLayout();
			this.mTextDisplayPanel.ResumeLayout(false);
			this.mTextDisplayPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TextBox txtDialable;
		private Syncfusion.Windows.Forms.ButtonAdv btnAdvLaunchEntityCollectionSelection;
		private Syncfusion.Windows.Forms.ButtonAdv btnAdvClear;
		private Syncfusion.Windows.Forms.ButtonAdv btnAdvEdit;
		private Syncfusion.Windows.Forms.ButtonAdv btnAdvAdd;
		private System.Windows.Forms.TableLayoutPanel mLayoutPanel;
		private EllipsisTextBox txtName;
		private System.Windows.Forms.Panel mTextDisplayPanel;
	}
}

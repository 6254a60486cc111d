namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
	partial class EntitySelectionControl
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
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnSelect = new Syncfusion.Windows.Forms.ButtonAdv();
			this.txteEntity = new System.Windows.Forms.TextBox();
			this.btnClear = new Syncfusion.Windows.Forms.ButtonAdv();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.btnSelect, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.txteEntity, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnClear, 2, 0);
			this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(164, 28);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// btnSelect
			// 
			this.btnSelect.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016White;
			this.btnSelect.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelect.BackgroundImage = global::YourSiteExplorer.Properties.Resources.btn_browse14x14;
			this.btnSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnSelect.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSelect.KeepFocusRectangle = false;
			this.btnSelect.Location = new System.Drawing.Point(112, 0);
			this.btnSelect.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnSelect.Size = new System.Drawing.Size(20, 28);
			this.btnSelect.TabIndex = 40;
			this.btnSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSelect.UseVisualStyle = true;
			// 
			// txteEntity
			// 
			this.txteEntity.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txteEntity.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txteEntity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txteEntity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txteEntity.Location = new System.Drawing.Point(3, 3);
			this.txteEntity.Name = "txteEntity";
			this.txteEntity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txteEntity.Size = new System.Drawing.Size(100, 20);
			this.txteEntity.TabIndex = 0;
			// 
			// btnClear
			// 
			this.btnClear.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2016White;
			this.btnClear.AutoSize = true;
			this.btnClear.BackColor = System.Drawing.Color.Transparent;
			this.btnClear.BackgroundImage = global::YourSiteExplorer.Properties.Resources.Eraser16x16;
			this.btnClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnClear.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnClear.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClear.KeepFocusRectangle = false;
			this.btnClear.Location = new System.Drawing.Point(141, 0);
			this.btnClear.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.btnClear.Name = "btnClear";
			this.btnClear.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnClear.Size = new System.Drawing.Size(20, 28);
			this.btnClear.TabIndex = 41;
			this.btnClear.UseVisualStyle = true;
			// 
			// EntitySelectionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximumSize = new System.Drawing.Size(500, 230);
			this.MinimumSize = new System.Drawing.Size(164, 23);
			this.Name = "EntitySelectionControl";
			this.Size = new System.Drawing.Size(164, 28);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TextBox txteEntity;
		private Syncfusion.Windows.Forms.ButtonAdv btnClear;
		private Syncfusion.Windows.Forms.ButtonAdv btnSelect;
	}
}

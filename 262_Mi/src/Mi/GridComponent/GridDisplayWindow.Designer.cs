namespace Mi.GridComponent
{
  partial class GridDisplayWindow
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.DataGridView GridView;
    private System.Windows.Forms.Label GridDisplayLabel;
    private System.Windows.Forms.ProgressBar GridLoadingBar;
    private System.Windows.Forms.Label Percent;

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

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.GridView = new System.Windows.Forms.DataGridView();
      this.GridDisplayLabel = new System.Windows.Forms.Label();
      this.GridLoadingBar = new System.Windows.Forms.ProgressBar();
      this.Percent = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
      this.SuspendLayout();
      // 
      // GridView
      // 
      this.GridView.AllowUserToAddRows = false;
      this.GridView.AllowUserToDeleteRows = false;
      this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.GridView.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.GridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.GridView.Location = new System.Drawing.Point(0, 62);
      this.GridView.Name = "GridView";
      this.GridView.Size = new System.Drawing.Size(634, 250);
      this.GridView.TabIndex = 0;
      this.GridView.Visible = false;
      // 
      // GridDisplayLabel
      // 
      this.GridDisplayLabel.AutoSize = true;
      this.GridDisplayLabel.Location = new System.Drawing.Point(17, 20);
      this.GridDisplayLabel.Name = "GridDisplayLabel";
      this.GridDisplayLabel.Size = new System.Drawing.Size(596, 13);
      this.GridDisplayLabel.TabIndex = 1;
      this.GridDisplayLabel.Text = "Below are the contents of the file based on what is currently on the disk, as opposed to what the indexer thinks is on the disk.";
      // 
      // GridLoadingBar
      // 
      this.GridLoadingBar.Location = new System.Drawing.Point(228, 174);
      this.GridLoadingBar.Name = "GridLoadingBar";
      this.GridLoadingBar.Size = new System.Drawing.Size(178, 32);
      this.GridLoadingBar.TabIndex = 2;
      // 
      // Percent
      // 
      this.Percent.AutoSize = true;
      this.Percent.BackColor = System.Drawing.Color.Transparent;
      this.Percent.Location = new System.Drawing.Point(312, 158);
      this.Percent.Name = "Percent";
      this.Percent.Size = new System.Drawing.Size(13, 13);
      this.Percent.TabIndex = 3;
      this.Percent.Text = "0";
      // 
      // GridDisplayWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(634, 312);
      this.Controls.Add(this.Percent);
      this.Controls.Add(this.GridLoadingBar);
      this.Controls.Add(this.GridDisplayLabel);
      this.Controls.Add(this.GridView);
      this.MinimumSize = new System.Drawing.Size(250, 250);
      this.Name = "GridDisplayWindow";
      this.Text = "GridDisplayWindow";
      this.Resize += new System.EventHandler(this.OnResize);
      ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}

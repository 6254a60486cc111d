namespace Mi.GridComponent
{
  partial class FormShowInfo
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnClose = new System.Windows.Forms.Button();
      this.lblIndexName = new System.Windows.Forms.Label();
      this.txtInfo = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.AutoSize = true;
      this.btnClose.Location = new System.Drawing.Point(391, 396);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(116, 23);
      this.btnClose.TabIndex = 9;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lblIndexName
      // 
      this.lblIndexName.AutoSize = true;
      this.lblIndexName.Location = new System.Drawing.Point(13, 14);
      this.lblIndexName.Name = "lblIndexName";
      this.lblIndexName.Size = new System.Drawing.Size(123, 13);
      this.lblIndexName.TabIndex = 0;
      this.lblIndexName.Text = "Index: message_2024_8";
      // 
      // txtInfo
      // 
      this.txtInfo.Location = new System.Drawing.Point(15, 44);
      this.txtInfo.Multiline = true;
      this.txtInfo.Name = "txtInfo";
      this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtInfo.Size = new System.Drawing.Size(492, 334);
      this.txtInfo.TabIndex = 10;
      // 
      // FormShowInfo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(519, 436);
      this.Controls.Add(this.txtInfo);
      this.Controls.Add(this.lblIndexName);
      this.Controls.Add(this.btnClose);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormShowInfo";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Show Info";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label lblIndexName;
    private System.Windows.Forms.TextBox txtInfo;
  }
}

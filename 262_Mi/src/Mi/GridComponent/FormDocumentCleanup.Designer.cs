namespace Mi.GridComponent
{
  partial class FormDocumentCleanup
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.ComboBox cboIndexes;
    private System.Windows.Forms.Label lblIndexName;
    private System.Windows.Forms.Label lblRecordType;
    private System.Windows.Forms.ComboBox cboRecordType;
    private System.Windows.Forms.Label lblResults;
    private System.Windows.Forms.Label lblDeleteResults;
    private System.Windows.Forms.Button btnDeleteDocuments;
    private System.Windows.Forms.Button btnDeleteEmptyCases;
    private System.Windows.Forms.CheckBox chkDeleteOption;
    private System.Windows.Forms.ToolTip toolTipDeleteOption;
    private System.Windows.Forms.Label lblDeleteResults2;
    private System.Windows.Forms.CheckBox chkPublishComplete;
    private System.Windows.Forms.ToolTip publishTooltip;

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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentCleanup));
      this.cboIndexes = new System.Windows.Forms.ComboBox();
      this.lblIndexName = new System.Windows.Forms.Label();
      this.lblRecordType = new System.Windows.Forms.Label();
      this.cboRecordType = new System.Windows.Forms.ComboBox();
      this.lblResults = new System.Windows.Forms.Label();
      this.lblDeleteResults = new System.Windows.Forms.Label();
      this.btnDeleteDocuments = new System.Windows.Forms.Button();
      this.btnDeleteEmptyCases = new System.Windows.Forms.Button();
      this.chkDeleteOption = new System.Windows.Forms.CheckBox();
      this.toolTipDeleteOption = new System.Windows.Forms.ToolTip(this.components);
      this.chkPublishComplete = new System.Windows.Forms.CheckBox();
      this.lblDeleteResults2 = new System.Windows.Forms.Label();
      this.publishTooltip = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // cboIndexes
      // 
      this.cboIndexes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboIndexes.FormattingEnabled = true;
      this.cboIndexes.Location = new System.Drawing.Point(88, 45);
      this.cboIndexes.Name = "cboIndexes";
      this.cboIndexes.Size = new System.Drawing.Size(599, 21);
      this.cboIndexes.Sorted = true;
      this.cboIndexes.TabIndex = 9;
      this.cboIndexes.SelectedIndexChanged += new System.EventHandler(this.cboIndexes_SelectedIndexChanged);
      // 
      // lblIndexName
      // 
      this.lblIndexName.AutoSize = true;
      this.lblIndexName.Location = new System.Drawing.Point(13, 48);
      this.lblIndexName.Name = "lblIndexName";
      this.lblIndexName.Size = new System.Drawing.Size(64, 13);
      this.lblIndexName.TabIndex = 8;
      this.lblIndexName.Text = "Index Name";
      // 
      // lblRecordType
      // 
      this.lblRecordType.AutoSize = true;
      this.lblRecordType.Location = new System.Drawing.Point(13, 17);
      this.lblRecordType.Name = "lblRecordType";
      this.lblRecordType.Size = new System.Drawing.Size(69, 13);
      this.lblRecordType.TabIndex = 11;
      this.lblRecordType.Text = "Record Type";
      // 
      // cboRecordType
      // 
      this.cboRecordType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboRecordType.FormattingEnabled = true;
      this.cboRecordType.Location = new System.Drawing.Point(88, 13);
      this.cboRecordType.Name = "cboRecordType";
      this.cboRecordType.Size = new System.Drawing.Size(599, 21);
      this.cboRecordType.Sorted = true;
      this.cboRecordType.TabIndex = 12;
      this.cboRecordType.SelectedIndexChanged += new System.EventHandler(this.cboRecordType_SelectedIndexChanged);
      // 
      // lblResults
      // 
      this.lblResults.AutoSize = true;
      this.lblResults.Location = new System.Drawing.Point(12, 92);
      this.lblResults.Name = "lblResults";
      this.lblResults.Size = new System.Drawing.Size(42, 13);
      this.lblResults.TabIndex = 13;
      this.lblResults.Text = "Results";
      this.lblResults.Visible = false;
      // 
      // lblDeleteResults
      // 
      this.lblDeleteResults.AutoSize = true;
      this.lblDeleteResults.Location = new System.Drawing.Point(12, 110);
      this.lblDeleteResults.Name = "lblDeleteResults";
      this.lblDeleteResults.Size = new System.Drawing.Size(76, 13);
      this.lblDeleteResults.TabIndex = 15;
      this.lblDeleteResults.Text = "Delete Results";
      this.lblDeleteResults.Visible = false;
      // 
      // btnDeleteDocuments
      // 
      this.btnDeleteDocuments.Location = new System.Drawing.Point(569, 83);
      this.btnDeleteDocuments.Name = "btnDeleteDocuments";
      this.btnDeleteDocuments.Size = new System.Drawing.Size(118, 23);
      this.btnDeleteDocuments.TabIndex = 16;
      this.btnDeleteDocuments.Text = "Delete Documents";
      this.btnDeleteDocuments.UseVisualStyleBackColor = true;
      this.btnDeleteDocuments.Visible = false;
      this.btnDeleteDocuments.Click += new System.EventHandler(this.btnDeleteDocuments_Click);
      // 
      // btnDeleteEmptyCases
      // 
      this.btnDeleteEmptyCases.Location = new System.Drawing.Point(448, 83);
      this.btnDeleteEmptyCases.Name = "btnDeleteEmptyCases";
      this.btnDeleteEmptyCases.Size = new System.Drawing.Size(118, 23);
      this.btnDeleteEmptyCases.TabIndex = 19;
      this.btnDeleteEmptyCases.Text = "Delete Empty";
      this.btnDeleteEmptyCases.UseVisualStyleBackColor = true;
      this.btnDeleteEmptyCases.Visible = false;
      this.btnDeleteEmptyCases.Click += new System.EventHandler(this.btnDeleteEmptyCases_Click);
      // 
      // chkDeleteOption
      // 
      this.chkDeleteOption.AutoSize = true;
      this.chkDeleteOption.Location = new System.Drawing.Point(539, 114);
      this.chkDeleteOption.Name = "chkDeleteOption";
      this.chkDeleteOption.Size = new System.Drawing.Size(154, 17);
      this.chkDeleteOption.TabIndex = 20;
      this.chkDeleteOption.Text = "Delete one record at a time";
      this.toolTipDeleteOption.SetToolTip(this.chkDeleteOption, resources.GetString("chkDeleteOption.ToolTip"));
      this.chkDeleteOption.UseVisualStyleBackColor = true;
      this.chkDeleteOption.Visible = false;
      // 
      // toolTipDeleteOption
      // 
      this.toolTipDeleteOption.AutoPopDelay = 30000;
      this.toolTipDeleteOption.InitialDelay = 500;
      this.toolTipDeleteOption.ReshowDelay = 100;
      // 
      // chkPublishComplete
      // 
      this.chkPublishComplete.AutoSize = true;
      this.chkPublishComplete.Checked = true;
      this.chkPublishComplete.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkPublishComplete.Location = new System.Drawing.Point(539, 135);
      this.chkPublishComplete.Name = "chkPublishComplete";
      this.chkPublishComplete.Size = new System.Drawing.Size(139, 17);
      this.chkPublishComplete.TabIndex = 22;
      this.chkPublishComplete.Text = "Publish record complete";
      this.toolTipDeleteOption.SetToolTip(this.chkPublishComplete, "Checking this option will de-queue the item before deleting it.\r\nNOTE: Only applies to Multimedia and Voice items.\r\n");
      this.chkPublishComplete.UseVisualStyleBackColor = true;
      this.chkPublishComplete.Visible = false;
      // 
      // lblDeleteResults2
      // 
      this.lblDeleteResults2.AutoSize = true;
      this.lblDeleteResults2.Location = new System.Drawing.Point(12, 128);
      this.lblDeleteResults2.Name = "lblDeleteResults2";
      this.lblDeleteResults2.Size = new System.Drawing.Size(85, 13);
      this.lblDeleteResults2.TabIndex = 21;
      this.lblDeleteResults2.Text = "Delete Results 2";
      this.lblDeleteResults2.Visible = false;
      // 
      // publishTooltip
      // 
      this.publishTooltip.AutoPopDelay = 30000;
      this.publishTooltip.InitialDelay = 500;
      this.publishTooltip.ReshowDelay = 100;
      // 
      // FormDocumentCleanup
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(702, 165);
      this.Controls.Add(this.chkPublishComplete);
      this.Controls.Add(this.lblDeleteResults2);
      this.Controls.Add(this.chkDeleteOption);
      this.Controls.Add(this.btnDeleteEmptyCases);
      this.Controls.Add(this.btnDeleteDocuments);
      this.Controls.Add(this.lblDeleteResults);
      this.Controls.Add(this.lblResults);
      this.Controls.Add(this.cboRecordType);
      this.Controls.Add(this.lblRecordType);
      this.Controls.Add(this.cboIndexes);
      this.Controls.Add(this.lblIndexName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormDocumentCleanup";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Documents Cleanup";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}

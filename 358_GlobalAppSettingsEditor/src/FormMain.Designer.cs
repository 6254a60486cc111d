namespace GlobalAppSettingsEditor
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonSave;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonClose;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader header;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource dataContextBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModifiedByClientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedByClientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModifiedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModifiedOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewComboBoxColumn KeyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SectionGroupText;
        private System.Windows.Forms.DataGridViewComboBoxColumn SectionGroup;
        private System.Windows.Forms.DataGridViewComboBoxColumn ApplicationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pkey;
        private System.Windows.Forms.LinkLabel lnkExample;
        private System.Windows.Forms.FlowLayoutPanel flpHeader;
        private System.Windows.Forms.FlowLayoutPanel flpLabel;
        private System.Windows.Forms.FlowLayoutPanel flpGrid;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.FlowLayoutPanel flpLink;
       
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonClose = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.header = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Pkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApplicationName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SectionGroup = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SectionGroupText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KeyName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedByClientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedByClientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lnkExample = new System.Windows.Forms.LinkLabel();
            this.dataContextBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.flpHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.flpLabel = new System.Windows.Forms.FlowLayoutPanel();
            this.flpGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.flpLink = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataContextBindingSource)).BeginInit();
            this.flpHeader.SuspendLayout();
            this.flpLabel.SuspendLayout();
            this.flpGrid.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.flpLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(793, 26);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(529, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.buttonSave.Size = new System.Drawing.Size(133, 25);
            this.buttonSave.TabIndex = 23;
            this.buttonSave.Values.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.OnButtonSaveClick);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(668, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.buttonClose.Size = new System.Drawing.Size(133, 25);
            this.buttonClose.TabIndex = 24;
            this.buttonClose.Values.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.OnButtonCloseClick);
            // 
            // header
            // 
            this.header.AutoSize = false;
            this.header.Location = new System.Drawing.Point(3, 3);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(787, 31);
            this.header.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("header.StateCommon.Back.Image")));
            this.header.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.header.TabIndex = 25;
            this.header.Values.Description = "";
            this.header.Values.Heading = "Add / Edit Application Settings";
            this.header.Values.Image = null;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Pkey,
            this.ApplicationName,
            this.SectionGroup,
            this.SectionGroupText,
            this.KeyName,
            this.Value,
            this.Description,
            this.CreatedOn,
            this.CreatedBy,
            this.ModifiedOn,
            this.ModifiedBy,
            this.CreatedByClientId,
            this.ModifiedByClientId});
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(787, 293);
            this.dataGridView1.TabIndex = 26;
            // 
            // Pkey
            // 
            this.Pkey.DataPropertyName = "Pkey";
            this.Pkey.HeaderText = "Pkey";
            this.Pkey.Name = "Pkey";
            this.Pkey.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Pkey.Visible = false;
            // 
            // ApplicationName
            // 
            this.ApplicationName.DataPropertyName = "Application";
            this.ApplicationName.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ApplicationName.HeaderText = "Application";
            this.ApplicationName.Name = "ApplicationName";
            this.ApplicationName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SectionGroup
            // 
            this.SectionGroup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SectionGroup.DataPropertyName = "SectionGroup";
            this.SectionGroup.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.SectionGroup.HeaderText = "SectionGroup";
            this.SectionGroup.Name = "SectionGroup";
            this.SectionGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SectionGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SectionGroup.Width = 200;
            // 
            // SectionGroupText
            // 
            this.SectionGroupText.HeaderText = "SectionGroup";
            this.SectionGroupText.Name = "SectionGroupText";
            this.SectionGroupText.Visible = false;
            // 
            // KeyName
            // 
            this.KeyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.KeyName.DataPropertyName = "Name";
            this.KeyName.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.KeyName.HeaderText = "Name";
            this.KeyName.Name = "KeyName";
            this.KeyName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.KeyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.KeyName.Width = 149;
            // 
            // Value
            // 
            this.Value.DataPropertyName = "Value";
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // CreatedOn
            // 
            this.CreatedOn.DataPropertyName = "CreatedOn";
            this.CreatedOn.HeaderText = "CreatedOn";
            this.CreatedOn.Name = "CreatedOn";
            this.CreatedOn.Visible = false;
            // 
            // CreatedBy
            // 
            this.CreatedBy.DataPropertyName = "CreatedBy";
            this.CreatedBy.HeaderText = "CreatedBy";
            this.CreatedBy.Name = "CreatedBy";
            this.CreatedBy.Visible = false;
            // 
            // ModifiedOn
            // 
            this.ModifiedOn.DataPropertyName = "ModifiedOn";
            this.ModifiedOn.HeaderText = "ModifiedOn";
            this.ModifiedOn.Name = "ModifiedOn";
            this.ModifiedOn.Visible = false;
            // 
            // ModifiedBy
            // 
            this.ModifiedBy.DataPropertyName = "ModifiedBy";
            this.ModifiedBy.HeaderText = "ModifiedBy";
            this.ModifiedBy.Name = "ModifiedBy";
            this.ModifiedBy.Visible = false;
            // 
            // CreatedByClientId
            // 
            this.CreatedByClientId.DataPropertyName = "CreatedByClientId";
            this.CreatedByClientId.HeaderText = "CreatedByClientId";
            this.CreatedByClientId.Name = "CreatedByClientId";
            this.CreatedByClientId.Visible = false;
            // 
            // ModifiedByClientId
            // 
            this.ModifiedByClientId.DataPropertyName = "ModifiedByClientId";
            this.ModifiedByClientId.HeaderText = "ModifiedByClientId";
            this.ModifiedByClientId.Name = "ModifiedByClientId";
            this.ModifiedByClientId.Visible = false;
            // 
            // lnkExample
            // 
            this.lnkExample.AutoSize = true;
            this.lnkExample.Location = new System.Drawing.Point(3, 0);
            this.lnkExample.Name = "lnkExample";
            this.lnkExample.Size = new System.Drawing.Size(143, 13);
            this.lnkExample.TabIndex = 27;
            this.lnkExample.TabStop = true;
            this.lnkExample.Text = "Click here to see an example";
            this.lnkExample.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExample_LinkClicked);
            // 
            // dataContextBindingSource
            // 
            this.dataContextBindingSource.DataSource = typeof(DataContext);
            // 
            // flpHeader
            // 
            this.flpHeader.Controls.Add(this.header);
            this.flpHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpHeader.Location = new System.Drawing.Point(0, 0);
            this.flpHeader.Name = "flpHeader";
            this.flpHeader.Size = new System.Drawing.Size(804, 40);
            this.flpHeader.TabIndex = 28;
            this.flpHeader.Layout += new System.Windows.Forms.LayoutEventHandler(this.flpHeader_Layout);
            // 
            // flpLabel
            // 
            this.flpLabel.AutoSize = true;
            this.flpLabel.Controls.Add(this.label1);
            this.flpLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpLabel.Location = new System.Drawing.Point(0, 40);
            this.flpLabel.Name = "flpLabel";
            this.flpLabel.Size = new System.Drawing.Size(804, 26);
            this.flpLabel.TabIndex = 29;
            this.flpLabel.Layout += new System.Windows.Forms.LayoutEventHandler(this.flpLabel_Layout);
            // 
            // flpGrid
            // 
            this.flpGrid.Controls.Add(this.dataGridView1);
            this.flpGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpGrid.Location = new System.Drawing.Point(0, 66);
            this.flpGrid.Name = "flpGrid";
            this.flpGrid.Size = new System.Drawing.Size(804, 360);
            this.flpGrid.TabIndex = 30;
            this.flpGrid.Layout += new System.Windows.Forms.LayoutEventHandler(this.flpGrid_Layout);
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.buttonClose);
            this.flpButtons.Controls.Add(this.buttonSave);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Location = new System.Drawing.Point(0, 392);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(804, 34);
            this.flpButtons.TabIndex = 32;
            // 
            // flpLink
            // 
            this.flpLink.Controls.Add(this.lnkExample);
            this.flpLink.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpLink.Location = new System.Drawing.Point(0, 375);
            this.flpLink.Name = "flpLink";
            this.flpLink.Size = new System.Drawing.Size(804, 17);
            this.flpLink.TabIndex = 33;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.ClientSize = new System.Drawing.Size(804, 426);
            this.Controls.Add(this.flpLink);
            this.Controls.Add(this.flpButtons);
            this.Controls.Add(this.flpGrid);
            this.Controls.Add(this.flpLabel);
            this.Controls.Add(this.flpHeader);
            this.Name = "FormMain";
            this.Text = "Global Application Settings Editor";
            this.Load += new System.EventHandler(this.OnFormMainLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataContextBindingSource)).EndInit();
            this.flpHeader.ResumeLayout(false);
            this.flpLabel.ResumeLayout(false);
            this.flpLabel.PerformLayout();
            this.flpGrid.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.flpLink.ResumeLayout(false);
            this.flpLink.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace jaltaRen.CCS.Client.CustomControls
{
    partial class GridViewSelector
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
            this.dataGridAvailable = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFixedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.typesAssignedBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eventTypesData = new jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration.EventTypesData();
            this.dataGridAssigned = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFixedDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.isAvailableDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.typesAvailableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonMoveAllToAvailable = new System.Windows.Forms.Button();
            this.buttonMoveToAvailable = new System.Windows.Forms.Button();
            this.buttonMoveToAssigned = new System.Windows.Forms.Button();
            this.buttonMoveAllToAssigned = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dataGridAvailable
            // 
            this.dataGridAvailable.AllowUserToAddRows = false;
            this.dataGridAvailable.AllowUserToDeleteRows = false;
            this.dataGridAvailable.AllowUserToResizeColumns = false;
            this.dataGridAvailable.AllowUserToResizeRows = false;
            this.dataGridAvailable.AutoGenerateColumns = false;
            this.dataGridAvailable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridAvailable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridAvailable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn,
            this.displayNameDataGridViewTextBoxColumn,
            this.isFixedDataGridViewCheckBoxColumn});
            this.dataGridAvailable.DataSource = this.typesAvailableBindingSource;
            this.dataGridAvailable.Location = new System.Drawing.Point(0, 0);
            this.dataGridAvailable.Name = "dataGridAvailable";
            this.dataGridAvailable.ReadOnly = true;
            this.dataGridAvailable.RowHeadersVisible = false;
            this.dataGridAvailable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridAvailable.Size = new System.Drawing.Size(210, 134);
            this.dataGridAvailable.TabIndex = 15;
            this.dataGridAvailable.SelectionChanged += new System.EventHandler(this.dataGridAvailable_SelectionChanged);
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            this.iDDataGridViewTextBoxColumn.Visible = false;
            // 
            // displayNameDataGridViewTextBoxColumn
            // 
            this.displayNameDataGridViewTextBoxColumn.DataPropertyName = "DisplayName";
            this.displayNameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.displayNameDataGridViewTextBoxColumn.Name = "displayNameDataGridViewTextBoxColumn";
            this.displayNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.displayNameDataGridViewTextBoxColumn.Width = 140;
            // 
            // isFixedDataGridViewCheckBoxColumn
            // 
            this.isFixedDataGridViewCheckBoxColumn.DataPropertyName = "IsFixed";
            this.isFixedDataGridViewCheckBoxColumn.HeaderText = "Fixed";
            this.isFixedDataGridViewCheckBoxColumn.Name = "isFixedDataGridViewCheckBoxColumn";
            this.isFixedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.isFixedDataGridViewCheckBoxColumn.Width = 67;
            // 
            // typesAssignedBindingSource
            // 
            this.typesAssignedBindingSource.DataMember = "EventTypes";
            this.typesAssignedBindingSource.DataSource = this.eventTypesData;
            this.typesAssignedBindingSource.Filter = "IsAvailable = false";
            // 
            // eventTypesData
            // 
            this.eventTypesData.DataSetName = "EventTypesData";
            this.eventTypesData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridAssigned
            // 
            this.dataGridAssigned.AllowUserToAddRows = false;
            this.dataGridAssigned.AllowUserToDeleteRows = false;
            this.dataGridAssigned.AllowUserToResizeColumns = false;
            this.dataGridAssigned.AllowUserToResizeRows = false;
            this.dataGridAssigned.AutoGenerateColumns = false;
            this.dataGridAssigned.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridAssigned.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridAssigned.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn1,
            this.displayNameDataGridViewTextBoxColumn1,
            this.isFixedDataGridViewCheckBoxColumn1,
            this.isAvailableDataGridViewCheckBoxColumn});
            this.dataGridAssigned.DataSource = this.typesAssignedBindingSource;
            this.dataGridAssigned.Location = new System.Drawing.Point(318, 0);
            this.dataGridAssigned.Name = "dataGridAssigned";
            this.dataGridAssigned.ReadOnly = true;
            this.dataGridAssigned.RowHeadersVisible = false;
            this.dataGridAssigned.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridAssigned.Size = new System.Drawing.Size(210, 134);
            this.dataGridAssigned.TabIndex = 16;
            this.dataGridAssigned.SelectionChanged += new System.EventHandler(this.dataGridAssigned_SelectionChanged);
            // 
            // iDDataGridViewTextBoxColumn1
            // 
            this.iDDataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn1.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn1.Name = "iDDataGridViewTextBoxColumn1";
            this.iDDataGridViewTextBoxColumn1.ReadOnly = true;
            this.iDDataGridViewTextBoxColumn1.Visible = false;
            // 
            // displayNameDataGridViewTextBoxColumn1
            // 
            this.displayNameDataGridViewTextBoxColumn1.DataPropertyName = "DisplayName";
            this.displayNameDataGridViewTextBoxColumn1.HeaderText = "Name";
            this.displayNameDataGridViewTextBoxColumn1.Name = "displayNameDataGridViewTextBoxColumn1";
            this.displayNameDataGridViewTextBoxColumn1.ReadOnly = true;
            this.displayNameDataGridViewTextBoxColumn1.Width = 140;
            // 
            // isFixedDataGridViewCheckBoxColumn1
            // 
            this.isFixedDataGridViewCheckBoxColumn1.DataPropertyName = "IsFixed";
            this.isFixedDataGridViewCheckBoxColumn1.HeaderText = "Fixed";
            this.isFixedDataGridViewCheckBoxColumn1.Name = "isFixedDataGridViewCheckBoxColumn1";
            this.isFixedDataGridViewCheckBoxColumn1.ReadOnly = true;
            this.isFixedDataGridViewCheckBoxColumn1.Width = 67;
            // 
            // isAvailableDataGridViewCheckBoxColumn
            // 
            this.isAvailableDataGridViewCheckBoxColumn.DataPropertyName = "IsAvailable";
            this.isAvailableDataGridViewCheckBoxColumn.HeaderText = "IsAvailable";
            this.isAvailableDataGridViewCheckBoxColumn.Name = "isAvailableDataGridViewCheckBoxColumn";
            this.isAvailableDataGridViewCheckBoxColumn.ReadOnly = true;
            this.isAvailableDataGridViewCheckBoxColumn.Visible = false;
            // 
            // typesAvailableBindingSource
            // 
            this.typesAvailableBindingSource.DataMember = "EventTypes";
            this.typesAvailableBindingSource.DataSource = this.eventTypesData;
            this.typesAvailableBindingSource.Filter = "IsAvailable = true";
            // 
            // buttonMoveAllToAvailable
            // 
            this.buttonMoveAllToAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToAvailable.Location = new System.Drawing.Point(227, 113);
            this.buttonMoveAllToAvailable.Name = "buttonMoveAllToAvailable";
            this.buttonMoveAllToAvailable.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveAllToAvailable.TabIndex = 20;
            this.buttonMoveAllToAvailable.Text = "<<";
            this.buttonMoveAllToAvailable.UseVisualStyleBackColor = true;
            this.buttonMoveAllToAvailable.Click += new System.EventHandler(this.buttonMoveAllToAvailable_Click);
            // 
            // buttonMoveToAvailable
            // 
            this.buttonMoveToAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveToAvailable.Location = new System.Drawing.Point(227, 84);
            this.buttonMoveToAvailable.Name = "buttonMoveToAvailable";
            this.buttonMoveToAvailable.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveToAvailable.TabIndex = 19;
            this.buttonMoveToAvailable.Text = "<";
            this.buttonMoveToAvailable.UseVisualStyleBackColor = true;
            this.buttonMoveToAvailable.Click += new System.EventHandler(this.buttonMoveToAvailable_Click);
            // 
            // buttonMoveToAssigned
            // 
            this.buttonMoveToAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveToAssigned.Location = new System.Drawing.Point(227, 34);
            this.buttonMoveToAssigned.Name = "buttonMoveToAssigned";
            this.buttonMoveToAssigned.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveToAssigned.TabIndex = 18;
            this.buttonMoveToAssigned.Text = ">";
            this.buttonMoveToAssigned.UseVisualStyleBackColor = true;
            this.buttonMoveToAssigned.Click += new System.EventHandler(this.buttonMoveToAssigned_Click);
            // 
            // buttonMoveAllToAssigned
            // 
            this.buttonMoveAllToAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveAllToAssigned.Location = new System.Drawing.Point(227, 5);
            this.buttonMoveAllToAssigned.Name = "buttonMoveAllToAssigned";
            this.buttonMoveAllToAssigned.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveAllToAssigned.TabIndex = 17;
            this.buttonMoveAllToAssigned.Text = ">>";
            this.buttonMoveAllToAssigned.UseVisualStyleBackColor = true;
            this.buttonMoveAllToAssigned.Click += new System.EventHandler(this.buttonMoveAllToAssigned_Click);
            // 
            // GridViewSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonMoveAllToAvailable);
            this.Controls.Add(this.buttonMoveToAvailable);
            this.Controls.Add(this.buttonMoveToAssigned);
            this.Controls.Add(this.buttonMoveAllToAssigned);
            this.Controls.Add(this.dataGridAssigned);
            this.Controls.Add(this.dataGridAvailable);
            this.Name = "GridViewSelector";
            this.Size = new System.Drawing.Size(528, 141);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridAvailable;
        private System.Windows.Forms.DataGridView dataGridAssigned;
        private System.Windows.Forms.Button buttonMoveAllToAvailable;
        private System.Windows.Forms.Button buttonMoveToAvailable;
        private System.Windows.Forms.Button buttonMoveToAssigned;
        private System.Windows.Forms.Button buttonMoveAllToAssigned;
        private jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration.EventTypesData eventTypesData;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isFixedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.BindingSource typesAssignedBindingSource;
        private System.Windows.Forms.BindingSource typesAvailableBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isFixedDataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isAvailableDataGridViewCheckBoxColumn;
    }
}

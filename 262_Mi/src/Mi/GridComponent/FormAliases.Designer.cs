namespace Mi.GridComponent
{
    partial class FormAliases
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblIndex = new System.Windows.Forms.Label();
            this.lblNewAlias = new System.Windows.Forms.Label();
            this.txtNewAlias = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listAliases = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblIndexName = new System.Windows.Forms.Label();
            this.listDefaultAliases = new System.Windows.Forms.ListBox();
            this.btnAddDefault = new System.Windows.Forms.Button();
            this.lblCurrentAliases = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndex.Location = new System.Drawing.Point(94, 14);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(38, 13);
            this.lblIndex.TabIndex = 1;
            this.lblIndex.Text = "Index";
            // 
            // lblNewAlias
            // 
            this.lblNewAlias.AutoSize = true;
            this.lblNewAlias.Location = new System.Drawing.Point(12, 87);
            this.lblNewAlias.Name = "lblNewAlias";
            this.lblNewAlias.Size = new System.Drawing.Size(53, 13);
            this.lblNewAlias.TabIndex = 4;
            this.lblNewAlias.Text = "New alias";
            // 
            // txtNewAlias
            // 
            this.txtNewAlias.Location = new System.Drawing.Point(97, 84);
            this.txtNewAlias.MaxLength = 100;
            this.txtNewAlias.Name = "txtNewAlias";
            this.txtNewAlias.Size = new System.Drawing.Size(304, 20);
            this.txtNewAlias.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.Location = new System.Drawing.Point(408, 82);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(116, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add New Alias";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listAliases
            // 
            this.listAliases.FormattingEnabled = true;
            this.listAliases.Location = new System.Drawing.Point(97, 117);
            this.listAliases.Name = "listAliases";
            this.listAliases.Size = new System.Drawing.Size(304, 69);
            this.listAliases.TabIndex = 8;
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.Location = new System.Drawing.Point(407, 164);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(116, 23);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "Delete Alias";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblIndexName
            // 
            this.lblIndexName.AutoSize = true;
            this.lblIndexName.Location = new System.Drawing.Point(12, 14);
            this.lblIndexName.Name = "lblIndexName";
            this.lblIndexName.Size = new System.Drawing.Size(62, 13);
            this.lblIndexName.TabIndex = 0;
            this.lblIndexName.Text = "Index name";
            // 
            // listDefaultAliases
            // 
            this.listDefaultAliases.BackColor = System.Drawing.SystemColors.Menu;
            this.listDefaultAliases.FormattingEnabled = true;
            this.listDefaultAliases.Location = new System.Drawing.Point(97, 40);
            this.listDefaultAliases.Name = "listDefaultAliases";
            this.listDefaultAliases.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listDefaultAliases.Size = new System.Drawing.Size(303, 30);
            this.listDefaultAliases.TabIndex = 2;
            // 
            // btnAddDefault
            // 
            this.btnAddDefault.AutoSize = true;
            this.btnAddDefault.Location = new System.Drawing.Point(407, 48);
            this.btnAddDefault.Name = "btnAddDefault";
            this.btnAddDefault.Size = new System.Drawing.Size(116, 23);
            this.btnAddDefault.TabIndex = 3;
            this.btnAddDefault.Text = "Add Default Aliases";
            this.btnAddDefault.UseVisualStyleBackColor = true;
            this.btnAddDefault.Click += new System.EventHandler(this.btnAddDefault_Click);
            // 
            // lblCurrentAliases
            // 
            this.lblCurrentAliases.AutoSize = true;
            this.lblCurrentAliases.Location = new System.Drawing.Point(12, 119);
            this.lblCurrentAliases.Name = "lblCurrentAliases";
            this.lblCurrentAliases.Size = new System.Drawing.Size(76, 13);
            this.lblCurrentAliases.TabIndex = 7;
            this.lblCurrentAliases.Text = "Current aliases";
            // 
            // FormAliases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 210);
            this.Controls.Add(this.lblCurrentAliases);
            this.Controls.Add(this.btnAddDefault);
            this.Controls.Add(this.listDefaultAliases);
            this.Controls.Add(this.lblIndexName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.listAliases);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtNewAlias);
            this.Controls.Add(this.lblNewAlias);
            this.Controls.Add(this.lblIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAliases";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Aliases";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAliases_FormClosed);
            this.Load += new System.EventHandler(this.FormAliases_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.Label lblNewAlias;
        private System.Windows.Forms.TextBox txtNewAlias;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listAliases;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblIndexName;
        private System.Windows.Forms.ListBox listDefaultAliases;
        private System.Windows.Forms.Button btnAddDefault;
        private System.Windows.Forms.Label lblCurrentAliases;
    }
}

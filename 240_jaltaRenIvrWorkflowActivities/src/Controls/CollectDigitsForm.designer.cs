namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class CollectDigitsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectDigitsForm));
            this.hdrCollectDigits = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.gridCollectDigits = new jaltaRen.CustomControls.GroupingFilteredList();
            ((System.ComponentModel.ISupportInitialize)(this.hdrCollectDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // hdrCollectDigits
            // 
            resources.ApplyResources(this.hdrCollectDigits, "hdrCollectDigits");
            this.hdrCollectDigits.Name = "hdrCollectDigits";
            this.hdrCollectDigits.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.hdrCollectDigits.Values.Description = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor1;
            this.hdrCollectDigits.Values.Heading = resources.GetString("hdrCollectDigits.Values.Heading");
            this.hdrCollectDigits.Values.Image = ((System.Drawing.Image)(resources.GetObject("hdrCollectDigits.Values.Image")));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.ExtraText = resources.GetString("btnOK.Values.ExtraText");
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.ExtraText = resources.GetString("btnCancel.Values.ExtraText");
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gridCollectDigits
            // 
            this.gridCollectDigits.AllwaysDisableDeleteButton = false;
            this.gridCollectDigits.EnableAddButton = true;
            this.gridCollectDigits.EnableGroupButton = true;
            this.gridCollectDigits.EnableUngroupButton = true;
            this.gridCollectDigits.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridCollectDigits.GroupByNothingText = "GroupByNothingText";
            this.gridCollectDigits.IsInSelectAllCheckboxToggle = false;
            resources.ApplyResources(this.gridCollectDigits, "gridCollectDigits");
            this.gridCollectDigits.Name = "gridCollectDigits";
            this.gridCollectDigits.ShowExportButton = false;
            this.gridCollectDigits.ShowGroupByToolBar = false;
            this.gridCollectDigits.ShowImportButton = false;
            this.gridCollectDigits.ShowQuickSetup = false;
            this.gridCollectDigits.ShowSearchToolBar = false;
            this.gridCollectDigits.AddRow += new System.EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(this.groupingFilteredList1_AddRow);
            this.gridCollectDigits.DeletingRow += new System.EventHandler<jaltaRen.CustomControls.Types.DeleteRowEventArgs>(this.gridCollectDigits_DeletingRow);
            this.gridCollectDigits.QueryConfirmDelete += new System.EventHandler<jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs>(this.gridCollectDigits_QueryConfirmDelete);
            // 
            // CollectDigitsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.gridCollectDigits);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.hdrCollectDigits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CollectDigitsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CollectDigitsForm_Load);
            this.Shown += new System.EventHandler(this.CollectDigitsForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.hdrCollectDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeader hdrCollectDigits;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private jaltaRen.CustomControls.GroupingFilteredList gridCollectDigits;
    }
}

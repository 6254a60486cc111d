namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class DatabaseForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseForm));
            this.btnTest = new System.Windows.Forms.Button();
            this.rdoSimpleQuery = new System.Windows.Forms.RadioButton();
            this.rdoAdvQuery = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpQueryTypes = new System.Windows.Forms.GroupBox();
            this.grpQuerySetting = new System.Windows.Forms.GroupBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.grpUtilities = new System.Windows.Forms.GroupBox();
            this.lblTestResults = new System.Windows.Forms.Label();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.grpWriteSetting = new System.Windows.Forms.GroupBox();
            this.pnlWriteSettings = new System.Windows.Forms.Panel();
            this.grpWriteTypes = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoSimpleWrite = new System.Windows.Forms.RadioButton();
            this.rdoAdvWrite = new System.Windows.Forms.RadioButton();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.btnClear = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.dbResultTxtBox = new System.Windows.Forms.TextBox();
            this.dsExtension1 = new global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension();
            this.panel1.SuspendLayout();
            this.grpQueryTypes.SuspendLayout();
            this.grpQuerySetting.SuspendLayout();
            this.grpUtilities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.grpWriteSetting.SuspendLayout();
            this.grpWriteTypes.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsExtension1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // rdoSimpleQuery
            // 
            resources.ApplyResources(this.rdoSimpleQuery, "rdoSimpleQuery");
            this.rdoSimpleQuery.Name = "rdoSimpleQuery";
            this.rdoSimpleQuery.TabStop = true;
            this.rdoSimpleQuery.UseVisualStyleBackColor = true;
            this.rdoSimpleQuery.CheckedChanged += new System.EventHandler(this.rdoSimple_CheckedChanged);
            // 
            // rdoAdvQuery
            // 
            resources.ApplyResources(this.rdoAdvQuery, "rdoAdvQuery");
            this.rdoAdvQuery.Name = "rdoAdvQuery";
            this.rdoAdvQuery.TabStop = true;
            this.rdoAdvQuery.UseVisualStyleBackColor = true;
            this.rdoAdvQuery.CheckedChanged += new System.EventHandler(this.rdoAdv_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoAdvQuery);
            this.panel1.Controls.Add(this.rdoSimpleQuery);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpQueryTypes
            // 
            this.grpQueryTypes.Controls.Add(this.panel1);
            resources.ApplyResources(this.grpQueryTypes, "grpQueryTypes");
            this.grpQueryTypes.Name = "grpQueryTypes";
            this.grpQueryTypes.TabStop = false;
            // 
            // grpQuerySetting
            // 
            this.grpQuerySetting.Controls.Add(this.pnlSettings);
            resources.ApplyResources(this.grpQuerySetting, "grpQuerySetting");
            this.grpQuerySetting.Name = "grpQuerySetting";
            this.grpQuerySetting.TabStop = false;
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // grpUtilities
            // 
            this.grpUtilities.Controls.Add(this.dbResultTxtBox);
            this.grpUtilities.Controls.Add(this.btnTest);
            this.grpUtilities.Controls.Add(this.lblTestResults);
            resources.ApplyResources(this.grpUtilities, "grpUtilities");
            this.grpUtilities.Name = "grpUtilities";
            this.grpUtilities.TabStop = false;
            // 
            // lblTestResults
            // 
            resources.ApplyResources(this.lblTestResults, "lblTestResults");
            this.lblTestResults.Name = "lblTestResults";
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
            // grpWriteSetting
            // 
            this.grpWriteSetting.Controls.Add(this.pnlWriteSettings);
            resources.ApplyResources(this.grpWriteSetting, "grpWriteSetting");
            this.grpWriteSetting.Name = "grpWriteSetting";
            this.grpWriteSetting.TabStop = false;
            // 
            // pnlWriteSettings
            // 
            resources.ApplyResources(this.pnlWriteSettings, "pnlWriteSettings");
            this.pnlWriteSettings.Name = "pnlWriteSettings";
            // 
            // grpWriteTypes
            // 
            this.grpWriteTypes.Controls.Add(this.panel2);
            resources.ApplyResources(this.grpWriteTypes, "grpWriteTypes");
            this.grpWriteTypes.Name = "grpWriteTypes";
            this.grpWriteTypes.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoSimpleWrite);
            this.panel2.Controls.Add(this.rdoAdvWrite);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rdoSimpleWrite
            // 
            resources.ApplyResources(this.rdoSimpleWrite, "rdoSimpleWrite");
            this.rdoSimpleWrite.Name = "rdoSimpleWrite";
            this.rdoSimpleWrite.TabStop = true;
            this.rdoSimpleWrite.UseVisualStyleBackColor = true;
            this.rdoSimpleWrite.CheckedChanged += new System.EventHandler(this.rdoAdvWrite_CheckedChanged);
            // 
            // rdoAdvWrite
            // 
            resources.ApplyResources(this.rdoAdvWrite, "rdoAdvWrite");
            this.rdoAdvWrite.Name = "rdoAdvWrite";
            this.rdoAdvWrite.TabStop = true;
            this.rdoAdvWrite.UseVisualStyleBackColor = true;
            this.rdoAdvWrite.CheckedChanged += new System.EventHandler(this.rdoSimpleWrite_CheckedChanged);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.btnCancel);
            this.pnlResult.Controls.Add(this.btnOK);
            this.pnlResult.Controls.Add(this.btnClear);
            this.pnlResult.Controls.Add(this.grpUtilities);
            resources.ApplyResources(this.pnlResult, "pnlResult");
            this.pnlResult.Name = "pnlResult";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Values.ExtraText = resources.GetString("btnClear.Values.ExtraText");
            this.btnClear.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Values.Image")));
            this.btnClear.Values.ImageStates.ImageCheckedNormal = null;
            this.btnClear.Values.ImageStates.ImageCheckedPressed = null;
            this.btnClear.Values.ImageStates.ImageCheckedTracking = null;
            this.btnClear.Values.Text = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.grpQueryTypes);
            this.flowLayoutPanel1.Controls.Add(this.grpWriteTypes);
            this.flowLayoutPanel1.Controls.Add(this.grpQuerySetting);
            this.flowLayoutPanel1.Controls.Add(this.grpWriteSetting);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // dbResultTxtBox
            // 
            this.dbResultTxtBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.dbResultTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.dbResultTxtBox, "dbResultTxtBox");
            this.dbResultTxtBox.Name = "dbResultTxtBox";
            this.dbResultTxtBox.ReadOnly = true;
            // 
            // dsExtension1
            // 
            this.dsExtension1.DataSetName = "DSExtension";
            this.dsExtension1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // DatabaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DatabaseForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DatabaseForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpQueryTypes.ResumeLayout(false);
            this.grpQuerySetting.ResumeLayout(false);
            this.grpUtilities.ResumeLayout(false);
            this.grpUtilities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.grpWriteSetting.ResumeLayout(false);
            this.grpWriteTypes.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsExtension1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.RadioButton rdoSimpleQuery;
        private System.Windows.Forms.RadioButton rdoAdvQuery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpQueryTypes;
        private System.Windows.Forms.GroupBox grpQuerySetting;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Label lblTestResults;
        private System.Windows.Forms.GroupBox grpUtilities;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private System.Windows.Forms.Panel pnlResult;
        private System.Windows.Forms.GroupBox grpWriteSetting;
        private System.Windows.Forms.Panel pnlWriteSettings;
        private System.Windows.Forms.GroupBox grpWriteTypes;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdoAdvWrite;
        private System.Windows.Forms.RadioButton rdoSimpleWrite;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension dsExtension1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnClear;
        private System.Windows.Forms.TextBox dbResultTxtBox;
    }
}

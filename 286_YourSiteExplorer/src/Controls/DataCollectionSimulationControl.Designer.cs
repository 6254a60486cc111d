using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    partial class DataCollectionSimulationControl
    {
        private IContainer components = null;

        private GroupBox groupBox1;
        private Label labelNote;
        private Button buttonACDBrowse;
        private Button buttonSMDRBrowse;
        private Label label1;
        private TextBox textBoxACDFile;
        private Label labelSMDR;
        private TextBox textBoxSMDRFile;
        private Label labelTimesNormalSpeed;
        private Label labelRunSimulationAt;
        private Label labelRunSimulationDays;
        private Label labelEndTime;
        private Label labelStartTime;
        private ComboBox comboBoxEndTime;
        private ComboBox comboBoxStartTime;
        private CheckBox checkBoxEnableMiTAI;
        private NumericUpDown numericUpDownSpeedMultiplier;
        private NumericUpDown numericUpDownSimulationDays;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCollectionSimulationControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonACDBrowse = new System.Windows.Forms.Button();
            this.buttonSMDRBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxACDFile = new System.Windows.Forms.TextBox();
            this.labelSMDR = new System.Windows.Forms.Label();
            this.textBoxSMDRFile = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.labelRunSimulationDays = new System.Windows.Forms.Label();
            this.labelRunSimulationAt = new System.Windows.Forms.Label();
            this.labelTimesNormalSpeed = new System.Windows.Forms.Label();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.comboBoxStartTime = new System.Windows.Forms.ComboBox();
            this.comboBoxEndTime = new System.Windows.Forms.ComboBox();
            this.checkBoxEnableMiTAI = new System.Windows.Forms.CheckBox();
            this.numericUpDownSpeedMultiplier = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSimulationDays = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelContentContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSimulationDays)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            this.panelContentContainer.Controls.Add(this.numericUpDownSimulationDays);
            this.panelContentContainer.Controls.Add(this.checkBoxEnableMiTAI);
            this.panelContentContainer.Controls.Add(this.comboBoxEndTime);
            this.panelContentContainer.Controls.Add(this.comboBoxStartTime);
            this.panelContentContainer.Controls.Add(this.labelNote);
            this.panelContentContainer.Controls.Add(this.labelEndTime);
            this.panelContentContainer.Controls.Add(this.labelStartTime);
            this.panelContentContainer.Controls.Add(this.labelRunSimulationDays);
            this.panelContentContainer.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonACDBrowse);
            this.groupBox1.Controls.Add(this.buttonSMDRBrowse);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxACDFile);
            this.groupBox1.Controls.Add(this.labelSMDR);
            this.groupBox1.Controls.Add(this.textBoxSMDRFile);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonACDBrowse
            // 
            resources.ApplyResources(this.buttonACDBrowse, "buttonACDBrowse");
            this.buttonACDBrowse.Name = "buttonACDBrowse";
            this.buttonACDBrowse.UseVisualStyleBackColor = true;
            this.buttonACDBrowse.Click += new System.EventHandler(this.buttonACDBrowse_Click);
            // 
            // buttonSMDRBrowse
            // 
            resources.ApplyResources(this.buttonSMDRBrowse, "buttonSMDRBrowse");
            this.buttonSMDRBrowse.Name = "buttonSMDRBrowse";
            this.buttonSMDRBrowse.UseVisualStyleBackColor = true;
            this.buttonSMDRBrowse.Click += new System.EventHandler(this.buttonSMDRBrowse_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxACDFile
            // 
            resources.ApplyResources(this.textBoxACDFile, "textBoxACDFile");
            this.textBoxACDFile.Name = "textBoxACDFile";
            this.textBoxACDFile.TextChanged += new System.EventHandler(this.textBoxACDFile_TextChanged);
            // 
            // labelSMDR
            // 
            resources.ApplyResources(this.labelSMDR, "labelSMDR");
            this.labelSMDR.Name = "labelSMDR";
            // 
            // textBoxSMDRFile
            // 
            resources.ApplyResources(this.textBoxSMDRFile, "textBoxSMDRFile");
            this.textBoxSMDRFile.Name = "textBoxSMDRFile";
            this.textBoxSMDRFile.TextChanged += new System.EventHandler(this.textBoxSMDRFile_TextChanged);
            // 
            // labelNote
            // 
            resources.ApplyResources(this.labelNote, "labelNote");
            this.labelNote.Name = "labelNote";
            // 
            // labelRunSimulationDays
            // 
            resources.ApplyResources(this.labelRunSimulationDays, "labelRunSimulationDays");
            this.labelRunSimulationDays.Name = "labelRunSimulationDays";
            // 
            // labelRunSimulationAt
            // 
            resources.ApplyResources(this.labelRunSimulationAt, "labelRunSimulationAt");
            this.labelRunSimulationAt.Name = "labelRunSimulationAt";
            // 
            // labelTimesNormalSpeed
            // 
            resources.ApplyResources(this.labelTimesNormalSpeed, "labelTimesNormalSpeed");
            this.labelTimesNormalSpeed.Name = "labelTimesNormalSpeed";
            // 
            // labelStartTime
            // 
            resources.ApplyResources(this.labelStartTime, "labelStartTime");
            this.labelStartTime.Name = "labelStartTime";
            // 
            // labelEndTime
            // 
            resources.ApplyResources(this.labelEndTime, "labelEndTime");
            this.labelEndTime.Name = "labelEndTime";
            // 
            // comboBoxStartTime
            // 
            this.comboBoxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxStartTime, "comboBoxStartTime");
            this.comboBoxStartTime.Name = "comboBoxStartTime";
            // 
            // comboBoxEndTime
            // 
            this.comboBoxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEndTime, "comboBoxEndTime");
            this.comboBoxEndTime.Name = "comboBoxEndTime";
            // 
            // checkBoxEnableMiTAI
            // 
            resources.ApplyResources(this.checkBoxEnableMiTAI, "checkBoxEnableMiTAI");
            this.checkBoxEnableMiTAI.Name = "checkBoxEnableMiTAI";
            this.checkBoxEnableMiTAI.UseVisualStyleBackColor = true;
            // 
            // numericUpDownSpeedMultiplier
            // 
            resources.ApplyResources(this.numericUpDownSpeedMultiplier, "numericUpDownSpeedMultiplier");
            this.numericUpDownSpeedMultiplier.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownSpeedMultiplier.Name = "numericUpDownSpeedMultiplier";
            this.numericUpDownSpeedMultiplier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownSimulationDays
            // 
            resources.ApplyResources(this.numericUpDownSimulationDays, "numericUpDownSimulationDays");
            this.numericUpDownSimulationDays.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownSimulationDays.Name = "numericUpDownSimulationDays";
            this.numericUpDownSimulationDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelRunSimulationAt, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownSpeedMultiplier, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTimesNormalSpeed, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DataCollectionSimulationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DataCollectionSimulationControl";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSimulationDays)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

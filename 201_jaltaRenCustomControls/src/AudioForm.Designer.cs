using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;

namespace jaltaRen.CustomControls
{
    public partial class AudioForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlLanguage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private Syncfusion.Windows.Forms.Tools.GroupView groupView;
        private System.Windows.Forms.Panel pnlMediaPlayerHolder;
        private System.Windows.Forms.Label lblNoMediaPlayerInstalled;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioForm));
            this.pnlLanguage = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.groupView = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.pnlMediaPlayerHolder = new System.Windows.Forms.Panel();
            this.lblNoMediaPlayerInstalled = new System.Windows.Forms.Label();
            this.pnlLanguage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlMediaPlayerHolder.SuspendLayout();
            this.SuspendLayout();
            this.pnlLanguage.Controls.Add(this.panel2);
            resources.ApplyResources(this.pnlLanguage, "pnlLanguage");
            this.pnlLanguage.Name = "pnlLanguage";
            this.panel2.Controls.Add(this.lblLanguage);
            this.panel2.Controls.Add(this.cmbLanguage);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            this.groupView.AllowDragDrop = true;
            this.groupView.BackColor = System.Drawing.SystemColors.ControlLight;
            this.groupView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.groupView, "groupView");
            this.groupView.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupView.HighlightText = false;
            this.groupView.LargeImageList = null;
            this.groupView.Name = "groupView";
            this.groupView.SmallImageList = null;
            this.groupView.GroupViewItemsReordered += new System.EventHandler(this.groupView_GroupViewItemsReordered);
            this.pnlMediaPlayerHolder.Controls.Add(this.lblNoMediaPlayerInstalled);
            resources.ApplyResources(this.pnlMediaPlayerHolder, "pnlMediaPlayerHolder");
            this.pnlMediaPlayerHolder.Name = "pnlMediaPlayerHolder";
            resources.ApplyResources(this.lblNoMediaPlayerInstalled, "lblNoMediaPlayerInstalled");
            this.lblNoMediaPlayerInstalled.Name = "lblNoMediaPlayerInstalled";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMediaPlayerHolder);
            this.Controls.Add(this.pnlLanguage);
            this.Controls.Add(this.groupView);
            this.Name = "AudioForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AudioForm_FormClosing);
            this.Load += new System.EventHandler(this.AudioForm_Load);
            this.pnlLanguage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlMediaPlayerHolder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

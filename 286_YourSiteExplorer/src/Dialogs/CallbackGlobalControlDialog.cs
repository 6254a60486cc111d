/*
 * Hosts a CallbackGlobalControl in a fixed tool window and binds it to the CallbackGlobal passed
 * to the constructor. The constructor only stores the callback. Binding happens in the Load
 * handler, after InitializeComponent has left the control's data source null.
 */
namespace YourSiteExplorer.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using YourSiteExplorer.Controls;
    using YourSiteExplorer.ObjectModel.Types;
    using Syncfusion.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
    using jaltaRen.Configuration.BusinessObjects;

    public class CallbackGlobalControlDialog : Office2007Form
    {
        private readonly CallbackGlobal mCallback;
        private IContainer components;
        private CallbackGlobalControl callbackGlobalControl1;
        private TableLayoutPanel tlpCallbackGlobal;
        
        public CallbackGlobalControlDialog(CallbackGlobal callback)
        {
            this.InitializeComponent();
            mCallback = callback;
        }

        private void CallbackGlobalControlDialog_Load(object sender, EventArgs e)
        {
            // With a null callback the control stays unbound and LoadState is not called.
            if(mCallback != null)
            {
                // The container is assigned before LoadState is called, so the control loads from
                // the new data source.
                this.callbackGlobalControl1.DataSourceContainer = new BusinessObjectContainer(mCallback);
                this.callbackGlobalControl1.LoadState();
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.callbackGlobalControl1 = new CallbackGlobalControl();
            this.tlpCallbackGlobal = new TableLayoutPanel();
            this.tlpCallbackGlobal.SuspendLayout();
            base.SuspendLayout();
            this.callbackGlobalControl1.AutoScroll = true;
            this.callbackGlobalControl1.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.callbackGlobalControl1.BackColor = System.Drawing.Color.White;
            this.callbackGlobalControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.callbackGlobalControl1.DataSourceContainer = null;
            this.callbackGlobalControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callbackGlobalControl1.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.callbackGlobalControl1.GradientStartColor = System.Drawing.Color.White;
            this.callbackGlobalControl1.HeaderVisible = false;
            this.callbackGlobalControl1.Image = null;
            this.callbackGlobalControl1.Location = new System.Drawing.Point(3, 3);
            this.callbackGlobalControl1.MinimumSize = new System.Drawing.Size(2, 2);
            this.callbackGlobalControl1.Name = "callbackGlobalControl1";
            this.callbackGlobalControl1.Size = new System.Drawing.Size(540, 224);
            this.callbackGlobalControl1.TabIndex = 0;
            this.tlpCallbackGlobal.ColumnCount = 1;
            this.tlpCallbackGlobal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tlpCallbackGlobal.Controls.Add(this.callbackGlobalControl1, 0, 0);
            this.tlpCallbackGlobal.Dock = DockStyle.Fill;
            this.tlpCallbackGlobal.Location = new System.Drawing.Point(0, 0);
            this.tlpCallbackGlobal.Name = "tlpCallbackGlobal";
            this.tlpCallbackGlobal.RowCount = 2;
            this.tlpCallbackGlobal.RowStyles.Add(new RowStyle(SizeType.Absolute, 230f));
            this.tlpCallbackGlobal.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpCallbackGlobal.Size = new System.Drawing.Size(546, 270);
            this.tlpCallbackGlobal.TabIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x222, 270);
            base.Controls.Add(this.tlpCallbackGlobal);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            base.Name = "CallbackGlobalControlDialog";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Enterprise IVR Callback Global Settings";
            base.Load += new EventHandler(this.CallbackGlobalControlDialog_Load);
            this.tlpCallbackGlobal.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

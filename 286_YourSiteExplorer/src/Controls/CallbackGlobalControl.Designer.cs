namespace YourSiteExplorer.Controls
{
    partial class CallbackGlobalControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBoxCallbackAbandon;
        private System.Windows.Forms.CheckBox chkAllowAbandonCallbacks;
        private System.Windows.Forms.CheckBox chkAllowShortAbandon;
        private EntityCollectionControl ucDefaultQueueDestination;
        private EntityCollectionControl ucDefaultOutboundCallbackWorkflow;
        private System.Windows.Forms.Label lblDefaultQueueAbandonCallback;
        private System.Windows.Forms.Label lblDefaultAbandonCallbackPlan;
        private System.Windows.Forms.GroupBox grpBoxGeneralOptions;
        private System.Windows.Forms.NumericUpDown numCallbackAllowedPerHourSameIP;
        private System.Windows.Forms.Label lblCallbacksAllowedPerHou;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallbackGlobalControl));
            this.grpBoxCallbackAbandon = new System.Windows.Forms.GroupBox();
            this.chkAllowAbandonCallbacks = new System.Windows.Forms.CheckBox();
            this.chkAllowShortAbandon = new System.Windows.Forms.CheckBox();
            this.ucDefaultQueueDestination = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucDefaultOutboundCallbackWorkflow = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblDefaultQueueAbandonCallback = new System.Windows.Forms.Label();
            this.lblDefaultAbandonCallbackPlan = new System.Windows.Forms.Label();
            this.grpBoxGeneralOptions = new System.Windows.Forms.GroupBox();
            this.numCallbackAllowedPerHourSameIP = new System.Windows.Forms.NumericUpDown();
            this.lblCallbacksAllowedPerHou = new System.Windows.Forms.Label();
            this.panelContentContainer.SuspendLayout();
            this.grpBoxCallbackAbandon.SuspendLayout();
            this.grpBoxGeneralOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(827, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.VerticalLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(689, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.grpBoxCallbackAbandon);
            this.panelContentContainer.Controls.Add(this.grpBoxGeneralOptions);
            this.panelContentContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContentContainer.Size = new System.Drawing.Size(689, 250);
            // 
            // grpBoxCallbackAbandon
            // 
            this.grpBoxCallbackAbandon.Controls.Add(this.chkAllowAbandonCallbacks);
            this.grpBoxCallbackAbandon.Controls.Add(this.chkAllowShortAbandon);
            this.grpBoxCallbackAbandon.Controls.Add(this.ucDefaultQueueDestination);
            this.grpBoxCallbackAbandon.Controls.Add(this.ucDefaultOutboundCallbackWorkflow);
            this.grpBoxCallbackAbandon.Controls.Add(this.lblDefaultQueueAbandonCallback);
            this.grpBoxCallbackAbandon.Controls.Add(this.lblDefaultAbandonCallbackPlan);
            this.grpBoxCallbackAbandon.Location = new System.Drawing.Point(17, 96);
            this.grpBoxCallbackAbandon.Name = "grpBoxCallbackAbandon";
            this.grpBoxCallbackAbandon.Size = new System.Drawing.Size(494, 100);
            this.grpBoxCallbackAbandon.TabIndex = 6;
            this.grpBoxCallbackAbandon.TabStop = false;
            this.grpBoxCallbackAbandon.Text = "                                             ";
            // 
            // chkAllowAbandonCallbacks
            // 
            this.chkAllowAbandonCallbacks.AutoSize = true;
            this.chkAllowAbandonCallbacks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkAllowAbandonCallbacks.Location = new System.Drawing.Point(6, -1);
            this.chkAllowAbandonCallbacks.Name = "chkAllowAbandonCallbacks";
            this.chkAllowAbandonCallbacks.Size = new System.Drawing.Size(147, 17);
            this.chkAllowAbandonCallbacks.TabIndex = 6;
            this.chkAllowAbandonCallbacks.Text = "Allow  abandon callbacks";
            this.chkAllowAbandonCallbacks.UseVisualStyleBackColor = true;
            // 
            // chkAllowShortAbandon
            // 
            this.chkAllowShortAbandon.AutoSize = true;
            this.chkAllowShortAbandon.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAllowShortAbandon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkAllowShortAbandon.Location = new System.Drawing.Point(9, 22);
            this.chkAllowShortAbandon.Name = "chkAllowShortAbandon";
            this.chkAllowShortAbandon.Size = new System.Drawing.Size(170, 17);
            this.chkAllowShortAbandon.TabIndex = 3;
            this.chkAllowShortAbandon.Text = "Allow short abandon callbacks";
            this.chkAllowShortAbandon.UseVisualStyleBackColor = true;
            // 
            // ucDefaultQueueDestination
            // 
            this.ucDefaultQueueDestination.Location = new System.Drawing.Point(189, 67);
            this.ucDefaultQueueDestination.Name = "ucDefaultQueueDestination";
            this.ucDefaultQueueDestination.ShowClearButton = false;
            this.ucDefaultQueueDestination.ShowLaunchButton = false;
            this.ucDefaultQueueDestination.Size = new System.Drawing.Size(292, 20);
            this.ucDefaultQueueDestination.TabIndex = 1;
            this.ucDefaultQueueDestination.LaunchSelectionDialog += new System.EventHandler(this.ucDefaultQueueDestination_LaunchSelectionDialog);
            // 
            // ucDefaultOutboundCallbackWorkflow
            // 
            this.ucDefaultOutboundCallbackWorkflow.Location = new System.Drawing.Point(189, 44);
            this.ucDefaultOutboundCallbackWorkflow.Name = "ucDefaultCallbackPlan";
            this.ucDefaultOutboundCallbackWorkflow.ShowClearButton = false;
            this.ucDefaultOutboundCallbackWorkflow.ShowLaunchButton = false;
            this.ucDefaultOutboundCallbackWorkflow.Size = new System.Drawing.Size(292, 20);
            this.ucDefaultOutboundCallbackWorkflow.TabIndex = 2;
            this.ucDefaultOutboundCallbackWorkflow.LaunchSelectionDialog += new System.EventHandler(this.ucDefaultOutboundCallbackWorkflow_LaunchSelectionDialog);
            // 
            // lblDefaultQueueAbandonCallback
            // 
            this.lblDefaultQueueAbandonCallback.AutoSize = true;
            this.lblDefaultQueueAbandonCallback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDefaultQueueAbandonCallback.Location = new System.Drawing.Point(10, 67);
            this.lblDefaultQueueAbandonCallback.Name = "lblDefaultQueueAbandonCallback";
            this.lblDefaultQueueAbandonCallback.Size = new System.Drawing.Size(173, 13);
            this.lblDefaultQueueAbandonCallback.TabIndex = 4;
            this.lblDefaultQueueAbandonCallback.Text = "Default abandon queue destination";
            // 
            // lblDefaultAbandonCallbackPlan
            // 
            this.lblDefaultAbandonCallbackPlan.AutoSize = true;
            this.lblDefaultAbandonCallbackPlan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDefaultAbandonCallbackPlan.Location = new System.Drawing.Point(10, 44);
            this.lblDefaultAbandonCallbackPlan.Name = "lblDefaultAbandonCallbackPlan";
            this.lblDefaultAbandonCallbackPlan.Size = new System.Drawing.Size(152, 13);
            this.lblDefaultAbandonCallbackPlan.TabIndex = 5;
            this.lblDefaultAbandonCallbackPlan.Text = "Default abandon callback plan";
            // 
            // grpBoxGeneralOptions
            // 
            this.grpBoxGeneralOptions.Controls.Add(this.numCallbackAllowedPerHourSameIP);
            this.grpBoxGeneralOptions.Controls.Add(this.lblCallbacksAllowedPerHou);
            this.grpBoxGeneralOptions.Location = new System.Drawing.Point(17, 28);
            this.grpBoxGeneralOptions.Name = "grpBoxGeneralOptions";
            this.grpBoxGeneralOptions.Size = new System.Drawing.Size(500, 61);
            this.grpBoxGeneralOptions.TabIndex = 5;
            this.grpBoxGeneralOptions.TabStop = false;
            this.grpBoxGeneralOptions.Text = "General";
            // 
            // numCallbackAllowedPerHourSameIP
            // 
            this.numCallbackAllowedPerHourSameIP.Location = new System.Drawing.Point(393, 25);
            this.numCallbackAllowedPerHourSameIP.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCallbackAllowedPerHourSameIP.Name = "numCallbackAllowedPerHourSameIP";
            this.numCallbackAllowedPerHourSameIP.Size = new System.Drawing.Size(88, 20);
            this.numCallbackAllowedPerHourSameIP.TabIndex = 1;
            // 
            // lblCallbacksAllowedPerHou
            // 
            this.lblCallbacksAllowedPerHou.AutoSize = true;
            this.lblCallbacksAllowedPerHou.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCallbacksAllowedPerHou.Location = new System.Drawing.Point(6, 27);
            this.lblCallbacksAllowedPerHou.Name = "lblCallbacksAllowedPerHou";
            this.lblCallbacksAllowedPerHou.Size = new System.Drawing.Size(327, 13);
            this.lblCallbacksAllowedPerHou.TabIndex = 0;
            this.lblCallbacksAllowedPerHou.Text = "The number of callbacks allowed per hour from the same IP address\r\n";
            // 
            // CallbackGlobalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = false;
            this.Name = "CallbackGlobalControl";
            this.Size = new System.Drawing.Size(689, 250);
            this.panelContentContainer.ResumeLayout(false);
            this.grpBoxCallbackAbandon.ResumeLayout(false);
            this.grpBoxCallbackAbandon.PerformLayout();
            this.grpBoxGeneralOptions.ResumeLayout(false);
            this.grpBoxGeneralOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace YourSiteExplorer.Controls.NetworkMonitor
{
    partial class DataStreamControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataStreamControl));
            this.groupBox_SMDR = new System.Windows.Forms.GroupBox();
            this.button_SMDRClear = new System.Windows.Forms.Button();
            this.button_SMDRReset = new System.Windows.Forms.Button();
            this.label_SMDRLastReceived = new System.Windows.Forms.Label();
            this.label_SMDRRecordsToday = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_SMDR = new System.Windows.Forms.TextBox();
            this.groupBox_ACD = new System.Windows.Forms.GroupBox();
            this.button_ACDClear = new System.Windows.Forms.Button();
            this.button_ACDReset = new System.Windows.Forms.Button();
            this.label_ACDLastReceived = new System.Windows.Forms.Label();
            this.label_ACDRecordsToday = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_ACD = new System.Windows.Forms.TextBox();
            this.mStreamLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mConversationStreamGroupBox = new System.Windows.Forms.GroupBox();
            this.mClearConversationButton = new System.Windows.Forms.Button();
            this.mResetConversationLinkButton = new System.Windows.Forms.Button();
            this.mConversationsLastReceivedDynamicLabel = new System.Windows.Forms.Label();
            this.mConversationsTodayDynamicLabel = new System.Windows.Forms.Label();
            this.mConversationsLastReceivedFixedLabel = new System.Windows.Forms.Label();
            this.mConversationsTodayFixedLabel = new System.Windows.Forms.Label();
            this.mConversationSteamTextBox = new System.Windows.Forms.TextBox();
            this.groupBox_SMDR.SuspendLayout();
            this.groupBox_ACD.SuspendLayout();
            this.mStreamLayout.SuspendLayout();
            this.mConversationStreamGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_SMDR
            // 
            this.groupBox_SMDR.Controls.Add(this.button_SMDRClear);
            this.groupBox_SMDR.Controls.Add(this.button_SMDRReset);
            this.groupBox_SMDR.Controls.Add(this.label_SMDRLastReceived);
            this.groupBox_SMDR.Controls.Add(this.label_SMDRRecordsToday);
            this.groupBox_SMDR.Controls.Add(this.label2);
            this.groupBox_SMDR.Controls.Add(this.label1);
            this.groupBox_SMDR.Controls.Add(this.textBox_SMDR);
            resources.ApplyResources(this.groupBox_SMDR, "groupBox_SMDR");
            this.groupBox_SMDR.Name = "groupBox_SMDR";
            this.groupBox_SMDR.TabStop = false;
            // 
            // button_SMDRClear
            // 
            resources.ApplyResources(this.button_SMDRClear, "button_SMDRClear");
            this.button_SMDRClear.Name = "button_SMDRClear";
            this.button_SMDRClear.Click += new System.EventHandler(this.OnSmdrClearClick);
            // 
            // button_SMDRReset
            // 
            resources.ApplyResources(this.button_SMDRReset, "button_SMDRReset");
            this.button_SMDRReset.Name = "button_SMDRReset";
            this.button_SMDRReset.Click += new System.EventHandler(this.OnSmdrResetClick);
            // 
            // label_SMDRLastReceived
            // 
            resources.ApplyResources(this.label_SMDRLastReceived, "label_SMDRLastReceived");
            this.label_SMDRLastReceived.Name = "label_SMDRLastReceived";
            // 
            // label_SMDRRecordsToday
            // 
            resources.ApplyResources(this.label_SMDRRecordsToday, "label_SMDRRecordsToday");
            this.label_SMDRRecordsToday.Name = "label_SMDRRecordsToday";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_SMDR
            // 
            resources.ApplyResources(this.textBox_SMDR, "textBox_SMDR");
            this.textBox_SMDR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_SMDR.Name = "textBox_SMDR";
            // 
            // groupBox_ACD
            // 
            this.groupBox_ACD.Controls.Add(this.button_ACDClear);
            this.groupBox_ACD.Controls.Add(this.button_ACDReset);
            this.groupBox_ACD.Controls.Add(this.label_ACDLastReceived);
            this.groupBox_ACD.Controls.Add(this.label_ACDRecordsToday);
            this.groupBox_ACD.Controls.Add(this.label5);
            this.groupBox_ACD.Controls.Add(this.label6);
            this.groupBox_ACD.Controls.Add(this.textBox_ACD);
            resources.ApplyResources(this.groupBox_ACD, "groupBox_ACD");
            this.groupBox_ACD.Name = "groupBox_ACD";
            this.groupBox_ACD.TabStop = false;
            // 
            // button_ACDClear
            // 
            resources.ApplyResources(this.button_ACDClear, "button_ACDClear");
            this.button_ACDClear.Name = "button_ACDClear";
            this.button_ACDClear.Click += new System.EventHandler(this.OnAcdClearClick);
            // 
            // button_ACDReset
            // 
            resources.ApplyResources(this.button_ACDReset, "button_ACDReset");
            this.button_ACDReset.Name = "button_ACDReset";
            this.button_ACDReset.Click += new System.EventHandler(this.OnAcdResetClick);
            // 
            // label_ACDLastReceived
            // 
            resources.ApplyResources(this.label_ACDLastReceived, "label_ACDLastReceived");
            this.label_ACDLastReceived.Name = "label_ACDLastReceived";
            // 
            // label_ACDRecordsToday
            // 
            resources.ApplyResources(this.label_ACDRecordsToday, "label_ACDRecordsToday");
            this.label_ACDRecordsToday.Name = "label_ACDRecordsToday";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox_ACD
            // 
            resources.ApplyResources(this.textBox_ACD, "textBox_ACD");
            this.textBox_ACD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_ACD.Name = "textBox_ACD";
            // 
            // mStreamLayout
            // 
            resources.ApplyResources(this.mStreamLayout, "mStreamLayout");
            this.mStreamLayout.Controls.Add(this.mConversationStreamGroupBox, 0, 2);
            this.mStreamLayout.Controls.Add(this.groupBox_SMDR, 0, 0);
            this.mStreamLayout.Controls.Add(this.groupBox_ACD, 0, 1);
            this.mStreamLayout.Name = "mStreamLayout";
            // 
            // mConversationStreamGroupBox
            // 
            this.mConversationStreamGroupBox.Controls.Add(this.mClearConversationButton);
            this.mConversationStreamGroupBox.Controls.Add(this.mResetConversationLinkButton);
            this.mConversationStreamGroupBox.Controls.Add(this.mConversationsLastReceivedDynamicLabel);
            this.mConversationStreamGroupBox.Controls.Add(this.mConversationsTodayDynamicLabel);
            this.mConversationStreamGroupBox.Controls.Add(this.mConversationsLastReceivedFixedLabel);
            this.mConversationStreamGroupBox.Controls.Add(this.mConversationsTodayFixedLabel);
            this.mConversationStreamGroupBox.Controls.Add(this.mConversationSteamTextBox);
            resources.ApplyResources(this.mConversationStreamGroupBox, "mConversationStreamGroupBox");
            this.mConversationStreamGroupBox.Name = "mConversationStreamGroupBox";
            this.mConversationStreamGroupBox.TabStop = false;
            // 
            // mClearConversationButton
            // 
            resources.ApplyResources(this.mClearConversationButton, "mClearConversationButton");
            this.mClearConversationButton.Name = "mClearConversationButton";
            this.mClearConversationButton.Click += new System.EventHandler(this.OnClearConversationButtonClick);
            // 
            // mResetConversationLinkButton
            // 
            resources.ApplyResources(this.mResetConversationLinkButton, "mResetConversationLinkButton");
            this.mResetConversationLinkButton.Name = "mResetConversationLinkButton";
            this.mResetConversationLinkButton.Click += new System.EventHandler(this.OnResetConversationLinkButtonClick);
            // 
            // mConversationsLastReceivedDynamicLabel
            // 
            resources.ApplyResources(this.mConversationsLastReceivedDynamicLabel, "mConversationsLastReceivedDynamicLabel");
            this.mConversationsLastReceivedDynamicLabel.Name = "mConversationsLastReceivedDynamicLabel";
            // 
            // mConversationsTodayDynamicLabel
            // 
            resources.ApplyResources(this.mConversationsTodayDynamicLabel, "mConversationsTodayDynamicLabel");
            this.mConversationsTodayDynamicLabel.Name = "mConversationsTodayDynamicLabel";
            // 
            // mConversationsLastReceivedFixedLabel
            // 
            resources.ApplyResources(this.mConversationsLastReceivedFixedLabel, "mConversationsLastReceivedFixedLabel");
            this.mConversationsLastReceivedFixedLabel.Name = "mConversationsLastReceivedFixedLabel";
            // 
            // mConversationsTodayFixedLabel
            // 
            resources.ApplyResources(this.mConversationsTodayFixedLabel, "mConversationsTodayFixedLabel");
            this.mConversationsTodayFixedLabel.Name = "mConversationsTodayFixedLabel";
            // 
            // mConversationSteamTextBox
            // 
            resources.ApplyResources(this.mConversationSteamTextBox, "mConversationSteamTextBox");
            this.mConversationSteamTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mConversationSteamTextBox.Name = "mConversationSteamTextBox";
            // 
            // DataStreamControl
            // 
            this.Controls.Add(this.mStreamLayout);
            this.Name = "DataStreamControl";
            resources.ApplyResources(this, "$this");
            this.groupBox_SMDR.ResumeLayout(false);
            this.groupBox_SMDR.PerformLayout();
            this.groupBox_ACD.ResumeLayout(false);
            this.groupBox_ACD.PerformLayout();
            this.mStreamLayout.ResumeLayout(false);
            this.mConversationStreamGroupBox.ResumeLayout(false);
            this.mConversationStreamGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_SMDR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox_SMDR;
        private System.Windows.Forms.Label label_SMDRRecordsToday;
        private System.Windows.Forms.Label label_SMDRLastReceived;
        private System.Windows.Forms.Button button_SMDRReset;
        private System.Windows.Forms.Button button_SMDRClear;
        private System.Windows.Forms.GroupBox groupBox_ACD;
        private System.Windows.Forms.Button button_ACDClear;
        private System.Windows.Forms.Button button_ACDReset;
        private System.Windows.Forms.Label label_ACDLastReceived;
        private System.Windows.Forms.Label label_ACDRecordsToday;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_ACD;
        private System.Windows.Forms.TableLayoutPanel mStreamLayout;
        private System.Windows.Forms.GroupBox mConversationStreamGroupBox;
        private System.Windows.Forms.Button mClearConversationButton;
        private System.Windows.Forms.Button mResetConversationLinkButton;
        private System.Windows.Forms.Label mConversationsLastReceivedDynamicLabel;
        private System.Windows.Forms.Label mConversationsTodayDynamicLabel;
        private System.Windows.Forms.Label mConversationsLastReceivedFixedLabel;
        private System.Windows.Forms.Label mConversationsTodayFixedLabel;
        private System.Windows.Forms.TextBox mConversationSteamTextBox;
    }
}

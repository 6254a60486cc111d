namespace jaltaRen.WFM.Utilities.RTASimulator
{
    partial class RTA_Simulator_New_Client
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bgConnProperties = new System.Windows.Forms.GroupBox();
            this.chkHeartBeatAutoResponse = new System.Windows.Forms.CheckBox();
            this.btnHeartBeatResponse = new System.Windows.Forms.Button();
            this.txtAgentGroup = new System.Windows.Forms.TextBox();
            this.lblAgentGroup = new System.Windows.Forms.Label();
            this.btnStatusRequest = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.richTextBoxServer = new System.Windows.Forms.RichTextBox();
            this.lblServerMessages = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.bgConnProperties.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.bgConnProperties);
            this.groupBox2.Controls.Add(this.richTextBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.btnDisconnect);
            this.groupBox2.Controls.Add(this.btnConnect);
            this.groupBox2.Location = new System.Drawing.Point(322, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(726, 379);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Adherence Server (Client)";
            // 
            // bgConnProperties
            // 
            this.bgConnProperties.Controls.Add(this.chkHeartBeatAutoResponse);
            this.bgConnProperties.Controls.Add(this.btnHeartBeatResponse);
            this.bgConnProperties.Controls.Add(this.txtAgentGroup);
            this.bgConnProperties.Controls.Add(this.lblAgentGroup);
            this.bgConnProperties.Controls.Add(this.btnStatusRequest);
            this.bgConnProperties.Controls.Add(this.txtPassword);
            this.bgConnProperties.Controls.Add(this.lblPassword);
            this.bgConnProperties.Controls.Add(this.txtUsername);
            this.bgConnProperties.Controls.Add(this.lblUsername);
            this.bgConnProperties.Controls.Add(this.btnLogin);
            this.bgConnProperties.Location = new System.Drawing.Point(155, 9);
            this.bgConnProperties.Name = "bgConnProperties";
            this.bgConnProperties.Size = new System.Drawing.Size(559, 66);
            this.bgConnProperties.TabIndex = 4;
            this.bgConnProperties.TabStop = false;
            // 
            // chkHeartBeatAutoResponse
            // 
            this.chkHeartBeatAutoResponse.AutoSize = true;
            this.chkHeartBeatAutoResponse.Checked = true;
            this.chkHeartBeatAutoResponse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeartBeatAutoResponse.Location = new System.Drawing.Point(398, 16);
            this.chkHeartBeatAutoResponse.Name = "chkHeartBeatAutoResponse";
            this.chkHeartBeatAutoResponse.Size = new System.Drawing.Size(153, 17);
            this.chkHeartBeatAutoResponse.TabIndex = 9;
            this.chkHeartBeatAutoResponse.Text = "Heart Beat Auto-Response";
            this.chkHeartBeatAutoResponse.UseVisualStyleBackColor = true;
            this.chkHeartBeatAutoResponse.CheckedChanged += new System.EventHandler(this.chkHeartBeatAutoResponse_CheckedChanged);
            // 
            // btnHeartBeatResponse
            // 
            this.btnHeartBeatResponse.Enabled = false;
            this.btnHeartBeatResponse.Location = new System.Drawing.Point(398, 36);
            this.btnHeartBeatResponse.Name = "btnHeartBeatResponse";
            this.btnHeartBeatResponse.Size = new System.Drawing.Size(153, 21);
            this.btnHeartBeatResponse.TabIndex = 8;
            this.btnHeartBeatResponse.Text = "Send Heart Beat Response";
            this.btnHeartBeatResponse.UseVisualStyleBackColor = true;
            this.btnHeartBeatResponse.Click += new System.EventHandler(this.btnHeartBeatResponse_Click);
            // 
            // txtAgentGroup
            // 
            this.txtAgentGroup.Location = new System.Drawing.Point(279, 27);
            this.txtAgentGroup.Name = "txtAgentGroup";
            this.txtAgentGroup.Size = new System.Drawing.Size(50, 20);
            this.txtAgentGroup.TabIndex = 7;
            this.txtAgentGroup.Text = "All";
            // 
            // lblAgentGroup
            // 
            this.lblAgentGroup.AutoSize = true;
            this.lblAgentGroup.Location = new System.Drawing.Point(203, 30);
            this.lblAgentGroup.Name = "lblAgentGroup";
            this.lblAgentGroup.Size = new System.Drawing.Size(70, 13);
            this.lblAgentGroup.TabIndex = 6;
            this.lblAgentGroup.Text = "Agent Group:";
            // 
            // btnStatusRequest
            // 
            this.btnStatusRequest.Location = new System.Drawing.Point(335, 13);
            this.btnStatusRequest.Name = "btnStatusRequest";
            this.btnStatusRequest.Size = new System.Drawing.Size(57, 46);
            this.btnStatusRequest.TabIndex = 5;
            this.btnStatusRequest.Text = "Status Request";
            this.btnStatusRequest.UseVisualStyleBackColor = true;
            this.btnStatusRequest.Click += new System.EventHandler(this.btnStatusRequest_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(70, 40);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(63, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.Text = "PASSWORD_PLACEHOLDER";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 44);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password:";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(70, 14);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(63, 20);
            this.txtUsername.TabIndex = 2;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(6, 16);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 13);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "Username:";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(139, 14);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(58, 46);
            this.btnLogin.TabIndex = 0;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(18, 103);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(696, 264);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Message Received:";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(80, 19);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(69, 25);
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(18, 19);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(55, 25);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.richTextBoxServer);
            this.groupBox1.Controls.Add(this.lblServerMessages);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 378);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Primary Server";
            // 
            // richTextBoxServer
            // 
            this.richTextBoxServer.Location = new System.Drawing.Point(14, 45);
            this.richTextBoxServer.Name = "richTextBoxServer";
            this.richTextBoxServer.Size = new System.Drawing.Size(284, 322);
            this.richTextBoxServer.TabIndex = 1;
            this.richTextBoxServer.Text = "";
            // 
            // lblServerMessages
            // 
            this.lblServerMessages.AutoSize = true;
            this.lblServerMessages.Location = new System.Drawing.Point(11, 25);
            this.lblServerMessages.Name = "lblServerMessages";
            this.lblServerMessages.Size = new System.Drawing.Size(107, 13);
            this.lblServerMessages.TabIndex = 0;
            this.lblServerMessages.Text = "Messages Received:";
            // 
            // RTA_Simulator_New_Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1053, 403);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "RTA_Simulator_New_Client";
            this.Text = "RTA Simulator Additional Client";
            this.Load += new System.EventHandler(this.RTA_Simulator_New_Client_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.bgConnProperties.ResumeLayout(false);
            this.bgConnProperties.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox bgConnProperties;
        private System.Windows.Forms.CheckBox chkHeartBeatAutoResponse;
        private System.Windows.Forms.Button btnHeartBeatResponse;
        private System.Windows.Forms.TextBox txtAgentGroup;
        private System.Windows.Forms.Label lblAgentGroup;
        private System.Windows.Forms.Button btnStatusRequest;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox richTextBoxServer;
        private System.Windows.Forms.Label lblServerMessages;
    }
}

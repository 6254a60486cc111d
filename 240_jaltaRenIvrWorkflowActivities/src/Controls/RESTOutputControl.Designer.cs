namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    partial class RESTOutputControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RESTOutputControl));
            this.tlpRESTWebService = new System.Windows.Forms.TableLayoutPanel();
            this.khRESTOutput = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.xmlOutput = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.kbtnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtSelectedNode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tlpRESTWebService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khRESTOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xmlOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpRESTWebService
            // 
            this.tlpRESTWebService.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpRESTWebService, "tlpRESTWebService");
            this.tlpRESTWebService.Controls.Add(this.khRESTOutput, 0, 0);
            this.tlpRESTWebService.Controls.Add(this.xmlOutput, 0, 1);
            this.tlpRESTWebService.Controls.Add(this.kbtnOK, 2, 2);
            this.tlpRESTWebService.Controls.Add(this.txtSelectedNode, 1, 2);
            this.tlpRESTWebService.Controls.Add(this.label1, 0, 2);
            this.tlpRESTWebService.Name = "tlpRESTWebService";
            // 
            // khRESTOutput
            // 
            this.tlpRESTWebService.SetColumnSpan(this.khRESTOutput, 3);
            resources.ApplyResources(this.khRESTOutput, "khRESTOutput");
            this.khRESTOutput.Name = "khRESTOutput";
            this.khRESTOutput.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.khRESTOutput.Values.Description = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor1;
            this.khRESTOutput.Values.Heading = resources.GetString("khRESTOutput.Values.Heading");
            this.khRESTOutput.Values.Image = ((System.Drawing.Image)(resources.GetObject("khRESTOutput.Values.Image")));
            // 
            // xmlOutput
            // 
            this.tlpRESTWebService.SetColumnSpan(this.xmlOutput, 3);
            resources.ApplyResources(this.xmlOutput, "xmlOutput");
            // 
            // 
            // 
            this.xmlOutput.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.xmlOutput.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("xmlOutput.HelpTextControl.Location")));
            this.xmlOutput.HelpTextControl.Name = "helpText";
            this.xmlOutput.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("xmlOutput.HelpTextControl.Size")));
            this.xmlOutput.HelpTextControl.TabIndex = ((int)(resources.GetObject("xmlOutput.HelpTextControl.TabIndex")));
            this.xmlOutput.HelpTextControl.Text = resources.GetString("xmlOutput.HelpTextControl.Text");
            this.xmlOutput.Name = "xmlOutput";
            // 
            // 
            // 
            this.xmlOutput.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.xmlOutput.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.xmlOutput.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("xmlOutput.ToolTipControl.Location")));
            this.xmlOutput.ToolTipControl.Name = "toolTip";
            this.xmlOutput.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("xmlOutput.ToolTipControl.Size")));
            this.xmlOutput.ToolTipControl.TabIndex = ((int)(resources.GetObject("xmlOutput.ToolTipControl.TabIndex")));
            this.xmlOutput.ToolTipControl.Text = resources.GetString("xmlOutput.ToolTipControl.Text");
            this.xmlOutput.AfterSelect += new System.EventHandler(this.xmlOutput_AfterSelect);
            // 
            // kbtnOK
            // 
            resources.ApplyResources(this.kbtnOK, "kbtnOK");
            this.kbtnOK.Name = "kbtnOK";
            this.kbtnOK.Values.ExtraText = global::jaltaRen.Ivr.Workflow.Activities.Properties.Resource.Text_FormPromptlistEditor1;
            this.kbtnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("kbtnOK.Values.Image")));
            this.kbtnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnOK.Values.Text = resources.GetString("kbtnOK.Values.Text");
            this.kbtnOK.Click += new System.EventHandler(this.kbtnOK_Click);
            // 
            // txtSelectedNode
            // 
            resources.ApplyResources(this.txtSelectedNode, "txtSelectedNode");
            this.txtSelectedNode.Name = "txtSelectedNode";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RESTOutputControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpRESTWebService);
            this.Name = "RESTOutputControl";
            this.tlpRESTWebService.ResumeLayout(false);
            this.tlpRESTWebService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.khRESTOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xmlOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kbtnOK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpRESTWebService;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader khRESTOutput;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv xmlOutput;
        private System.Windows.Forms.TextBox txtSelectedNode;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnOK;
        private System.Windows.Forms.Label label1;
    }
}

namespace YourSiteExplorer.Pages
{
    partial class WallboarderConfigurationPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallboarderConfigurationPage));
            this.wbWallboarderConfiguration = new YourSiteExplorer.Controls.CustomWebBrowser();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonHeader.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader.Margin = new System.Windows.Forms.Padding(0);
            this.kryptonHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new System.Drawing.Size(805, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "Sync Completed435435";
            this.kryptonHeader.Values.Heading = "";
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new System.Drawing.Size(805, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.wbWallboarderConfiguration);
            this.panelContentContainer.Size = new System.Drawing.Size(805, 368);
            // 
            // panelBaseHeader
            // 
            this.panelBaseHeader.Size = new System.Drawing.Size(805, 53);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // wbWallboarderConfiguration
            // 
            this.wbWallboarderConfiguration.AllowWebBrowserDrop = false;
            this.wbWallboarderConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbWallboarderConfiguration.IsWebBrowserContextMenuEnabled = false;
            this.wbWallboarderConfiguration.Location = new System.Drawing.Point(0, 0);
            this.wbWallboarderConfiguration.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbWallboarderConfiguration.Name = "wbWallboarderConfiguration";
            this.wbWallboarderConfiguration.ScriptErrorsSuppressed = true;
            this.wbWallboarderConfiguration.Size = new System.Drawing.Size(805, 368);
            this.wbWallboarderConfiguration.TabIndex = 0;
            // 
            // WallboarderConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WallboarderConfigurationPage";
            this.Size = new System.Drawing.Size(805, 421);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.CustomWebBrowser wbWallboarderConfiguration;
    }
}

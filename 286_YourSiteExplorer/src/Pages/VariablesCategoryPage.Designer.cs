using jaltaRen.Framework.Common.Interfaces;
using YourSiteExplorer.NestedDesignerHost.Hosts;

namespace YourSiteExplorer.Pages
{
    partial class VariablesCategoryPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NDHSetVariable ndhbSetVariables;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariablesCategoryPage));
            this.ndhbSetVariables = new NDHSetVariable();
            this.panelContentContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();

            this.SuspendLayout();
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Text = "Variables";
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = "Variables";
            this.kryptonHeader.Values.Image = null;
            this.kryptonHeader.Visible = true;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.ndhbSetVariables);
            this.panelContentContainer.Size = new System.Drawing.Size(714, 427);
            this.groupingFilteredList.AutoScroll = true;
            this.groupingFilteredList.Dock = System.Windows.Forms.DockStyle.None;
            this.groupingFilteredList.Location = new System.Drawing.Point(22, 44);
            this.groupingFilteredList.ShowGroupByToolBar = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(137, 46);
            this.groupingFilteredList.Visible = false;
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 


            this.ndhbSetVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ndhbSetVariables.Location = new System.Drawing.Point(0, 22);
            this.ndhbSetVariables.Name = "ndhbSetVariables";
            this.ndhbSetVariables.Size = new System.Drawing.Size(714, 405);
            this.ndhbSetVariables.TabIndex = 7;



            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "VariablesCategoryPage";
            this.Size = new System.Drawing.Size(714, 467);
            this.panelContentContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}

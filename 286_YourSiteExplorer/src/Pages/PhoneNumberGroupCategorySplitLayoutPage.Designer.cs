using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    public partial class PhoneNumberGroupCategorySplitLayoutPage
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PhoneNumberGroupCategorySplitLayoutPage));
            this.phoneNumberGroupCategoryPage = new PhoneNumberGroupCategoryPage();
            this.phoneNumberGroupPage = new PhoneNumberGroupPage();
            this.splitContainer.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.phoneNumberGroupCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.phoneNumberGroupPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // phoneNumberGroupCategoryPage
            // 
            resources.ApplyResources(this.phoneNumberGroupCategoryPage, "phoneNumberGroupCategoryPage");
            this.phoneNumberGroupCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.phoneNumberGroupCategoryPage.BackColor = System.Drawing.Color.White;
            this.phoneNumberGroupCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.phoneNumberGroupCategoryPage.FillLastColumn = true;
            this.phoneNumberGroupCategoryPage.HeaderVisible = false;
            this.phoneNumberGroupCategoryPage.IsLoaded = false;
            this.phoneNumberGroupCategoryPage.MinimumSize = new System.Drawing.Size(100, 2);
            this.phoneNumberGroupCategoryPage.Name = "phoneNumberGroupCategoryPage";
            this.phoneNumberGroupCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("phoneNumberGroupCategoryPage.StandardColumns")));
            // 
            // phoneNumberGroupPage
            // 
            resources.ApplyResources(this.phoneNumberGroupPage, "phoneNumberGroupPage");
            this.phoneNumberGroupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.phoneNumberGroupPage.BackColor = System.Drawing.Color.White;
            this.phoneNumberGroupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.phoneNumberGroupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.phoneNumberGroupPage.GradientStartColor = System.Drawing.Color.White;
            this.phoneNumberGroupPage.IsLoaded = false;
            this.phoneNumberGroupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.phoneNumberGroupPage.Name = "phoneNumberGroupPage";
            // 
            // PhoneNumberGroupCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhoneNumberGroupCategorySplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }


        #endregion

        private PhoneNumberGroupCategoryPage phoneNumberGroupCategoryPage;
        private PhoneNumberGroupPage phoneNumberGroupPage;
    }
}

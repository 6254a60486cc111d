/*
 * Places an SMTP server category page in the left panel of a split layout and shares this page's
 * data container with it. LoadState suspends binding, gives the child page the container, loads
 * the child and then runs the base load. SetActiveRecord passes a record index on to the child's
 * list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class SMTPServerSplitLayoutPage : DataSplitLayoutPageBase
    {
        private System.ComponentModel.IContainer components;
        private YourSiteExplorer.Pages.SMTPServerCategoryPage smtpServerCategoryPage1;

        public SMTPServerSplitLayoutPage ()
          : base()
        {
            this.InitializeComponent();
        }

        public override CategoryPageBase CategoryPage
        {
            get { return this.smtpServerCategoryPage1; }
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // The child gets the container before its own LoadState runs, so both pages work over
            // the same data.
            this.smtpServerCategoryPage1.DataSourceContainer = this.DataSourceContainer;
            this.smtpServerCategoryPage1.LoadState();

            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        public override DisplayLayout PageLayout
        {
            // The three flags are combined with OR, so the page reports all three layouts as
            // supported.
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
        }

        public void SetActiveRecord(int index)
        {
            // No range check is made here; the index goes straight to the child's list.
            this.smtpServerCategoryPage1.GroupingFilteredList.SetActiveRecord(index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SMTPServerSplitLayoutPage));
            this.smtpServerCategoryPage1 = new YourSiteExplorer.Pages.SMTPServerCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // userControlDoubleBuffer3
            //
            this.m_selectionTimer.Enabled = false;
            //
            // splitContainer
            //
            this.splitContainer.Panel1.Controls.Add(this.smtpServerCategoryPage1);
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            //
            // kryptonHeader
            //
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVerticalBottomLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            //
            // informationBarControl
            //
            this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
            //
            // panelContentContainer
            //
            this.panelContentContainer.Size = new System.Drawing.Size(1494, 413);
            //
            // smtpServerCategoryPage1
            //
            this.smtpServerCategoryPage1.AutoScroll = true;
            this.smtpServerCategoryPage1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.smtpServerCategoryPage1.BackColor = System.Drawing.Color.White;
            this.smtpServerCategoryPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.smtpServerCategoryPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smtpServerCategoryPage1.FillLastColumn = true;
            this.smtpServerCategoryPage1.HeaderVisible = false;
            this.smtpServerCategoryPage1.Location = new System.Drawing.Point(0, 0);
            this.smtpServerCategoryPage1.MinimumSize = new System.Drawing.Size(2, 2);
            this.smtpServerCategoryPage1.Name = "smtpServerCategoryPage1";
            this.smtpServerCategoryPage1.Size = new System.Drawing.Size(590, 391);
            this.smtpServerCategoryPage1.StandardColumns = ((System.Collections.Generic.List<string>)(componentResourceManager.GetObject("smtpServerCategoryPage1.StandardColumns")));
            this.smtpServerCategoryPage1.TabIndex = 0;
            //
            // SMTPServerSplitLayoutPage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SMTPServerSplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

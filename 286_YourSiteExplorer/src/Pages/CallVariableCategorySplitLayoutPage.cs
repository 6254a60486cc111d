/*
 * Split layout page that hosts a CallVariableCategoryPage in its split container's first panel and
 * passes load and reset calls through to it. LoadState gives the embedded page this page's
 * DataSourceContainer before loading it. ResetState resets the base before the embedded page. On
 * each selection change, the embedded list shows its delete button only if no selected call
 * variable has a category type other than System.
 */
using System.Collections.Generic;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Pages
{
    public class CallVariableCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private CallVariableCategoryPage callVariableCategoryPage;
        #endregion

        #region Overridden Properties

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return callVariableCategoryPage;
            }
        }
        #endregion

        #region Constructor

        public CallVariableCategorySplitLayoutPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Overridden Methods

        public override void LoadState()
        {
            BindingSuspended = true;

            // The container is assigned before CategoryPage.LoadState so the embedded page loads
            // from the same data source as this page.
            CategoryPage.DataSourceContainer = DataSourceContainer;

            CategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            CategoryPage.ResetState();
        }

        #endregion

        #region Overridden Properties

        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion
        #region Protected Methods

        protected override void processSelectedRecords(List<object> selectedObjects)
        {
            // Base processing runs first; then the delete button is set for this selection.
            base.processSelectedRecords(selectedObjects);

            // The loop returns at the first CallVariable whose category is not System, which hides
            // delete; objects of other types are skipped. Example: System, System, then a
            // non-System variable hides the button at the third item. An empty selection, or one
            // with only System variables, reaches the end and shows it.
            foreach (var item in selectedObjects)
            {
                if (item is CallVariable)
                {
                    CallVariable c = item as CallVariable;
                    if (c.CategoryType != Elderix.Routing.Workflow.Common.Variable.CategoryType.System)
                    {
                        this.CategoryPage.GroupingFilteredList.ShowDeleteButton = false;
                        return;
                    }
                }
            }
            this.CategoryPage.GroupingFilteredList.ShowDeleteButton = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets fixed sizes and a splitter distance of 590, takes the header text from the
        /// AnswerByPosition resource with no image, and docks the embedded page to fill Panel1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallVariableCategorySplitLayoutPage));
            this.callVariableCategoryPage = new YourSiteExplorer.Pages.CallVariableCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.callVariableCategoryPage);
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.BottomRight;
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
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // callVariableCategoryPage
            // 
            this.callVariableCategoryPage.AutoScroll = true;
            this.callVariableCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.callVariableCategoryPage.BackColor = System.Drawing.Color.White;
            this.callVariableCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.callVariableCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callVariableCategoryPage.FillLastColumn = true;
            this.callVariableCategoryPage.HeaderVisible = false;
            this.callVariableCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.callVariableCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.callVariableCategoryPage.Name = "callVariableCategoryPage";
            this.callVariableCategoryPage.Size = new System.Drawing.Size(590, 391);
            this.callVariableCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("callVariableCategoryPage.StandardColumns")));
            this.callVariableCategoryPage.TabIndex = 0;
            this.callVariableCategoryPage.UsePagingControl = true;
            // 
            // CallVariableCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CallVariableCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

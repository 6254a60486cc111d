/*
 * Hosts a queue category page inside a split layout and connects it to the base page's load,
 * filter and multi-select edit flow. LoadState suspends binding, gives the hosted page the shared
 * data source container and loads it before the base class loads. A BeforeFilterLoad handler is
 * attached and detached together with the base events. Multi-select editing is refused when more
 * than one object is selected and any selected voice queue has a media server of a type other than
 * the two Cisco node types; the base check must also pass.
 */
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls.Types;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages.Queues
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Split layout page that hosts the queue category page.
    /// Multiple selection editing is only allowed when every selected
    /// voice queue belongs to a supported media server type.
    /// </summary>
    public class QueueCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Private Members
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent, added to Panel1 of splitContainer and returned by
        /// CategoryPage.
        /// </summary>
        private QueueCategoryPage queueCategoryPage;
        #endregion Private Members


        #region Public Properties

        public override CategoryPageBase CategoryPage
        {
            get { return queueCategoryPage; }
        }

        /// <summary>
        /// PageLayout for this splitlayout page
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical |
                       DisplayLayout.Extended;
            }
        }
        #endregion Public Properties


        #region Constructor
        /// <summary>
        /// QueueCategorySplitLayoutPage constructor
        /// </summary>
        public QueueCategorySplitLayoutPage()
        {
            InitializeComponent();
        }
        #endregion Constructor


        #region Public Methods
        public override void LoadState()
        {
            BindingSuspended = true;

            // The hosted page needs the container before its own LoadState, and both steps run
            // before base.LoadState.
            queueCategoryPage.DataSourceContainer = DataSourceContainer;
            queueCategoryPage.LoadState();

            base.LoadState();
        }

        protected override void hookEvents()
        {
            base.hookEvents();

            BeforeFilterLoad += new System.EventHandler<FilterEventArgs>(QueueCategorySplitLayoutPage_BeforeFilterLoad);
        }

        /// <summary>
        /// Runs before each filter load. It discards any stored column sort order on the hosted
        /// page and turns grid column sorting back on.
        /// </summary>
        void QueueCategorySplitLayoutPage_BeforeFilterLoad(object sender, FilterEventArgs e)
        {
            queueCategoryPage.ColumnSortOrderByColumns = null;
            queueCategoryPage.GroupingFilteredList.Grid.TableOptions.AllowSortColumns = true;
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();

            // A new delegate instance still removes the handler, because delegates for the same
            // method on the same target compare equal.
            BeforeFilterLoad -= new System.EventHandler<FilterEventArgs>(QueueCategorySplitLayoutPage_BeforeFilterLoad);
        }

        protected override bool IsValidMultiSelectEditOperation(List<object> selectedObjects)
        {
            bool isValidEditOperation = true;

            // With zero or one selected object the loop is skipped and the local result stays
            // true, so only the base check decides.
            if (selectedObjects.Count > 1)
            {
                foreach (object selectedObject in selectedObjects)
                {
                    // Objects that are not VoiceQueue give null here and are skipped without
                    // affecting the result.
                    VoiceQueue selectedQueue = selectedObject as VoiceQueue;
                    if (selectedQueue != null)
                    {
                        // A queue whose media server lookup is null, or whose type is
                        // CiscoUnifiedCM or CiscoVOSBase, passes. Any other type makes the whole
                        // selection invalid and ends the loop.
                        if (selectedQueue.GetMediaServerLookupValue() != null && 
                            (selectedQueue.GetMediaServerLookupValue().MediaServerType !=
                            NodeTypes.CiscoUnifiedCM && 
                            selectedQueue.GetMediaServerLookupValue().MediaServerType !=
                            NodeTypes.CiscoVOSBase))
                        {
                            isValidEditOperation = false;
                            break;
                        }
                    }
                }
            }


            // The base check runs even when the local check has already failed, and both must be
            // true.
            return base.IsValidMultiSelectEditOperation(selectedObjects) &&
                isValidEditOperation;
        }

        /// <summary>
        /// Release any managed resources we may have allocated.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //Dispose the components instance.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueCategorySplitLayoutPage));
            this.queueCategoryPage = new QueueCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.queueCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // queueCategoryPage
            // 
            resources.ApplyResources(this.queueCategoryPage, "queueCategoryPage");
            this.queueCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.queueCategoryPage.BackColor = System.Drawing.Color.White;
            this.queueCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queueCategoryPage.FillLastColumn = true;
            this.queueCategoryPage.HeaderVisible = false;
            this.queueCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.queueCategoryPage.Name = "queueCategoryPage";
            this.queueCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("queueCategoryPage.StandardColumns")));
            this.queueCategoryPage.UsePagingControl = false;
            // 
            // QueueCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueueCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Detail page for one extension group. Name and reporting number text boxes are bound to the
 * entity's Name and Reporting properties, and a membership tab holds a member grid and a
 * non-member grid. Both grids get their columns once, plus a media server lookup cell with a
 * browse button on MediaServerRefId; its dialog lists media servers by name. SetupColumns builds a
 * read-only column set for a grouping list: name, reporting number, and a media server column
 * shown through a lookup over voice-only media servers.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class ExtensionGroupPage : DataGroupPageBase
    {
        /// <summary>
        /// Key under which the media server lookup cell model is registered and by which a column
        /// selects it as its cell type, so both places must use the same string.
        /// </summary>
        const string cMediaServerLookup = "MediaServerLookup";

        private System.ComponentModel.IContainer components;
        private TextBox textBoxReporting;
        private System.Windows.Forms.Label labelReporting;
        private TextBox textBoxName;
        private System.Windows.Forms.Label labelName;

        public ExtensionGroupPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when the base data source is not an ExtensionGroup, because of the as cast.
        /// </summary>
        public ExtensionGroup DataSource { get { return base.DataSource as ExtensionGroup; } }

        public override void ResetState()
        {
            // The text boxes are cleared after the base reset, so the page shows no old values.
            base.ResetState();

            this.textBoxName.Text = String.Empty;
            this.textBoxReporting.Text = String.Empty;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            AddBoundControl(new BindingInfo(this.textBoxName, "Name"));
            // Reporting is registered with extra flags and its label, while Name uses the short
            // BindingInfo form.
            AddBoundControl(new BindingInfo(this.textBoxReporting, "Reporting", false, true, this.labelReporting));

            base.LoadState();
        }

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // Columns and toolbars are set only while the page is not yet loaded, so
            // reinitialising adds no second set of columns. Only the non-member grid gets the top
            // tool strip and the search bar.
            if (!IsLoaded)
            {
                LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
                LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
                dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
                dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
                dualGridMembershipControl.Tag = "Membership";
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            // The same MediaServerRefId name is used both for the column to decorate and for the
            // lookup's value property. The browse dialog shows the media server Name field.
            this.AddLookupBrowseButtonCellToBothMembershipGrids<MediaServerCollection, MediaServerBase>(Extension.Properties.MediaServerRefId.Name,
                                    cMediaServerLookup,
                                    Extension.Properties.MediaServerRefId.Name,
                                    new BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }));
        }

        static void SetupColumns(GroupingFilteredList aGroupingFilteredList)
        {
            // The cell model is added before the columns, so the MediaServerRefId column can name
            // it as its cell type. Its list is the voice-only subset of media servers.
            aGroupingFilteredList.Grid.TableModel.CellModels.Add(cMediaServerLookup, new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(aGroupingFilteredList.Grid.TableModel, new MediaServerCollection().WhereIsVoiceOnly()));

            AddColumn(ExtensionGroup.Properties.Name.FieldName, YourSiteExplorer.Properties.Resources.Name, aGroupingFilteredList);
            AddColumn(ExtensionGroup.Properties.Reporting.FieldName, YourSiteExplorer.Properties.Resources.ReportingNumber, aGroupingFilteredList);
            // Passing allowFilteringOn false keeps the media server column out of the filter list,
            // while group-by stays allowed.
            AddColumn("MediaServerRefId", YourSiteExplorer.Properties.Resources.MediaServer, aGroupingFilteredList, cMediaServerLookup, false, true);
            aGroupingFilteredList.ShowCheckBoxesForEachRecord = false;
        }

        private static void AddColumn(string aColumnName, string aColumnHeader, GroupingFilteredList aGroupingFilteredList)
        {
            // Short form: no custom cell type, and both filtering and group-by are allowed.
            AddColumn(aColumnName, aColumnHeader, aGroupingFilteredList, null, true, true);
        }

        private static void AddColumn(string aColumnName, string aColumnHeader, GroupingFilteredList aGroupingFilteredList, string aCellViewer, bool allowFilteringOn, bool allowGroupBy)
        {
            GridColumnDescriptor columnDescriptor = new GridColumnDescriptor();
            columnDescriptor.MappingName = aColumnName;
            columnDescriptor.Name = aColumnName;
            columnDescriptor.HeaderText = aColumnHeader;
            // Every column built here is read-only and takes its header from the resource string
            // passed in.
            columnDescriptor.ReadOnly = true;
            columnDescriptor.Width = -1;

            aGroupingFilteredList.Grid.TableDescriptor.Columns.Add(columnDescriptor);

            if (!allowGroupBy)
            {
                // When allowGroupBy is false the column goes into
                // GridColumnDescriptorsNotToAllowGroupBy.
                aGroupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(columnDescriptor);
            }

            // Filterable columns are collected in GridColumnDescriptorsToFilterOn; of the three
            // columns in SetupColumns, only the media server column is left out.
            if (allowFilteringOn)
            {
                aGroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
            }

            // A null or empty cell viewer leaves the grid's default cell type in place.
            if (!String.IsNullOrEmpty(aCellViewer))
            {
                columnDescriptor.Appearance.AnyRecordFieldCell.CellType = aCellViewer;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionGroupPage));
            this.textBoxReporting = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.TabStop = false;
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelContentContainer.Controls.Add(this.labelReporting);
            this.panelContentContainer.Controls.Add(this.textBoxReporting);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // ExtensionGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionGroupPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

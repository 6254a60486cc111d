/*
 * Provides the report designer window: a two-tab form whose Design tab holds a page-header panel
 * of movable label/value controls above a grid, and whose Preview tab hosts the preview control.
 * In the grid, row 1 is the column header, row 2 the detail expression and later rows placeholder
 * sample values, with a separate summary grid for totals. Nearly all work arrives as events from
 * the DesignerModel, subscribed in HookEvents from the constructor and removed by UnHookEvents on
 * closing. Loading copies column, font, width and colour settings from Model.RDLDocument into the
 * grid, while saving walks the grid back into two RDL tables, Main and Total, through
 * GetGridProperties. Grid column N maps to RDL item N - 1, each header, detail and total cell
 * carries a GridCell tag holding its Entity and background colour expression, and several handlers
 * switch the thread culture to en-US around numeric conversions before restoring it.
 */
using KPIDataLibrary;
using jaltaRen.RDL;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Enum;
using static jaltaRen.Reporting.Enum.enums;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.ReportFieldServices;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using jaltaRen.Configuration.ConfigurationLibrary;
using System.CodeDom.Compiler;
using System.Text;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.ContactCenterManagementLibrary.Sql.Statement;
using jaltaRen.Framework.ContactCenterManagement.ContactCenterManagementLibrary.Exceptions;
using jaltaRen.Reporting.UXL;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// This class is the basis of this report writer, and gets loaded in the Client Main entry
    /// point.  
    /// </summary>
    public class Document : RibbonForm
    {
        /// <summary>
        /// Number of sample rows shown beneath the header; the load handler sizes the grid to
        /// sampleRowCount + 1 = 20 rows, and AlternateRows colours grid rows 2 through 20 from it.
        /// </summary>
        private const int sampleRowCount = 19;
        /// <summary>
        /// Fixed en-US provider used when GetGridProperties parses column widths back to doubles,
        /// so widths formatted while the save handler has the thread on en-US read with a decimal
        /// point whatever the user's culture.
        /// </summary>
        private IFormatProvider m_defaultCulture = new CultureInfo("en-US");

        #region MVC binding.

        /// <summary>
        /// Each access goes through DesignerModel.Instance(); HookEvents, UnHookEvents and every
        /// handler reach the model this way rather than through a stored field.
        /// </summary>
        public DesignerModel Model
        {
            get { return DesignerModel.Instance(); }
        }
        #endregion

        #region Members
        /// <summary>Total row for normal columns.</summary>
        private GridSummaryRow sumRow;

        /// <summary/>
        private RectTracker CSharpTracker;

        /// <summary>
        /// Written by gridControl1_CellClick when a header cell is clicked: the column, and the row
        /// just below it (the detail row).
        /// </summary>
        private int currentColIndexSelected = 0, currentRowIndexSelected = 0;
        /// <summary>
        /// Column highlighted by the previous DragOver event; it is deselected before the hovered
        /// column is highlighted, so only one drop target shows at a time.
        /// </summary>
        private int g_prevColSelected;

        /// <summary>
        /// Shared table colour settings (primary colour, alternate colour, alternation count);
        /// replaced or edited by the property and table-property handlers, applied by AlternateRows
        /// and SetDetailCellsColor, and written into the Main table style by GetGridProperties.
        /// </summary>
        private GridBaseProperty m_gridBaseProperty;

        private System.ComponentModel.IContainer components;
        public Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvDesign;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvPreview;
        private PreviewReport previewReport1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsMenuFreeze;
        private System.Windows.Forms.ToolStripMenuItem tsMenuAddColumn;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteColumn;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
        private System.Windows.Forms.ToolStripMenuItem autoFitColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsMenuUnFreeze;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelGrid;
        private Document.MyGridControl gridControl1;
        private System.Windows.Forms.ToolStripMenuItem tsColumnWidth;
        private System.Windows.Forms.ToolStripMenuItem tsRowHeight;
        /// <summary>
        /// Panel that hosts the page-header label/value pairs, picture boxes and the single
        /// selection tracker.
        /// </summary>
        private System.Windows.Forms.Panel TombstonePanel;
        private System.Windows.Forms.Panel ScrollingPanel;
        private System.Windows.Forms.ToolStripMenuItem tsExpression;
        private System.Windows.Forms.ToolStripMenuItem boundColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unboundColumnToolStripMenuItem;
        #endregion


        #region Constructors
        /// <summary/>
        public Document()
        {
            // Must run first: every statement after it dereferences gridControl1 or
            // TombstonePanel, which it creates.
            InitializeComponent();
            // Two controller option flags are ORed into whatever the designer configured, so the
            // existing options are kept.
            this.gridControl1.ControllerOptions |= (GridControllerOptions)128;
            this.gridControl1.ControllerOptions |= (GridControllerOptions)16;
            // Model handlers are attached before the tracker below is created; all of them reach
            // CSharpTracker only later, when events actually fire.
            HookEvents();
            // A tracker is created up front but not added to the panel, so CSharpTracker is
            // non-null before any control is clicked and the Contains checks in RemoveTracker and
            // the font handler simply return false.
            CSharpTracker = new RectTracker(TombstonePanel);
            // Default colour settings, used until a load, property or table-property event
            // replaces them.
            m_gridBaseProperty = new GridBaseProperty();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Deactivates the grid's current cell when the mouse is released over the tracker, so no
        /// grid cell stays active while a header control is being moved.
        /// </summary>
        private void CSharpTracker_MouseUp(object sender, MouseEventArgs e)
        {
            this.gridControl1.CurrentCell.Deactivate(true);
        }
        /// <summary>
        /// Hook events onto this control, as documents are created.
        /// </summary>
        public void HookEvents()
        {
            // Each subscription here has a matching removal in UnHookEvents; keep the two lists in
            // step when adding or removing an event.
            Model.AddTrackerReceived += new EventHandler<TrackerEventArgs>(Model_AddTrackerReceived);
            Model.LoadGridReceived += new EventHandler<LoadFileEventArgs>(Model_LoadGridReceived);
            Model.GridPropertyReceived += new EventHandler<GridPropertyEventArgs>(Model_GridPropertyReceived);
            Model.FontChangeReceived += new EventHandler<FontEventArgs>(Model_FontChangeReceived);
            Model.AddSelectedColumnReceived += new EventHandler<ColumnEventArgs>(OnAddColumnReceived);
            Model.DeleteSelectedColumnsReceived += new EventHandler<ColumnEventArgs>(OnDeleteSelectedColumns);
            Model.FreezeColumnReceived += new EventHandler<EventArgs>(Model_FreezeColumnReceived);
            Model.UnFreezeColumnReceived += new EventHandler<EventArgs>(Model_UnFreezeColumnReceived);
            Model.SaveGridPropertiesReceived += new EventHandler<EventArgs>(Model_SaveGridPropertiesReceived);
            Model.DeletedControlReceived += new EventHandler<TrackerEventArgs>(Model_DeletedControlReceived);
            Model.UpdatingTablePropertiesReceived += new EventHandler<TablePropertyEventArgs>(Model_UpdatingTablePropertiesReceived);
            Model.Validate += new EventHandler<EventArgs>(Model_Validate);
            Model.DeActivateControlReceived += new EventHandler<EventArgs>(Model_DeActivateControlReceived);
            Model.SaveAsFileReceived += new EventHandler<SaveFileEventArgs>(Model_SaveAsFileReceived);
            Model.AutoFitReceived += new EventHandler<GridPropertyEventArgs>(Model_AutoFitReceived);
            Model.SelectControlReceived += new EventHandler<TrackerEventArgs>(Model_SelectControlReceived);
            Model.SaveHeaderPropertiesReceived += new EventHandler<EventArgs>(Model_SaveHeaderPropertiesReceived);
            Model.BuildExpressionReceived += new EventHandler<AddExpressionEventArgs>(OnBuildExpressionReceived);
            // The grid's own CellsChanged event is hooked here rather than in InitializeComponent,
            // and gridControl1_CellsChanged detaches and reattaches it around its own writes.
            gridControl1.CellsChanged += new GridCellsChangedEventHandler(gridControl1_CellsChanged);
        }

        private void gridControl1_CellsChanged(object sender, GridCellsChangedEventArgs e)
        {
            // Detached for the duration so any CellsChanged raised by the tip-text writes below
            // cannot re-enter this handler.
            this.gridControl1.CellsChanged -= new GridCellsChangedEventHandler(gridControl1_CellsChanged);
            // Acts only when the edited cell is a header (row 1) whose detail cell below holds a
            // bracketed expression such as "[=Fields!A.Value + Fields!B.Value]"; the typed header
            // text then becomes the entity's DisplayName.
            if ((gridControl1.CurrentCell.RowIndex == 1) && ((gridControl1[(gridControl1.CurrentCell.RowIndex + 1), (gridControl1.CurrentCell.ColIndex)].CellValue).ToString()).StartsWith("[="))
            {
                // Row 1's tag carries the column's Entity, placed there by SetEntityHeaderColumn
                // through getTagObject.
                Entity ent = (gridControl1[1, gridControl1.CurrentCell.ColIndex].Tag as GridCell).Entity;
                ent.DisplayName = ((gridControl1[gridControl1.CurrentCell.RowIndex, gridControl1.CurrentCell.ColIndex].CellValue).ToString());
                // Header and detail cells share one tooltip, rebuilt from the renamed entity.
                string toolTip = getToolTip(ent);
                gridControl1[gridControl1.CurrentCell.RowIndex, gridControl1.CurrentCell.ColIndex].CellTipText = toolTip;
                gridControl1[gridControl1.CurrentCell.RowIndex + 1, gridControl1.CurrentCell.ColIndex].CellTipText = toolTip;                
            }
            // Reattached whether or not the condition matched, so the handler stays subscribed
            // after every change.
            this.gridControl1.CellsChanged += new GridCellsChangedEventHandler(gridControl1_CellsChanged);
        }

        private void Model_SaveHeaderPropertiesReceived(object sender, EventArgs e)
        {

            /* Reporting Services cannot handle large ReportName within a textbox control in report writer, so we pass to
                * the report as a data set name, otherwise if we passed as a function call, the rendering will fail.
                * 
                * The actual report-title has to be updated within the sections' data-set.*/

            Control ctrl = Model.PageHeaderFields.Find(new Predicate<Control>((Control c1) => c1.Name == TombstoneTypes.ReportTitle.ToString()));
            // The title control is looked up by its TombstoneTypes name; when it is not on the
            // page header only the RDL value below is updated.
            if (ctrl != null)
            {
                ctrl.Text = Model.RDLDocument.ReportProperty.Title;
            }
            // Writes the title into the RDL page header whether or not a title control exists.
            Model.RDLDocument.SetPageHeaderValue(TombstoneTypes.ReportTitle, Model.RDLDocument.ReportProperty.Title);
            //HACK: resetting the culture so conversion to doubles work. We set this, and reset below after.
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            // Only SetPageHeaderItems runs under en-US; the culture captured on the previous line
            // is put back right after it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Model.RDLDocument.SetPageHeaderItems(Model.PageHeaderFields);
            Thread.CurrentThread.CurrentCulture = oldCulture;
        }

        /// <summary>
        /// Selecting a control from the grid.
        /// </summary>
        void Model_SelectControlReceived(object sender, TrackerEventArgs e)
        {
            // Any existing tracker is removed first (which can delete an empty text box through
            // RemoveTracker), so only one control is selected at a time.
            RemoveTracker();
            // Searches nested controls as well, by the name in the event; an unknown name leaves
            // nothing selected.
            Control[] ctrl = TombstonePanel.Controls.Find(e.ControlName, true);
            if (ctrl.Length > 0)
            {
                // A new tracker is bound to the first match, added to the panel and drawn on top
                // of the other header controls.
                CSharpTracker = new RectTracker(ctrl[0], TombstonePanel);
                TombstonePanel.Controls.Add(CSharpTracker);
                CSharpTracker.BringToFront();
                CSharpTracker.Draw();
            }
        }

        /// <summary>
        /// Mirrors HookEvents. Removing with new delegate instances works because delegates compare
        /// equal when they refer to the same method on the same object.
        /// </summary>
        public void UnHookEvents()
        {
            Model.AddTrackerReceived -= new EventHandler<TrackerEventArgs>(Model_AddTrackerReceived);
            Model.LoadGridReceived -= new EventHandler<LoadFileEventArgs>(Model_LoadGridReceived);
            Model.GridPropertyReceived -= new EventHandler<GridPropertyEventArgs>(Model_GridPropertyReceived);
            Model.FontChangeReceived -= new EventHandler<FontEventArgs>(Model_FontChangeReceived);
            Model.AddSelectedColumnReceived -= new EventHandler<ColumnEventArgs>(OnAddColumnReceived);
            Model.DeleteSelectedColumnsReceived -= new EventHandler<ColumnEventArgs>(OnDeleteSelectedColumns);
            Model.FreezeColumnReceived -= new EventHandler<EventArgs>(Model_FreezeColumnReceived);
            Model.UnFreezeColumnReceived -= new EventHandler<EventArgs>(Model_UnFreezeColumnReceived);
            Model.SaveGridPropertiesReceived -= new EventHandler<EventArgs>(Model_SaveGridPropertiesReceived);
            Model.DeletedControlReceived -= new EventHandler<TrackerEventArgs>(Model_DeletedControlReceived);
            Model.UpdatingTablePropertiesReceived -= new EventHandler<TablePropertyEventArgs>(Model_UpdatingTablePropertiesReceived);
            Model.Validate -= new EventHandler<EventArgs>(Model_Validate);
            Model.DeActivateControlReceived -= new EventHandler<EventArgs>(Model_DeActivateControlReceived);
            Model.SaveAsFileReceived -= new EventHandler<SaveFileEventArgs>(Model_SaveAsFileReceived);
            Model.AutoFitReceived -= new EventHandler<GridPropertyEventArgs>(Model_AutoFitReceived);
            Model.SelectControlReceived -= new EventHandler<TrackerEventArgs>(Model_SelectControlReceived);
            Model.SaveHeaderPropertiesReceived -= new EventHandler<EventArgs>(Model_SaveHeaderPropertiesReceived);
            Model.BuildExpressionReceived -= new EventHandler<AddExpressionEventArgs>(OnBuildExpressionReceived);
            gridControl1.CellsChanged -= new GridCellsChangedEventHandler(gridControl1_CellsChanged);
        }

        /// <summary>
        /// Maps a WinForms alignment to the grid's; any value other than Left, Right or Center
        /// falls back to Center.
        /// </summary>
        private GridHorizontalAlignment getGridAlignment(HorizontalAlignment horizontalAlignment)
        {
            GridHorizontalAlignment ghInfo = GridHorizontalAlignment.Center;
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    ghInfo = GridHorizontalAlignment.Center;
                    break;
                case HorizontalAlignment.Left:
                    ghInfo = GridHorizontalAlignment.Left;
                    break;
                case HorizontalAlignment.Right:
                    ghInfo = GridHorizontalAlignment.Right;
                    break;
            }
            return ghInfo;
        }

        /// <summary>
        /// Saving refreshes the header tooltips so their bodies match the controls' current text.
        /// </summary>
        private void Model_SaveAsFileReceived(object sender, SaveFileEventArgs e)
        {
            UpdateToolTips();
        }

        /// <summary>
        /// For each TombstoneTypes value, finds the header control whose Name equals the enum
        /// member name and copies its Text into the tooltip body; members with no control on the
        /// panel are skipped, and controls whose names are not enum members are not visited.
        /// </summary>
        private void UpdateToolTips()
        {
            Control ctrl = null;

            // Unboxing each value to int requires TombstoneTypes to have int as its underlying
            // type.
            foreach (int myTombstoneItemID in System.Enum.GetValues(typeof(TombstoneTypes)))
            {
                string myTombstoneItemKey = System.Enum.GetName(typeof(TombstoneTypes), myTombstoneItemID);
                ctrl = Model.PageHeaderFields.Find(new Predicate<Control>((Control c1) => c1.Name == myTombstoneItemKey));
                if (ctrl != null)
                {
                    // Reuses the ToolTipInfo set in AddToPageHeaderTracker, so its header text and
                    // styling stay and only the body changes.
                    ToolTipInfo tt = superToolTip.GetToolTip(ctrl);
                    tt.Body.Text = ctrl.Text;
                    superToolTip.SetToolTip(ctrl, tt);
                }
            }
        }

        /// <summary>
        /// Clears both the row and column freezing applied by FreezePane, then lets the model
        /// refresh button states for the grid.
        /// </summary>
        private void Model_UnFreezeColumnReceived(object sender, EventArgs e)
        {
            gridControl1.Rows.FrozenCount = 0;
            gridControl1.Cols.FrozenCount = 0;
            Model.ToggleButtons(sender, new GUIButtonsEventArgs(gridControl1));
        }

        /// <summary>
        /// Adds one Information message per picture box whose image is in BMP format and posts the
        /// list even when it is empty, so the model gets a result on every validation.
        /// </summary>
        private void Model_Validate(object sender, EventArgs e)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();
            foreach (Control ctrl in TombstonePanel.Controls)
            {
                if (ctrl is PictureBox)
                {
                    PictureBox pb = (PictureBox)ctrl;
                    // RawFormat is compared through its Guid, which identifies the format
                    // independently of which ImageFormat instance holds it.
                    if (pb.Image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Bmp.Guid)
                    {
                        ValidationMessage vm = new ValidationMessage(ValidationType.Information, pb.Name, Resources.ImageNotDisplayed);
                        validationMessages.Add(vm);

                    }
                }
            }

            Model.PostValidationMessage(new PostValidationMessageEventArgs(validationMessages));
        }

        /// <summary>
        /// Stores the colours and alternation count from the table-properties event and re-applies
        /// the banding at once.
        /// </summary>
        private void Model_UpdatingTablePropertiesReceived(object sender, TablePropertyEventArgs e)
        {
            m_gridBaseProperty.AltRowBackColor = e.AltRowColor;
            m_gridBaseProperty.RowBackColor = e.RowColor;
            m_gridBaseProperty.AltRowCount = e.RowCount;
            AlternateRows(m_gridBaseProperty.AltRowCount);
        }

        /// <summary>
        /// Deletes whatever the tracker currently surrounds. Picture boxes are removed alone; text
        /// header items are removed together with their partner, since AddHeader creates each
        /// header as a pair named X and X_value.
        /// </summary>
        private void Model_DeletedControlReceived(object sender, TrackerEventArgs e)
        {
            if (CSharpTracker.Control != null)
            {
                // Exact type match, so a subclass of PictureBox would take the text-pair branch
                // instead.
                if (CSharpTracker.Control.GetType() == typeof(PictureBox))
                {
                    // Looks the selected control up in PageHeaderFields by reference; if it is not
                    // registered there, nothing is changed.
                    PictureBox pictbox = (PictureBox)Model.PageHeaderFields.Find(new Predicate<Control>(t => t == CSharpTracker.Control));
                    if (pictbox != null)
                    {
                        pictbox.Dispose();
                        if (TombstonePanel.Controls.Contains(CSharpTracker))
                        {
                            RemoveTracker();
                            Model.PageHeaderFields.Remove(pictbox);
                            // Validation is rerun because Model_Validate reports BMP pictures, and
                            // the deleted picture must drop out of those messages.
                            Model.ValidateBegin(sender, new EventArgs());
                            Model.ValidateData(sender, new EventArgs());
                            return;
                        }
                    }
                }
                else
                {
                    // header controls come in two parts, the label or text that you see, and the value text box aka contol.Name + _value
                    // (at about 300 px). So whenever a header item is deleted, delete both the controls.
                    int itemIdx = CSharpTracker.Control.Name.IndexOf("_value");
                    // ctrlvala ends up as the title part (name without suffix) and ctrlvalb as the
                    // value part, whichever of the two was selected; e.g. selecting
                    // "SiteTitle_value" sets ctrlvalb to it and looks up "SiteTitle" for ctrlvala.
                    Control ctrlvalb = null, ctrlvala = null;
                    if (itemIdx != -1)
                    {
                        // Recursive search for the title control by the part of the name before
                        // "_value".
                        Control[] temps = TombstonePanel.Controls.Find(CSharpTracker.Control.Name.Substring(0, itemIdx), true);
                        ctrlvalb = CSharpTracker.Control;
                        if (temps.Length > 0)
                        {
                            ctrlvala = temps[0];
                        }
                    }
                    else
                    {
                        ctrlvala = CSharpTracker.Control;
                        // Selecting the title part looks up its value partner by appending the
                        // suffix; the first match is taken.
                        ctrlvalb = TombstonePanel.Controls.Find(CSharpTracker.Control.Name + "_value", true)[0];
                    }
                    // The model is told which header was removed, by the title control's name and
                    // text, before both controls leave PageHeaderFields.
                    Model.AddingPageHeader(sender, new PageHeaderEventArgs(ctrlvala.Name, ctrlvala.Text));
                    Model.PageHeaderFields.Remove(ctrlvala);
                    Model.PageHeaderFields.Remove(ctrlvalb);

                    // RemoveTracker reads the tracked control's type and Text, so it runs before
                    // the two controls are disposed.
                    RemoveTracker();
                    ctrlvala.Dispose();
                    ctrlvalb.Dispose();
                }
            }

        }

        /// <summary>
        /// Freezes up to the right edge of the active selected range; e.g. an active range spanning
        /// columns 2 to 3 freezes columns 1 through 3.
        /// </summary>
        void Model_FreezeColumnReceived(object sender, EventArgs e)
        {
            GridRangeInfoList gridrangeInfoList;
            gridControl1.CurrentCell.Grid.Selections.GetSelectedRanges(out gridrangeInfoList, true);
            int iColNum = gridrangeInfoList.ActiveRange.Right;
            FreezePane(iColNum);
        }

        /// <summary>
        /// Freezes header row 1 and columns 1..columnNum in the grid and in the summary row so both
        /// scroll together. GetGridProperties later marks the first Cols.FrozenCount columns as
        /// FixedHeader, and LoadGridSettings calls back here when such a report is loaded.
        /// </summary>
        private void FreezePane(int columnNum)
        {
            gridControl1.Rows.FrozenCount = 1;
            gridControl1.Rows.FreezeSelection();
            gridControl1.Rows.FreezeRange(1, 1);
            gridControl1.Cols.FrozenCount = columnNum;
            gridControl1.Cols.FreezeSelection();
            gridControl1.Cols.FreezeRange(1, columnNum);
            // sumRow stays null until CreateTotalRow runs during the first load.
            if (sumRow != null)
            {
                sumRow.FreezeColumn(columnNum);
            }
            Model.ToggleButtons(this, new GUIButtonsEventArgs(gridControl1));
        }

        /// <summary>
        /// Delete specifed columns
        /// </summary>        
        private void OnDeleteSelectedColumns(object sender, ColumnEventArgs e)
        {
            // Deletes each selected range by its left column only, collecting the entities so the
            // model can drop their definitions after the grid has changed.
            var gridSelectionsRangeInfo = gridControl1.CurrentCell.Grid.Selections;
            gridSelectionsRangeInfo.GetSelectedRanges(out GridRangeInfoList gridrangeInfoList, true);
            EntityList entityList = new EntityList(); //A list of deleted entities needed when deleting definitions in the Document/Model            

            // Example: selected columns 2 and 5 delete column 5 first, so column 2 still has index
            // 2 when its turn comes.
            foreach (GridRangeInfo item in gridrangeInfoList.Cast<GridRangeInfo>().OrderByDescending(r => r.Left))
            {                
                // The entity is read from row 1 before removal; after RemoveRange that cell
                // belongs to the next column.
                Entity entity = (gridControl1[1, item.Left].Tag as GridCell).Entity; //column header (1, item.Left) contains entity of column                
                entityList.Add(entity); //add the entity to the deleted entity list                
                // delete a range of columns specifed from left to right in the range.
                int colIndexStart = item.Left;
                int colIndexEnd = item.Left; //current approach is one column at a time
                // Ranges are removed from right to left, so a removal does not shift columns still to be read.
                gridControl1.Cols.RemoveRange(colIndexStart, colIndexEnd);
            }

            // The model gets the removed entities, not the incoming event args, which this handler
            // never reads.
            Model.RemoveColumns(sender, new ColumnEventArgs(entityList));
        }

        /// <summary>
        /// Add specified columns.
        /// </summary>        
        void OnAddColumnReceived(object sender, ColumnEventArgs e)
        {
            // Failures while binding are shown to the user instead of propagating out of the model
            // event.
            try
            {
                bindGridColumns(e.GridColumnPosition, e.EntityList, e.UpdateExistingGridColumns, e.IsNewColumn);
            }
            catch (Exception ex)
            {
                // Closes an update batch that a caller such as gridControl1_DragDrop may have
                // opened with BeginUpdate, so the grid is not left suspended after an error.
                this.gridControl1.EndUpdate();
                MessageBox.Show("An error occured binding column to UI." + Environment.NewLine + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Add/update grid columns, column entities and settings.
        /// Wanrning: this method contains several methods that have side effects on Document/Model properties
        /// </summary>
        /// <param name="gridColumnIndex">0 updates all grid columns, -1 updates currently selected column, otherwise inserts columns into grid</param>
        /// <param name="entityList">column entities</param>
        /// <param name="updateExistingGidColumns"></param>
        /// <param name="isNewColumn">Indicates whether to column is new. E.g. this method is called when opening a saved report.</param>
        private void bindGridColumns(int gridColumnIndex, EntityList entityList, bool updateExistingGridColumns, bool isNewColumn)
        {
            //if the grid column index isn't the current one and the column isn't a new one, column is an onOpen 
            if (gridColumnIndex == -1 && gridControl1.CurrentCell.ColIndex != gridColumnIndex)
            {
                // Example: current column 3 gives insertion at 4. When the current column is
                // itself -1 the test fails, gridColumnIndex stays -1 and the next line appends
                // after the last column.
                gridColumnIndex = gridControl1.CurrentCell.ColIndex+ 1;
            }

            // insert column index into specified column index. else add to column count, if -1 is specified            
            int currIndex = gridColumnIndex >= 0 ? gridColumnIndex : gridControl1.ColCount + 1;            
            // Entities go into consecutive columns from currIndex; e.g. three entities starting at
            // index 4 fill columns 4, 5 and 6.
            for (int idx = 0; idx < entityList.Count; idx++)
            {
                var entity = entityList[idx];

                // A physical column is inserted only for new columns that are not updates; on open
                // the load handler has already set ColCount, and expression updates rewrite an
                // existing column in place.
                if (!updateExistingGridColumns & isNewColumn) //no need to do this when opening grid as grid has already been loaded
                {
                    //Does what the name suggests - inserts columns into a grid. One source of colum definitions for the grid are bindings
                    //In bindings, entities are added to ReportViewerData.inputInfo. This is the source of information when inserting columns into the grid 
                    gridControl1.Cols.InsertRange(currIndex, 1);
                    // The entity's width is truncated to whole pixels.
                    gridControl1.ColWidths[currIndex] = (int)entity.ColumnWidth;
                }

                //Document/Model - add total row item val regardless
                //Document/Model - if new then add total row styling
                if (isNewColumn)
                {
                    // The total row is written only for new columns; on open CreateTotalRow has
                    // already filled it from the RDL total cells.
                    sumRow.summaryGrid[1, currIndex].CellValue = entity.TotalReportItemValue;
                    sumRow.summaryGrid[1, currIndex].HorizontalAlignment = GridHorizontalAlignment.Center;

                    //useful - gets index of new column after saving report, as follows:                
                    ReportItem totalDataCell = null;
                    // When currIndex is below the RDL total count, the RDL total cell at currIndex
                    // - 1 supplies the colour expression; otherwise the tag is built with a null
                    // item and no colour expression is copied.
                    if (currIndex < Model.RDLDocument.GetTotalDataCells().Count)
                    {
                        totalDataCell = Model.RDLDocument.GetTotalDataCell(ConvertGridColumnToRDL(currIndex));
                    }
                    sumRow.summaryGrid[1, currIndex].Tag = getTagObject(entity, totalDataCell);
                }

                // Rows are handled by role: row 1 header, row 2 detail expression, and every later
                // row a read-only placeholder from SetDefaultValue.
                for (int rowIdx = 1; rowIdx <= gridControl1.RowCount; rowIdx++)
                {
                    if (rowIdx == 1)
                    {
                        SetEntityHeaderColumn(currIndex, entity);
                        // Header formatting is pulled from the RDL only for existing columns of a
                        // report that has data sections, as when a saved report is reopened.
                        if ((Model.RDLDocument.DataSections.Count > 0) && (!isNewColumn))  //no need to do this when opening grid as grid has already been loaded
                        {
                            LoadGridSettings(currIndex);
                        }
                    }
                    else if (rowIdx == 2)
                    {
                        SetEntityExpressionColumn(currIndex, entity);
                    }
                    else
                    {
                        SetEntityDefaultColumn(rowIdx, currIndex, entity);
                    }
                }

                currIndex++;
            }
        }

        private void DebugColorProps()
        {
            for (int rowIndex = 1; rowIndex < 3; rowIndex++)	// Detail, Total rows
            {
                for (int colIndex = 1; colIndex <= gridControl1.ColCount; colIndex++)
                {
                    Trace.WriteLine("Detail row = " + (gridControl1[rowIndex, colIndex].Tag as GridCell).ReportItemValue);
                    Trace.WriteLine("Total row = " + (gridControl1[rowIndex, colIndex].Tag as GridCell).TotalReportItemValue);
                    Trace.WriteLine("Color " + (gridControl1[rowIndex, colIndex].Tag as GridCell).ColorExpression);
                }
            }
        }

        /// <summary>
        /// Returns one more than the highest numeric suffix among row-1 DisplayMembers starting
        /// with "blankColumn_textbox_", or "0" when there are none; e.g. suffixes 0 and 3 give "4".
        /// A non-numeric suffix makes Convert.ToInt16 throw.
        /// </summary>
        public string GetMaxBlankColumnNumber()
        {
            string output = "0";
            int blankNum = -1;
            for (int gridColId = 0; gridColId <= gridControl1.ColCount; gridColId++)
            {
                if (gridControl1[1, gridColId].DisplayMember.StartsWith("blankColumn_textbox_"))
                {
                    int num = Convert.ToInt16(gridControl1[1, gridColId].DisplayMember.Substring("blankColumn_textbox_".Length)) + 1;
                    if (blankNum < num)
                    {
                        output = num.ToString();
                        blankNum = num;
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Copies size, face name, style flags, bold and italic from the font event into a grid
        /// font description; the total-row branch of the font handler uses it.
        /// </summary>
        public GridFontInfo ConvertToFontInfo(FontEventArgs e)
        {
            return new GridFontInfo()
            {
                Size = e.Size,
                Facename = e.FontFamily.Name,
                FontStyle = Model.GetFontStyles(e),
                Bold = e.Bold,
                Italic = e.Italic
            };
        }

        /// <summary>
        /// Applies the font toolbar choice to whatever the grid's current cell designates: the
        /// whole table, one header cell, one whole column, the total row or a column's data cells.
        /// Header-panel controls are excluded by the tracker check below.
        /// </summary>
        private void Model_FontChangeReceived(object sender, FontEventArgs e)
        {
            //If control is textbox, and is a user control, ignore the font change. This is done only when a tool box button is pressed and
            //the font is changed.
            if (TombstonePanel.Controls.Contains(CSharpTracker))
            {
                // ignore changes to the tombstone panel.
                return;
            }

            // BeginUpdate and EndUpdate batch the many style writes into one repaint.
            gridControl1.BeginUpdate();
            GridCurrentCell gridCurrCell = gridControl1.CurrentCell;

            GridHorizontalAlignment alignment = getGridAlignment(e.AlignmentType);
            // Column 0 is the row-header column: the change applies to every column, to the
            // headers when the current row is 1 and otherwise to the data rows plus the total
            // alignment.
            if (gridCurrCell.ColIndex == 0)
            {
                for (int i = 1; i <= gridControl1.ColCount; i++)
                {
                    if (gridCurrCell.RowIndex == 1)
                    {
                        gridControl1[1, i].Font.FontStyle = Model.GetFontStyles(e);
                        gridControl1[1, i].Font.Facename = e.FontFamily.Name;
                        gridControl1[1, i].Font.Size = e.Size;
                        gridControl1[1, i].HorizontalAlignment = alignment;
                    }
                    if (gridCurrCell.RowIndex != 1)
                    {
                        SetGridStyleInfo(i, e, eGridBase.RowData);
                        sumRow.Align(alignment, i);
                    }
                }
            }
            //header
            else if (gridCurrCell.RowIndex == 1)
            {
                // Header cell only: the single row-1 cell of the current column is restyled.
                gridControl1[1, gridCurrCell.ColIndex].Font.FontStyle = Model.GetFontStyles(e);
                gridControl1[1, gridCurrCell.ColIndex].Font.Facename = e.FontFamily.Name;
                gridControl1[1, gridCurrCell.ColIndex].Font.Size = e.Size;
                gridControl1[1, gridCurrCell.ColIndex].HorizontalAlignment = alignment;
            }
            //RowHeader font
            else if (gridCurrCell.RowIndex == 0)
            {
                // Row 0 is the column header: the whole column from row 1 down is restyled, and
                // the summary cell takes the font of the column's row-0 cell.
                SetGridStyleInfo(gridCurrCell.ColIndex, e, eGridBase.EntireColumn);
                sumRow.SetFont(gridControl1[0, gridCurrCell.ColIndex].Font, gridCurrCell.ColIndex);
                sumRow.Align(alignment, gridCurrCell.ColIndex);
            }
            else if (gridCurrCell.ColIndex == -1)
            {
                //totalRow
                sumRow.SetFont(ConvertToFontInfo(e), sumRow.ActiveColumn);
                sumRow.Align(alignment, sumRow.ActiveColumn);
            }
            else
            {
                // Any other cell is a data cell: the column style's alignment and rows 2 onward
                // are changed.
                gridControl1.ColStyles[gridCurrCell.ColIndex].HorizontalAlignment = alignment;
                SetGridStyleInfo(gridCurrCell.ColIndex, e, eGridBase.RowData);
                sumRow.SetFont(gridControl1[0, gridCurrCell.ColIndex].Font, gridCurrCell.ColIndex);
                sumRow.Align(alignment, gridCurrCell.ColIndex);
            }

            gridControl1.EndUpdate();
            this.gridControl1.Refresh();
        }

        /// <summary>
        /// Writes font and alignment into one column from the start row through the last row,
        /// clearing the column's read-only flag meanwhile. Afterwards the column is read-only again
        /// except the header cell, which stays editable. RowData starts at row 2, EntireColumn at
        /// row 1, and EntireRow or None at row 0.
        /// </summary>
        private void SetGridStyleInfo(int columnIndex, FontEventArgs e, eGridBase gridType)
        {
            gridControl1.ColStyles[columnIndex].ReadOnly = false;
            int rowIndex = 0;
            switch (gridType)
            {
                case eGridBase.RowData:
                    rowIndex = 2;
                    break;
                case eGridBase.EntireColumn:
                    rowIndex = 1;
                    break;
                case eGridBase.EntireRow:
                    break;
                case eGridBase.None:
                    break;

            }
            // The loop runs through RowCount, so the last sample row is restyled too.
            for (int i = rowIndex; i <= gridControl1.RowCount; i++)
            {
                gridControl1[i, columnIndex].Font.FontStyle = Model.GetFontStyles(e);
                gridControl1[i, columnIndex].Font.Facename = e.FontFamily.Name;
                gridControl1[i, columnIndex].Font.Size = e.Size;
                gridControl1[i, columnIndex].HorizontalAlignment = getGridAlignment(e.AlignmentType);
            }
            gridControl1.ColStyles[columnIndex].ReadOnly = true;
            gridControl1[1, columnIndex].ReadOnly = false;
        }

        /// <summary>
        /// Gets the properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_GridPropertyReceived(object sender, GridPropertyEventArgs e)
        {
            // displays grid header font editing.
            if (e.SelectedObject.GetType() == typeof(GridHeaderProperty))
            {
                // row 0 of sum row refers to row with header, which is first row of grid.
                if (((GridHeaderProperty)(e.SelectedObject)).ColumnIndex != 0)
                {
                    // A header property for column N is written onto grid cell (1, N).
                    GridHeaderProperty gridHeaderStyle = (GridHeaderProperty)(e.SelectedObject);
                    SetTextOnGrid(gridControl1[1, gridHeaderStyle.ColumnIndex], gridHeaderStyle);
                }
                else
                {
                    // ColumnIndex 0 redraws the summary grid instead of touching a grid header.
                    sumRow.RefreshSumGrid();
                }
            }
            else if (e.SelectedObject.GetType() == typeof(GridBaseProperty))
            {
                GridBaseProperty gridBaseProperty = (GridBaseProperty)e.SelectedObject;
                // Replaces the shared settings object itself rather than copying its values, so
                // later changes to that object are seen by AlternateRows and GetGridProperties.
                m_gridBaseProperty = gridBaseProperty;
                // Get the last row that has a alternate back color.
                AlternateRows(m_gridBaseProperty.AltRowCount);
            }
        }

        /// <summary>
        /// Builds a four-line tip of name, field, device type and stream type; the name is the
        /// resource string keyed by SourceDataColumn, falling back to DisplayName when no resource
        /// exists. With a null entity the tip is the current cell's value followed by the value of
        /// the cell below it.
        /// </summary>
        private string getToolTip(Entity stat)
        {
            StringBuilder sb = new StringBuilder();
            if (stat != null)
            {
                string culturedName = Resources.ResourceManager.GetString(stat.SourceDataColumn);
                if (culturedName == null || culturedName.Length <= 0)
                {
                    culturedName = stat.DisplayName;
                }

                sb.Append(Resources.ToolTipLabelName + ": ");
                sb.Append(culturedName);
                sb.Append(Environment.NewLine);
                sb.Append(Resources.ToolTipLabelField + ": ");
                sb.Append(stat.Field);
                sb.Append(Environment.NewLine);
                sb.Append(Resources.ToolTipLabelDeviceType + ": ");
                sb.Append(stat.DisplayDeviceType);
                sb.Append(Environment.NewLine);
                sb.Append(Resources.ToolTipLabelStreamType + ": ");
                sb.Append(stat.displayStreamType);
                sb.Append(Environment.NewLine);
            }
            else
            {
                sb.Append((gridControl1[gridControl1.CurrentCell.RowIndex, gridControl1.CurrentCell.ColIndex].CellValue).ToString());
                sb.Append(" ");
                sb.Append((gridControl1[gridControl1.CurrentCell.RowIndex + 1, gridControl1.CurrentCell.ColIndex].CellValue).ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Size and bold come from the header property; face name, style and italic come from this
        /// form's Font, and the text and background colour are copied as given.
        /// </summary>
        private void SetTextOnGrid(GridStyleInfo fsInfo, GridHeaderProperty ghs)
        {
            fsInfo.Font.Size = ghs.Font.Size;
            fsInfo.Font.Facename = this.Font.FontFamily.Name;
            fsInfo.Font.FontStyle = this.Font.Style;
            fsInfo.Font.Bold = ghs.Font.Bold;
            fsInfo.Font.Italic = this.Font.Italic;
            fsInfo.CellValue = ghs.Text;
            fsInfo.BackColor = ghs.BackColor;
        }

        /// <summary>
        /// Detail row: the expression is shown in brackets, e.g. "=Fields!Calls.Value" becomes
        /// "[=Fields!Calls.Value]", and an empty ReportItemValue leaves the cell empty.
        /// GetGridProperties and OnBuildExpressionReceived strip the brackets again, and
        /// gridControl1_CellsChanged and GetGridProperties look for the "[=" prefix.
        /// </summary>
        private void SetEntityExpressionColumn(int columnIndex, Entity entity)
        {
            string value = string.Empty;
            if (entity.ReportItemValue.Length > 0)
            {
                value = "[" + entity.ReportItemValue + "]";
            }
            ReportItem dataCell = null;
            // The bound check converts the grid index to the RDL index before comparing it with
            // the RDL count.
            if (ConvertGridColumnToRDL(columnIndex) < Model.RDLDocument.GetDataCells().Count)
            {
                dataCell = Model.RDLDocument.GetDataCell(ConvertGridColumnToRDL(columnIndex));
            }
            // DisplayMember and CellValue hold the same bracketed text; ValueMember holds the
            // display name.
            gridControl1[2, columnIndex].DisplayMember = value;
            gridControl1[2, columnIndex].CellValue = value;
            gridControl1[2, columnIndex].Tag = getTagObject(entity, dataCell);
            gridControl1[2, columnIndex].CellTipText = getToolTip(entity);
            gridControl1[2, columnIndex].ValueMember = entity.DisplayName;
            gridControl1[2, columnIndex].HorizontalAlignment = GridHorizontalAlignment.Center;
        }

        /// <summary>
        /// Header row: CellValue shows DisplayName while DisplayMember stores the Field, which
        /// GetGridProperties uses as the RDL item name and GetMaxBlankColumnNumber scans for
        /// blank-column numbers.
        /// </summary>
        private void SetEntityHeaderColumn(int columnIndex, Entity entity)
        {
            GridStyleInfo colHeaderStyle = new GridStyleInfo();
            colHeaderStyle.Text = entity.DisplayName;
            ReportItem headerDataCell = null;
            // The existing RDL header cell at columnIndex - 1 supplies the colour expression when
            // the RDL has that many header cells.
            if (ConvertGridColumnToRDL(columnIndex) < Model.RDLDocument.GetHeaderCells().Count)
            {
                headerDataCell = Model.RDLDocument.GetHeaderCell(ConvertGridColumnToRDL(columnIndex));
            }
            gridControl1[1, columnIndex].DisplayMember = entity.Field;
            gridControl1[1, columnIndex].CellValue = colHeaderStyle.Text;
            gridControl1[1, columnIndex].Tag = getTagObject(entity, headerDataCell);
            gridControl1[1, columnIndex].CellTipText = getToolTip(entity);
            gridControl1[1, columnIndex].ValueMember = entity.DisplayName;
            gridControl1[1, columnIndex].HorizontalAlignment = GridHorizontalAlignment.Center;
        }

        /// <summary>
        /// Placeholder rows show a type-based sample value and are made read-only.
        /// </summary>
        private void SetEntityDefaultColumn(int rowIndex, int columnIndex, Entity entity)
        {
            gridControl1[rowIndex, columnIndex].CellValue = SetDefaultValue(entity);
            gridControl1[rowIndex, columnIndex].HorizontalAlignment = GridHorizontalAlignment.Center;
            gridControl1[rowIndex, columnIndex].ReadOnly = true;
        }

        /// <summary>
        /// Grid column 1 is RDL item 0 because grid column 0 is the row header; e.g. grid column 4
        /// maps to RDL index 3.
        /// </summary>
        private int ConvertGridColumnToRDL(int columnIndex)
        {
            return (columnIndex - 1);
        }

        /// <summary>
        /// Each header, detail and total cell tag is a GridCell; the colour expression is copied
        /// from the RDL item's background colour when both item and style exist, a null colour
        /// becoming an empty string.
        /// </summary>
        private GridCell getTagObject(Entity entity, ReportItem reportItem)
        {
            GridCell gridCell = new GridCell();
            gridCell.Entity = entity;

            if ((reportItem != null) && (reportItem.Style != null))
            {
                gridCell.ColorExpression = (reportItem.Style.BackGroundColor == null) ? string.Empty : reportItem.Style.BackGroundColor;
            }
            return gridCell;
        }




        /// <summary>
        /// Rebuilds the grid from Model.SelectedColumns and Model.RDLDocument. Order matters: the
        /// grid is sized, the total row is created, columns are bound, then fonts, heights, banding
        /// and widths are applied, all inside one update batch.
        /// </summary>
        private void Model_LoadGridReceived(object sender, LoadFileEventArgs e)
        {   
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Every load action, including an open, forces en-US for the numeric conversions
                // that follow.
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");           
                }

                int totalCols = Model.SelectedColumns.Count;

                gridControl1.ResetGridBounds();
                gridControl1.BeginUpdate();
                // One grid column per selected column, and RowCount = 19 + 1 = 20: header row plus
                // sample rows.
                gridControl1.ColCount = totalCols;
                gridControl1.RowCount = sampleRowCount + 1;
                // The summary row must exist before binding, because FreezePane and
                // SetTotalRowSettings write into sumRow.
                CreateTotalRow();

                //This method (binding on open) has the following side effects:
                //1. Adds selected columns to a view level list (ifv)                
                ColumnEventArgs columnEventArgs = new ColumnEventArgs(Model.SelectedColumns);
                columnEventArgs.GridColumnPosition = 1; //always starts from beginning for open
                columnEventArgs.UpdateExistingGridColumns = true; //update existing entities that are no longer in the database
                columnEventArgs.IsNewColumn = false; //guard against side effects where column re-ordering incorrectly adds list of existing columns after last column
                // In bindGridColumns these values mean no column insertion and no total-row
                // rewrite, while headers, expressions and placeholders are rewritten from column 1
                // and RDL header settings are applied per column.
                Model.AddUpdateColumns(this, columnEventArgs);

                // colIndex is the 0-based RDL index and grid column colIndex + 1 receives the
                // styles. Each data cell's family, size with its unit stripped, weight and style
                // rebuild a Font for rows 2 onward, and the total cell's likewise for the summary
                // row.
                for (int colIndex = 0; colIndex < gridControl1.ColCount; colIndex++)
                {
                    FontEventArgs fe = new FontEventArgs(new GridHeaderProperty()
                    {
                        Font = new Font(
                        new FontFamily(Model.RDLDocument.GetDataCell(colIndex).Style.FontFamily),
                        (float)(Utility.RemoveUnit(Model.RDLDocument.GetDataCell(colIndex).Style.FontSize)),
                        global::jaltaRen.RDL.Utility.GetFontStyleFromRDLFormat(Model.RDLDocument.GetDataCell(colIndex).Style.FontWeight, Model.RDLDocument.GetDataCell(colIndex).Style.FontStyle))
                    }.Font);
                    fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(Model.RDLDocument.GetDataCell(colIndex).Style.TextAlign);

                    SetGridStyleInfo(colIndex + 1, fe, eGridBase.RowData);

                    GridHeaderProperty ghs = new GridHeaderProperty();
                    ghs.Font = new Font(
                        new FontFamily(Model.RDLDocument.GetTotalDataCell(colIndex).Style.FontFamily),
                        (float)(Utility.RemoveUnit(Model.RDLDocument.GetTotalDataCell(colIndex).Style.FontSize)),
                        global::jaltaRen.RDL.Utility.GetFontStyleFromRDLFormat(Model.RDLDocument.GetTotalDataCell(colIndex).Style.FontWeight, Model.RDLDocument.GetTotalDataCell(colIndex).Style.FontStyle)
                        );
                    SetTotalRowSettings(colIndex + 1, ghs.ConvertToFontInfo());
                }

                // A saved detail height in inches is converted to pixels and applied to every row
                // from 2 down through SetRowHeight.
                if (Model.RDLDocument.GetDataHeight() != string.Empty)
                {
                    SetRowHeight(global::jaltaRen.RDL.Utility.ConvertInchesToPixel(Model.RDLDocument.GetDataHeight()), 2);
                }

                sumRow.SiteSummaryRow();
                // Banding colours come from the RDL when it has data sections, otherwise the grid
                // uses a single colour.
                FillPropertySettings();

                // Column widths from the entities and a fitted header height are applied only when
                // opening a file.
                if (e.FileAction == eFileAction.Open)
                {
                    SmartAutoFitColumns();
                }
            }
            finally
            {
                // Runs on success or failure: ends the update batch, repaints and restores the
                // caller's culture.
                gridControl1.EndUpdate();
                this.Refresh();
                gridControl1.Refresh();
                Thread.CurrentThread.CurrentCulture = oldCulture;
                // Warns without stopping when more than 26 * 26 = 676 columns are selected; the
                // count is appended to the message.
                if (Model.SelectedColumns.Count > 26 * 26)
                {
                    MessageBox.Show(Resources.TooMuchData + " " + Model.SelectedColumns.Count, Resources.TooMuchData_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The total-row font comes from the caller, while alignment is read from the RDL total
        /// cell at colIndex - 1.
        /// </summary>
        private void SetTotalRowSettings(int colIndex, GridFontInfo gridFontInfo)
        {
            sumRow.SetFont(gridFontInfo, colIndex);

            GridHorizontalAlignment align = Utility.ConvertToHorizontalAlignment(Model.RDLDocument.GetTotalDataCell(colIndex - 1).Style.TextAlign);
            sumRow.Align(align, colIndex);
        }

        /// <summary>
        /// Sets grid column i + 1 to the width of selected column i, then grows header row 1 to fit
        /// wrapped text.
        /// </summary>
        private void SmartAutoFitColumns()
        {
            for (int i = 0; i < Model.SelectedColumns.Count; i++)
            {
                gridControl1.ColWidths[i + 1] = (int)(Model.SelectedColumns[i].ColumnWidth);
            }
            gridControl1.RowHeights.ResizeToFit(GridRangeInfo.Row(1), GridResizeToFitOptions.IncludeCellsWithWrapText);
        }

        /// <summary>
        /// Colours the 19 sample rows (grid rows 2 to 20) in bands: alternator rows of
        /// RowBackColor, then the same number of AltRowBackColor, repeating. For alternator 2 the
        /// rows come out primary, primary, alt, alt, primary and so on, because alternateCountCtr
        /// reaches rowAlternator (3) after two alternate rows and both counters reset.
        /// </summary>
        private void AlternateRows(int alternator)
        {
            int rowAlternator = 1;
            int alternateCountCtr = 1;

            this.gridControl1.Refresh();
            // Special case alternator set to zero - alternate color not displayed - set the alternate color as the primary color
            if (alternator == 0)
            {
                m_gridBaseProperty.AltRowBackColor = m_gridBaseProperty.RowBackColor;
            }
            for (int i = 1; i <= sampleRowCount; ++i)
            {
                // With alternator 0 this test never passes, so every row takes the alternate
                // colour, which the step above has just set equal to the primary one.
                if (rowAlternator <= alternator)
                {
                    gridControl1.RowStyles[i + 1].BackColor = m_gridBaseProperty.RowBackColor;
                    rowAlternator++;
                }
                else
                {
                    gridControl1.RowStyles[i + 1].BackColor = m_gridBaseProperty.AltRowBackColor;
                    alternateCountCtr++;
                    if (alternateCountCtr == rowAlternator)
                    {
                        rowAlternator = 1;
                        alternateCountCtr = 1;
                    }
                }
            }
            // Row colours only affect the designer view; SetDetailCellsColor carries the banding
            // into the detail cells' colour expressions for the report.
            SetDetailCellsColor(alternator);
        }

        /// <summary>
        /// Builds one alternating-colour expression from the shared count and the two colours as
        /// HTML strings, then writes it into each detail (row 2) tag whose current expression is
        /// already of the alternating kind; any other conditional colour is kept.
        /// </summary>
        private void SetDetailCellsColor(int alternator)
        {
            // This does not affect totals (row 2) color.
            string exp = RDL.ColorExpression.ConvertToExpression(
                m_gridBaseProperty.AltRowCount,
                ColorTranslator.ToHtml(m_gridBaseProperty.RowBackColor),
                ColorTranslator.ToHtml(m_gridBaseProperty.AltRowBackColor));
            for (int j = 1; j <= gridControl1.ColCount; j++)
            {
                // never overwrite an expression - we get some existing values from the reportdefinition in which CF can be not only the 
                // alternating type.
                if (jaltaRen.RDL.ColorExpression.IsAlternateColor((gridControl1[2, j].Tag as GridCell).ColorExpression))
                {
                    (gridControl1[2, j].Tag as GridCell).ColorExpression = exp;
                }
            }
        }

        /// <summary>
        /// Reads primary and alternate colours as hex strings from the report style and the count
        /// from the first data section; without data sections the grid falls back to a single
        /// colour through AlternateRows(0).
        /// </summary>
        private void FillPropertySettings()
        {
            if (Model.RDLDocument.DataSections.Count > 0)
            {
                m_gridBaseProperty.AltRowBackColor = global::jaltaRen.RDL.Utility.HexStringToColor(Model.RDLDocument.GetStyle().AltBackGroundColor);
                m_gridBaseProperty.RowBackColor = global::jaltaRen.RDL.Utility.HexStringToColor(Model.RDLDocument.GetStyle().BackGroundColor);
                m_gridBaseProperty.AltRowCount = Model.RDLDocument.DataSections[0].GetStyle().AltRowCount;
                AlternateRows(m_gridBaseProperty.AltRowCount);
            }
            else
            {
                AlternateRows(0);
            }
        }

        /// <summary>
        /// Clicking a total cell clears the header selection, records the column and parks the
        /// grid's current cell at (-1, -1); Model_FontChangeReceived and OnBuildExpressionReceived
        /// treat that position as the total row being selected.
        /// </summary>
        private void sumRow_CellClick(object sender, GridCellClickEventArgs e)
        {
            RemoveTracker();
            sumRow.ActiveColumn = e.ColIndex;

            gridControl1.CurrentCell.SetPositionNoActivate(-1, -1);
            // Column 0 of the summary row has no total, so the toolbar and property panel are
            // updated only for real columns.
            if (e.ColIndex > 0)
            {
                GridHeaderProperty ghs = new GridHeaderProperty(sumRow.summaryGrid.GetViewStyleInfo(1, e.ColIndex), e.ColIndex);
                FontEventArgs fe = new FontEventArgs(ghs.Font);
                fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(sumRow.summaryGrid[1, e.ColIndex].HorizontalAlignment.ToString());
                Model.SetFontToolBar(sender, fe);

                Model.GridPropertyChanged(sender, new GridPropertyEventArgs(gridControl1[e.RowIndex, e.ColIndex]));
            }
            Model.ToggleButtons(sender, new GUIButtonsEventArgs(gridControl1));
        }

        /// <summary>
        /// Creates a fresh summary row on each load, taking its values from the RDL total cells in
        /// selection order and its styles from bold clones of each grid column style, so the
        /// bolding does not reach the grid columns themselves.
        /// </summary>
        private void CreateTotalRow()
        {
            sumRow = new GridSummaryRow();
            //DO NOT use others CellClick here, it is a funny bug.
            sumRow.CellClick += new GridSummaryRow.CellClickHandler(sumRow_CellClick);
            // Sized by ColCount but filled for SelectedColumns.Count; the load handler sets the
            // two equal just before calling this.
            object[] arrays = new object[gridControl1.ColCount];
            int i = 0;
            for (int colIndex = 0; colIndex < Model.SelectedColumns.Count; colIndex++)
            {
                arrays[i++] = Model.RDLDocument.GetTotalDataCell(colIndex).Value;
            }

            GridStyleInfo[] summaryGridStyleInfo = new GridStyleInfo[gridControl1.ColCount];
            for (int i2 = 0; i2 < gridControl1.ColCount; i2++)
            {
                summaryGridStyleInfo[i2] = new GridStyleInfo((GridStyleInfoStore)((StyleInfoStore)gridControl1.ColStyles[i2 + 1].Store).Clone());
                summaryGridStyleInfo[i2].Font.Bold = true;
            }
            sumRow.WireSummaryRow(gridControl1, arrays, summaryGridStyleInfo);
        }

        /// <summary>
        /// Applies one RDL header cell (index colIndex - 1) to grid column colIndex: width in
        /// points converted to pixels, the header height once at column 1, font, alignment and
        /// freezing. Columns beyond the RDL header count are left as they are.
        /// </summary>
        private void LoadGridSettings(int colIndex)
        {
            GridHeaderProperty ghs = new GridHeaderProperty();

            if (Model.RDLDocument.GetHeaderCells().Count > (colIndex - 1))
            {
                gridControl1.ColWidths[colIndex] = (int)(global::jaltaRen.RDL.Utility.ConvertPointToPixel(Model.RDLDocument.GetColumnWidth(colIndex - 1)));
                if ((Model.RDLDocument.GetHeaderHeight() != string.Empty) && colIndex == 1)
                {
                    gridControl1.RowHeights[1] = global::jaltaRen.RDL.Utility.ConvertInchesToPixel(Model.RDLDocument.GetHeaderHeight());
                }

                ghs.Font = new Font(
                    new FontFamily(Model.RDLDocument.GetHeaderCell(colIndex - 1).Style.FontFamily),
                    (float)(Utility.RemoveUnit(Model.RDLDocument.GetHeaderCell(colIndex - 1).Style.FontSize)),
                    global::jaltaRen.RDL.Utility.GetFontStyleFromRDLFormat(Model.RDLDocument.GetHeaderCell(colIndex - 1).Style.FontWeight, Model.RDLDocument.GetHeaderCell(colIndex - 1).Style.FontStyle)
                    );
                gridControl1[1, colIndex].Font = ghs.ConvertToFontInfo();
                gridControl1[1, colIndex].HorizontalAlignment = Utility.ConvertToHorizontalAlignment(Model.RDLDocument.GetHeaderCell(colIndex - 1).Style.TextAlign);

                // Each fixed column calls FreezePane with its own index, so the frozen pane ends
                // at the last fixed column processed; with columns 1 and 2 fixed, the final call
                // freezes through column 2.
                if (Model.RDLDocument.GetFixedHeader(colIndex - 1))
                {
                    FreezePane(colIndex);
                }
            }
        }

        /// <summary/>
        private void Model_AddTrackerReceived(object sender, TrackerEventArgs e)
        {
            AddToPageHeaderTracker(e.Control);
        }

        /// <summary>
        /// Drops a list of entities on the grid: the column under the cursor sets insertion at
        /// colIndex + 1, and the insertion and validation run inside one update batch. Each dropped
        /// item must be an Entity for the foreach cast to succeed.
        /// </summary>
        private void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            List<object> entityList = e.Data.GetData(typeof(List<object>)) as List<object>;
            Point point = this.gridControl1.PointToClient(Control.MousePosition);
            int rowIndex, colIndex;
            // Drops that land outside any cell are ignored.
            if (this.gridControl1.PointToRowCol(point, out rowIndex, out colIndex))
            {
                gridControl1.BeginUpdate();

                EntityList el = new EntityList();
                foreach (Entity entity in entityList)
                {
                    el.Add(entity);
                }
                ColumnEventArgs columnEventArgs = new ColumnEventArgs(el);
                columnEventArgs.GridColumnPosition = colIndex + 1;
                Model.AddUpdateColumns(this, columnEventArgs);

                Model.ValidateData(sender, e);
                gridControl1.EndUpdate();
                gridControl1.Refresh();
            }
        }

        /// <summary>
        /// Accepts only List&lt;object&gt; payloads over a cell, highlighting the hovered column as
        /// the drop target; anything else shows the no-drop effect.
        /// </summary>
        private void gridControl1_DragOver(object sender, DragEventArgs e)
        {
            bool flag = true;
            if (e.Data.GetDataPresent(typeof(List<object>)))
            {
                int iRow, iCol;
                Point point = this.gridControl1.PointToClient(Control.MousePosition);
                gridControl1.Selections.SelectRange(GridRangeInfo.Col(g_prevColSelected), false);

                if (gridControl1.PointToRowCol(point, out iRow, out iCol))
                {
                    gridControl1.Selections.SelectRange(GridRangeInfo.Col(iCol), true);
                    g_prevColSelected = iCol;
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }

            if (flag)
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Puts a control on the header panel: hooks c_Click for selection, forces left-to-right,
        /// builds a yellow tooltip whose header is the resource string "&lt;Name&gt;_ToolTip" and
        /// whose body is the control's text, and reruns validation.
        /// </summary>
        private void AddToPageHeaderTracker(Control c)
        {
            c.Click += new EventHandler(c_Click);
            c.RightToLeft = RightToLeft.No;
            ToolTipInfo tt = new ToolTipInfo();
            tt.BackColor = Color.LightYellow;
            tt.Footer.Hidden = true;
            tt.Separator = false;
            tt.Header.Text = Resources.ResourceManager.GetString(c.Name + "_ToolTip");
            tt.Body.Text = c.Text;
            Trace.WriteLine(string.Format("Widget name {0} at position {3}, {4}: header text {1} body text {2} ", c.Name, tt.Header.Text, tt.Body.Text, c.Location.X, c.Location.Y));
            // Added to the panel and brought to front so it draws above earlier header controls.
            TombstonePanel.Controls.Add(c);
            c.BringToFront();
            superToolTip.SetToolTip(c, tt);
            Model.ValidateBegin(this, new EventArgs());
            Model.ValidateData(this, new EventArgs());
        }

        /// <summary>
        /// Selects a header control: the tracker is replaced by a new one around it, and the font
        /// toolbar and buttons are synced to the clicked control.
        /// </summary>
        private void c_Click(object sender, EventArgs e)
        {
            // This must be done whenever an object is clicked.
            Control ctrl = (Control)sender;
            ctrl.BringToFront();
            ctrl.Capture = false;

            // this tracker will remove its self when it loses focus
            RemoveTracker();

            // The previous tracker was disposed by RemoveTracker, so each click creates a new one.
            CSharpTracker = new RectTracker(ctrl, TombstonePanel);
            // causing problems on drag because this ends up being called, and comps die while trying to draw..
            // added the if clause to the tracker.
            CSharpTracker.Leave += new EventHandler(CSharpTracker_Leave);
            CSharpTracker.MouseUp += new MouseEventHandler(CSharpTracker_MouseUp);
            TombstonePanel.Controls.Add(CSharpTracker);
            CSharpTracker.BringToFront();
            CSharpTracker.Draw();
            // set the tab on the font ribbon to match the font of the clicked control, and the alignment.
            FontEventArgs fe = new FontEventArgs(ctrl.Font);
            // Alignment comes from TextBox.TextAlign or from a Label's content alignment; any
            // other control keeps the FontEventArgs default.
            if (sender is TextBox)
            {
                fe.AlignmentType = ((TextBox)sender).TextAlign;
            }
            else if (typeof(Label) == sender.GetType())
            {
                fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(((Label)sender).TextAlign.ToString());
            }
            // Moves the grid's current cell to row 0, column -1 without activating it, so no grid
            // cell stays current while a header control is selected.
            gridControl1.CurrentCell.SetCurrentCellNoActivate(0, -1);
            Model.PageHeaderControlClicked(sender, EventArgs.Empty);
            Model.SetFontToolBar(sender, fe);
            Model.ToggleButtons(sender, new GUIButtonsEventArgs(ctrl));
        }

        private void CSharpTracker_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Deselects the header control passed as sender: raises it, releases capture, removes the
        /// tracker and resets the font toolbar to its font. The cast requires sender to be a
        /// Control.
        /// </summary>
        private void Model_DeActivateControlReceived(object sender, EventArgs e)
        {
            // This must be done whenever an object is clicked.
            Control ctrl = (Control)sender;
            ctrl.BringToFront();
            ctrl.Capture = false;

            // this tracker will remove its self when it loses focus
            this.RemoveTracker();
            Model.SetFontToolBar(sender, new FontEventArgs(ctrl.Font));
        }

        /// <summary>
        /// Detaches the selection tracker when it is on the panel. An empty text box losing
        /// selection is reported to the model as a deletion, so blank header text boxes do not
        /// survive deselection. Grid selection is cleared and buttons reset in every case.
        /// </summary>
        private void RemoveTracker()
        {

            // if the tracker was added to the control, remove it.
            if (TombstonePanel.Controls.Contains(CSharpTracker))
            {
                TombstonePanel.Controls.Remove(CSharpTracker);
                if ((CSharpTracker.Control is TextBox) && string.IsNullOrEmpty(CSharpTracker.Control.Text))

                {
                    Model.DeletingControl(this, new TrackerEventArgs(CSharpTracker.Control));
                }
                // Events are unhooked before disposal so the disposed tracker receives no further
                // input.
                CSharpTracker.UnHookEvent();
                CSharpTracker.Dispose();
            }
            this.gridControl1.Selections.Clear();
            Model.ToggleButtons(this, new GUIButtonsEventArgs(null));
        }

        /// <summary>
        /// Expects a GroupViewItem whose Tag is the header's control name and whose Text is its
        /// caption; drop coordinates arrive in screen space and are converted to panel coordinates.
        /// Any failure is logged, not shown.
        /// </summary>
        private void TombstonePanel_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                GroupViewItem groupViewItem = (GroupViewItem)e.Data.GetData("GroupViewItemDataFormat");
                Point clientPoint = TombstonePanel.PointToClient(new Point(e.X, e.Y));
                AddHeader((string)groupViewItem.Tag, groupViewItem.Text, clientPoint.X, clientPoint.Y);
                Model.AddedPageHeader(sender, new PageHeaderEventArgs((string)groupViewItem.Tag, groupViewItem.Text));
            }
            catch (Exception ex)
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "Document:TombstonePanel_DragDrop", "Exception Occured while trying to drop a page header onto the panel:" + ex.ToString()));
            }
        }

        /// <summary>
        /// Creates a header pair: a bold, right-aligned text box named controlName showing
        /// controlText at (X, Y), and a bordered label named controlName + "_value" to its right
        /// that shows the value expression for that header. Model_DeletedControlReceived relies on
        /// this naming to delete both together.
        /// </summary>
        public void AddHeader(string controlName, string controlText, int X, int Y)
        {
            TombstoneTextBox tb = new TombstoneTextBox();
            tb.Location = new Point(X, Y);
            tb.Text = controlText;
            tb.Name = controlName;
            tb.BackColor = Color.White;
            tb.Multiline = true;
            tb.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            tb.Size = Utility.SizeControl(tb);
            tb.TextAlign = HorizontalAlignment.Right;
            Model.PageHeaderFields.Add(tb);

            AddToPageHeaderTracker(tb);

            Label lb = new Label();
            // Labels for headers right of x = 400 sit 136 px from the text box, others 114 px;
            // e.g. X = 500 puts the label at 636.
            if (X > 400)
            {
                lb.Location = new Point(X + 136, Y);
            }
            else
            {
                lb.Location = new Point(X + 114, Y);
            }
            // Known header names get an RDL parameter expression as their value text; ReportTitle
            // uses the model's report name, and unknown names a localized "value" resource.
            switch (controlName)
            {
                case "SiteTitle":
                    lb.Text = "=Parameters!Site.Value";
                    break;
                case "ReportTitle":
                    lb.Text = Model.ReportName;
                    break;
                case "CreatedByTitle":
                    lb.Text = "=Parameters!ZENVAFENUser.Value";
                    break;
                case "CreateDateTitle":
                    lb.Text = "=Parameters!CreateDate.Value";
                    break;
                case "DateRangeTitle":
                    lb.Text = "=FormatDateTime(Parameters!StartDate.Value, DateFormat.ShortDate) + \" - \" + FormatDateTime(Parameters!EndDate.Value, DateFormat.ShortDate)";
                    break;
                case "DeviceTitle":
                    lb.Text = "=Parameters!FKDevice_Display.Value";
                    break;
                default:
                    lb.Text = global::jaltaRen.Reporting.Properties.Resources.ResourceManager.GetString("value");
                    break;
            }
            lb.Name = controlName + "_value";
            lb.Font = new Font("Verdana", 8.25F, FontStyle.Regular);
            lb.BackColor = Color.White;
            lb.Enabled = true;
            lb.Size = Utility.SizeControl(lb);
            lb.BorderStyle = BorderStyle.Fixed3D;
            lb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AddToPageHeaderTracker(lb);
            // The text box joins PageHeaderFields before its tracker wiring and the label after,
            // so both end up in the list.
            Model.PageHeaderFields.Add(lb);
        }

        /// <summary>
        /// A drag is accepted only when it carries GroupViewItemDataFormat, the format
        /// TombstonePanel_DragDrop reads.
        /// </summary>
        private void TombstonePanel_DragEnter(object sender, DragEventArgs e)
        {
            bool accept = true;
            if (!e.Data.GetDataPresent("GroupViewItemDataFormat"))
            {
                accept = false;
            }
            if (!accept)
            {
                e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Right-clicks are left to the context menu. Clicking row 0 selects the whole column, row
        /// 1 of column 0 selects the header row, and column 0 below that selects all sample rows;
        /// clicks on header or data cells sync the font toolbar to that cell.
        /// </summary>
        private void gridControl1_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.MouseEventArgs.Button != MouseButtons.Right)
            {
                RemoveTracker();
                GridCurrentCell gridCurrCell = gridControl1.CurrentCell;

                //clicked on grid header cell with valid column
                if (e.RowIndex == 0 && e.ColIndex != 0)
                {
                    gridControl1.Selections.Add(GridRangeInfo.Col(e.ColIndex));
                    gridCurrCell.MoveTo(e.RowIndex, e.ColIndex);
                }
                //clicked on Row Header Grid Cell
                else if (e.RowIndex == 1 && e.ColIndex == 0)
                {
                    gridControl1.Selections.Add(GridRangeInfo.Row(e.RowIndex));
                    gridCurrCell.MoveTo(e.RowIndex, e.ColIndex);
                }

                //clicked on row header column           
                else if (e.RowIndex > 1 && e.ColIndex == 0)
                {
                    // Rows 2 to 20 are the sample rows once a load has set RowCount to 20.
                    gridControl1.Selections.Add(GridRangeInfo.Rows(2, 20));

                }
                else if (gridCurrCell.RowIndex == 1)
                {
                    // Header cell: besides syncing the toolbar, the column and the detail row
                    // below it are recorded.
                    GridHeaderProperty ghs = new GridHeaderProperty(gridControl1[gridCurrCell.RowIndex, gridCurrCell.ColIndex], gridCurrCell.ColIndex);
                    FontEventArgs fe = new FontEventArgs(ghs.Font);
                    fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(gridControl1[gridCurrCell.RowIndex, gridCurrCell.ColIndex].HorizontalAlignment.ToString());
                    Model.SetFontToolBar(sender, fe);
                    currentColIndexSelected = gridCurrCell.ColIndex;
                    currentRowIndexSelected = gridCurrCell.RowIndex + 1;
                }
                else if (gridCurrCell.RowIndex > 1)
                {
                    GridHeaderProperty ghs = new GridHeaderProperty(gridControl1[gridCurrCell.RowIndex, gridCurrCell.ColIndex], gridCurrCell.ColIndex);
                    FontEventArgs fe = new FontEventArgs(ghs.Font);
                    fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(gridControl1[gridCurrCell.RowIndex, gridCurrCell.ColIndex].HorizontalAlignment.ToString());
                    Model.SetFontToolBar(sender, fe);

                }

                // Property panel and buttons are refreshed for every click that is not a
                // right-click.
                Model.GridPropertyChanged(sender, new GridPropertyEventArgs(gridCurrCell));
                Model.ToggleButtons(sender, new GUIButtonsEventArgs(gridControl1));
            }
        }

        /// <summary>
        /// Add a blank column - note this has a side effect on the document MaxBlankNumber property
        /// </summary>        
        public EntityList AddBlankColumn()
        {
            // Builds a one-entity list for an empty string column named blankColumn_textbox_N, N
            // from GetMaxBlankColumnNumber; both calls return the same N because nothing changes
            // the grid between them, e.g. with blankColumn_textbox_2 present both names end in 3.
            Entity newColumn = new Entity();            
            newColumn.DisplayName = string.Empty;
            newColumn.SourceDataColumn = "blankColumn_textbox_" + GetMaxBlankColumnNumber();
            newColumn.Field = "blankColumn_textbox_" + GetMaxBlankColumnNumber();
            // This width becomes the grid column width when bindGridColumns inserts the column.
            newColumn.ColumnWidth = 50;
            newColumn.SourceDataType = "System.String";
            EntityList el = new EntityList();            
            el.Add(newColumn);
            return el;
        }        

        /// <summary>
        /// Freeze Pane menu clicked
        /// </summary>        
        private void tsMenuFreeze_Click(object sender, EventArgs e)
        {
            Model.FreezeColumn(sender, e);
        }

        /// <summary>
        /// Add blank column menu clicked
        /// </summary>        
        private void tsMenuAddColumn_Click(object sender, EventArgs e)
        {
            // Position is one right of the current column; with no current cell or column 0 it
            // stays -1, which bindGridColumns turns into current column + 1 (column 1 when the
            // current column is 0) or an append when the current column is -1.
            ColumnEventArgs cea = new ColumnEventArgs(AddBlankColumn());
            GridCurrentCell gridCurrCell = gridControl1.CurrentCell;
            int position = -1;
            if (gridCurrCell != null)
            {
                if (gridCurrCell.ColIndex > 0)
                {
                    position = gridCurrCell.ColIndex + 1;
                }
            }
            cea.GridColumnPosition = position;
            Model.AddUpdateColumns(sender, cea);
        }

        private void tsDeleteColumn_Click(object sender, EventArgs e)
        {
            // Empty args: OnDeleteSelectedColumns ignores its event args and reads the grid
            // selection.
            Model.DeleteSelectedColumns(sender, new ColumnEventArgs());
        }

        // Tab index changed
        private void tabControlAdv1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            // The form must sit at least two levels inside a container, since Parent.Parent is
            // dereferenced without a check.
            this.Parent.Parent.UseWaitCursor = true;//We cannot use WaitCursor as the Syncusion Grid flickers -so user fry to 
            //display a busy image when loading a large data set greater than 5MB. Also, wait cursor does not apply to grid / syncusion 
            //objects
            if (args.NewSelectedIndex == 1)
            {
                // Tab index 1 is Preview: the preview is loaded and DocumentIndex set to 1; any
                // other index returns to Design, sets DocumentIndex to 0 and refreshes the header
                // tooltips.
                Model.ToggleButtons(sender, new GUIButtonsEventArgs(eActiveButtons.Preview));
                Model.LoadingPreview(sender, new PreviewEventArgs());
                Model.DocumentIndex = 1;
                Model.SelectedTabChanged(eActiveButtons.Preview);
            }
            else
            {
                Model.ToggleButtons(sender, new GUIButtonsEventArgs(eActiveButtons.Design));
                Model.DocumentIndex = 0;
                UpdateToolTips();
                Model.SelectedTabChanged(eActiveButtons.Design);
            }
            this.Parent.Parent.UseWaitCursor = false;//We cannot use WaitCursor as the Syncusion Grid flickers -so user fry to 
            //display a busy image when loading a large data set greater than 5MB. Also, wait cursor does not apply to grid / syncusion 
            //objects
        }

        /// <summary>
        /// Saves the grid into the RDL under en-US, restoring the culture in finally even when a
        /// step throws: the grid becomes the Main and Total tables, then the model's command text
        /// is written to both data sets.
        /// </summary>
        private void Model_SaveGridPropertiesReceived(object sender, EventArgs e)
        {
            //HACK: setting the culture so conversion to doubles work. It is reset below after.
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
            //needed to bring in the values of last cell into the rendering.
            if (gridControl1 != null)
            {
                gridControl1.EndEdit();
            }

            Model.RDLDocument.SaveGridProperties(this.GetGridProperties());
            string cmdText = Model.GetCommandText();
            Model.RDLDocument.SetDataSet(cmdText);
            Model.RDLDocument.SetDataSetTotal(cmdText);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }
        }

        /// <summary>
        /// Pass-through to the shared colour settings object, so setting it changes what
        /// AlternateRows and GetGridProperties use.
        /// </summary>
        public Color AltRowColor
        {
            get { return m_gridBaseProperty.AltRowBackColor; }
            set { m_gridBaseProperty.AltRowBackColor = value; }
        }

        public Color PrimaryRowColor
        {
            get { return m_gridBaseProperty.RowBackColor; }
            set { m_gridBaseProperty.RowBackColor = value; }
        }

        /// <summary>
        /// Alternation count of the banding, not the grid's row count.
        /// </summary>
        public int RowCount
        {
            get { return m_gridBaseProperty.AltRowCount; }
            set { m_gridBaseProperty.AltRowCount = value; }
        }


        /// <summary>
        /// Height of the current row when its index is below the number of explicit height entries,
        /// otherwise of header row 1, and 0 when the grid has no height entries; it prefills the
        /// row-height dialog.
        /// </summary>
        public int RowHeight()
        {
            if (gridControl1.RowHeightEntries.Count > 0)
            {
                if (gridControl1.CurrentCell.RowIndex < gridControl1.RowHeightEntries.Count)
                {
                    return gridControl1.RowHeights[gridControl1.CurrentCell.RowIndex];
                }
                else
                    return gridControl1.RowHeights[1];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Width of the current column, or 0 when there is no current column (-1).
        /// </summary>
        public int SelectedColumnWidth()
        {
            if (gridControl1.CurrentCell.ColIndex != -1)
            {
                return gridControl1.ColWidths[gridControl1.CurrentCell.ColIndex];
            }
            else
            {
                return 0;
            }
        }

        public void LoadTabIndex(int index)
        {
            tabControlAdv.SelectedIndex = index;
        }

        /// <summary>
        /// Top of the Total table in inches: Main's top plus its header height plus its first
        /// detail row height, units stripped; e.g. 0.01in + 0.25in + 0.2in gives "0.46in". A part
        /// that fails to parse counts as 0, and parsing uses the current culture, which the save
        /// handler has set to en-US.
        /// </summary>
        private string getTotalTableTop(Table tbMain)
        {
            string tableTop = tbMain.Top.Replace("in", "");
            string tableHeight = tbMain.TableHeader.Height.Replace("in", "");
            string tableRowHeight = tbMain.TableDetail.TableRows[0].Height.Replace("in", "");

            double ttop = 0.0, hgtHeader = 0.0, hgtDetail = 0.0;
            double.TryParse(tableTop, out ttop);
            double.TryParse(tableHeight, out hgtHeader);
            double.TryParse(tableRowHeight, out hgtDetail);

            return (ttop + hgtHeader + hgtDetail).ToString() + ("in");
        }
        /// <summary>
        /// Converts the grid into two RDL tables: "Main" on data set ReportData, with one header
        /// item and one detail item per column, and "Total" on ReportTotalData, with one item per
        /// column taken from the summary row. With fewer than 14 columns, empty padding columns are
        /// appended so the report reaches a minimum width.
        /// </summary>
        private List<IData> GetGridProperties()
        {
            double widthInPixel = 0.0;
            List<global::jaltaRen.RDL.IData> items = new List<global::jaltaRen.RDL.IData>();
            Table tbMain = new Table();
            tbMain.DataSetName = "ReportData";
            tbMain.Name = "Main";
            tbMain.Top = "0.01in";
            tbMain.TableColumn = new List<TableColumn>();
            // Header height is set only when the grid has more than the header row.
            if (gridControl1.RowCount > 1)
            {
                tbMain.TableHeader.Height = global::jaltaRen.RDL.Utility.ConvertToInches(gridControl1.RowHeights[1]);
            }
            tbMain.TableHeader.ReportItems = new List<ReportItem>();
            Table tbTotal = new Table();
            // A new Table may start without detail rows, so one is created before its item list is
            // replaced.
            if (tbTotal.TableDetail.TableRows.Count == 0)
            {
                TableRow row = new TableRow();
                tbTotal.TableDetail.TableRows.Add(row);
            }
            tbTotal.TableDetail.TableRows[0].ReportItems = new List<ReportItem>();

            if (gridControl1.RowCount > 1)
            {
                tbTotal.TableHeader.Height = global::jaltaRen.RDL.Utility.ConvertToInches(sumRow.summaryGrid.GetRowHeight(1));
            }

            // Column i is marked FixedHeader when i - 1 < FrozenCount, so FrozenCount 2 marks i =
            // 1 and 2, matching the columns FreezePane froze.
            for (int i = 1; i <= gridControl1.ColStyles.Count; i++)
            {
                TableColumn tb = new TableColumn();
                if (i - 1 < gridControl1.Cols.FrozenCount)
                {
                    tb.FixedHeader = true;
                }
                // The width is stored in points as text and also summed into widthInPixel for the
                // padding step, parsed with en-US.
                tb.Width = global::jaltaRen.RDL.Utility.ConvertPixelToPoint(gridControl1.ColWidths[i]).ToString();
                widthInPixel += Convert.ToDouble(tb.Width, m_defaultCulture);
                tbMain.TableColumn.Add(tb);
                ReportItem ri = new ReportItem();
                // Header text with no field name and no expression below gets a generated
                // blank-column name so the RDL item is named; calculated columns, whose detail
                // starts with "[=", are left alone.
                if (gridControl1[1, i].DisplayMember.ToString().Length <= 0 &&
                    (gridControl1[1, i].CellValue).ToString().Length > 0 &&
                    !((gridControl1[2, i].CellValue).ToString().StartsWith("[=")))
                {
                    gridControl1[1, i].DisplayMember = "blankColumn_textbox_" + GetMaxBlankColumnNumber();
                }
                // Header, detail and total items share the name from DisplayMember; the total adds
                // a "_total" suffix.
                ri.Name = gridControl1[1, i].DisplayMember;
                ri.Value = (string)(gridControl1[1, i].CellValue);
                StyleType st = new StyleType();
                ri.Style = Model.RDLDocument.GetStyles(st);
                ri.Style.FontFamily = gridControl1[1, i].Font.Facename;
                ri.Style.FontSize = gridControl1[1, i].Font.Size + "pt";
                // Bold maps to weight "700", anything else to "0".
                ri.Style.FontWeight = gridControl1[1, i].Font.Bold ? "700" : "0";
                ri.Style.FontStyle = gridControl1[1, i].Font.Italic ? "Italic" : "Normal";
                ri.Style.TextAlign = gridControl1[1, i].HorizontalAlignment.ToString();
                ri.Style.BackGroundColor = (gridControl1[1, i].Tag as GridCell).ColorExpression;
                tbMain.TableHeader.ReportItems.Add(ri);

                //detail value...
                ReportItem ritem = new ReportItem();
                ritem.Name = ri.Name;
                // Brackets added by SetEntityExpressionColumn are removed, e.g.
                // "[=Fields!Calls.Value]" becomes "=Fields!Calls.Value".
                ritem.Value = gridControl1[2, i].CellValue.ToString().Replace("[", "").Replace("]", "");

                ritem.Style = Model.RDLDocument.GetStyles(st);
                ritem.Style.FontFamily = gridControl1[2, i].Font.Facename;
                ritem.Style.FontSize = gridControl1[2, i].Font.Size + "pt";
                ritem.Style.FontWeight = gridControl1[2, i].Font.Bold ? "700" : "0";
                ritem.Style.FontStyle = gridControl1[2, i].Font.Italic ? "Italic" : "Normal";
                ritem.Style.TextAlign = gridControl1[2, i].HorizontalAlignment.ToString();

                //set the format of the value in the report.
                ritem.FormatType = SetFormatType(gridControl1[1, i]);
                ritem.Style.BackGroundColor = (gridControl1[2, i].Tag as GridCell).ColorExpression;
                if (tbMain.TableDetail.TableRows.Count == 0)
                {
                    TableRow row = new TableRow();
                    tbMain.TableDetail.TableRows.Add(row);
                }
                // The detail height is read from row 5, one of the uniform sample rows, and is
                // rewritten on each pass.
                tbMain.TableDetail.TableRows[0].Height = global::jaltaRen.RDL.Utility.ConvertToInches(gridControl1.GetRowHeight(5));    // Detail row
                tbMain.TableDetail.TableRows[0].ReportItems.Add(ritem);

                ReportItem ritem2 = new ReportItem();
                ritem2.Name = gridControl1[1, i].DisplayMember + "_total";
                ritem2.Value = sumRow.summaryGrid[1, i].CellValue.ToString();
                ritem2.Style = Model.RDLDocument.GetStyles(st);
                ritem2.Style.FontFamily = sumRow.summaryGrid[1, i].Font.Facename;
                ritem2.Style.FontSize = sumRow.summaryGrid[1, i].Font.Size + "pt";
                ritem2.Style.FontWeight = sumRow.summaryGrid[1, i].Font.Bold ? "700" : "0";
                ritem2.Style.FontStyle = sumRow.summaryGrid[1, i].Font.Italic ? "Italic" : "Normal";
                ritem2.Style.TextAlign = sumRow.summaryGrid[1, i].HorizontalAlignment.ToString();
                ritem2.Style.BackGroundColor = (sumRow.summaryGrid[1, i].Tag as GridCell).ColorExpression;
                // Recomputed for every column from the same inputs, so the value written on the
                // last pass is the one kept.
                tbTotal.Top = getTotalTableTop(tbMain);
                tbTotal.TableHeader.ReportItems.Add(ritem2);
            }
            //adds as many empty column headers as we can fit into the page...
            if (gridControl1.ColCount < 14)
            {
                // Padding columns are added until there are 14, sharing equally whatever width
                // remains below 792; e.g. 4 columns totalling 392 leave 400 / 10 = 40 per padding
                // column. At or above 792 each padding column is 105 wide.
                int colCnt = gridControl1.ColCount;
                double adjustColWidth = 0;
                if (792.0 > widthInPixel)
                {
                    adjustColWidth = (792.0 - widthInPixel) / (14 - gridControl1.ColCount);
                }
                else
                {
                    adjustColWidth = 105;
                }

                // keep adding columns until the page width is 792 at 8 inches wide - at that point we begin another page.
                while (colCnt < 14)
                {
                    TableColumn tb = new TableColumn();
                    tb.Width = adjustColWidth.ToString();
                    tbMain.TableColumn.Add(tb);
                    ReportItem ri = new ReportItem();
                    // Utility.NextBlankNumber is incremented once for the header name and again
                    // for the total name, so the two never share a number.
                    ri.Name = "ColReqdForMinReportWidth_" + (++Utility.NextBlankNumber).ToString();
                    ri.Value = string.Empty;
                    StyleType st = new StyleType();
                    ri.Style = Model.RDLDocument.GetStyles(st);
                    ri.Style.TextAlign = HorizontalAlignment.Center.ToString();
                    tbMain.TableHeader.ReportItems.Add(ri);
                    // The same item object is added to both the header row and the detail row.
                    tbMain.TableDetail.TableRows[0].ReportItems.Add(ri);

                    ReportItem ritem = new ReportItem();
                    ritem.Name = "ColReqdForMinReportWidth" + (++Utility.NextBlankNumber).ToString() + "_total";
                    // The total item shares the header item's Style instance, so the alignment
                    // write applies to both.
                    ritem.Style = ri.Style;
                    ritem.Style.TextAlign = HorizontalAlignment.Center.ToString();
                    ritem.Value = string.Empty;
                    tbTotal.TableHeader.ReportItems.Add(ritem);
                    colCnt++;
                }
            }

            // Banding colours and count come from the shared settings object.
            tbMain.Style.AltBackGroundColor = global::jaltaRen.RDL.Utility.ConvertToHexColor(m_gridBaseProperty.AltRowBackColor);
            tbMain.Style.AltRowCount = m_gridBaseProperty.AltRowCount;
            tbMain.Style.BackGroundColor = global::jaltaRen.RDL.Utility.ConvertToHexColor(m_gridBaseProperty.RowBackColor);

            tbTotal.DataSetName = "ReportTotalData";
            tbTotal.Name = "Total";
            tbTotal.TableColumn = new List<TableColumn>();
            // Total's column list is Main's list itself, so both tables have the same widths and
            // fixed-header flags.
            tbTotal.TableColumn = tbMain.TableColumn;

            items.Add(tbMain);
            items.Add(tbTotal);
            return items;
        }

        /// <summary>
        /// Placeholder text for sample rows by data type: "00:00:00" for time-span expressions and
        /// DateTime, "0.0" for Decimal, and "0" for Integer, String, unknown or missing types. A
        /// null entity is logged and yields an empty string.
        /// </summary>
        private string SetDefaultValue(global::jaltaRen.RDL.Entity entity)
        {
            string val = string.Empty;
            if (entity == null)
            {
                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Information, "Document:SetDefaultValue", "dataType for the Entity is null"));
                return val;
            }

            //special handling for time conversions.
            if (entity.ReportItemValue.StartsWith("=Code.FormatTimeSpanAsHHMMSS"))
            {
                val = "00:00:00";
            }
            else
            {
                if (entity.SourceDataType == null)
                {
                    val = "0";
                }
                else if (entity.SourceDataType.Equals("System.Decimal", StringComparison.OrdinalIgnoreCase))
                {
                    val = "0.0";
                }
                else if (entity.SourceDataType.Equals("System.DateTime", StringComparison.OrdinalIgnoreCase))
                {
                    // this is the case when displaying scheduleadherence but again no support formulas to convert to hh:mm:ss yet.
                    val = "00:00:00";
                }
                else if (entity.SourceDataType.Equals("System.Integer", StringComparison.OrdinalIgnoreCase))
                {
                    val = "0";
                }
                else if (entity.SourceDataType.Equals("System.String", StringComparison.OrdinalIgnoreCase))
                {
                    val = "0";
                }
                else
                {
                    val = "0";
                }
            }
            return val;
        }

        /// <summary>
        /// Maps the header cell's entity type name, compared case-insensitively, to a report
        /// format: Decimal to Number, Integer to Integer, DateTime to DateTime, and String, unknown
        /// or missing types to String. The cell's Tag must be a GridCell holding an Entity.
        /// </summary>
        private FormatType SetFormatType(GridStyleInfo gdiSelected)
        {
            FormatType ft = FormatType.String;

            Entity entity = (gdiSelected.Tag as GridCell).Entity;
            if (entity.SourceDataType != null)
            {

                if (entity.SourceDataType.Equals("System.Decimal", StringComparison.OrdinalIgnoreCase))
                {
                    ft = FormatType.Number;
                }
                else if (entity.SourceDataType.Equals("System.String", StringComparison.OrdinalIgnoreCase))
                {
                    ft = FormatType.String;
                }
                else if (entity.SourceDataType.Equals("System.Integer", StringComparison.OrdinalIgnoreCase))
                {
                    ft = FormatType.Integer;
                }
                else if (entity.SourceDataType.Equals("System.Datetime", StringComparison.OrdinalIgnoreCase))
                {
                    ft = FormatType.DateTime;
                }
                else
                {
                    ft = FormatType.String; // default
                }
            }
            else
            {
                ft = FormatType.String; //default
            }
            return ft;
        }


        // Frames the value.
        private string FormatValue(GridStyleInfo gdiSelected)
        {
            string val = string.Empty;

            Entity entity = (gdiSelected.Tag as GridCell).Entity;
            if (entity.SourceDataType != null)
            {
                if (!entity.Field.StartsWith("="))
                {
                    if (entity.SourceDataType.Equals("System.Decimal", StringComparison.OrdinalIgnoreCase))
                    {
                        val = "=FormatNumber(Fields!" + gdiSelected.DisplayMember + ".Value,2)";
                    }
                    else if (entity.SourceDataType.Equals("System.String", StringComparison.OrdinalIgnoreCase))
                    {
                        val = "=Fields!" + gdiSelected.DisplayMember + ".Value";
                    }
                    else if (entity.SourceDataType.Equals("System.Integer", StringComparison.OrdinalIgnoreCase))
                    {
                        val = "=Fields!" + gdiSelected.DisplayMember + ".Value";
                    }
                    else
                    {
                        val = "=Fields!" + gdiSelected.DisplayMember + ".Value";
                    }
                }
                else
                {
                    val = entity.Field;
                }
            }
            else
            {
                val = "=Fields!" + gdiSelected.DisplayMember + ".Value";
            }

            return val;
        }

        /// <summary>
        /// Current column -1 or 0 fits every column from 0 to ColCount; any other column is fitted
        /// alone, counting wrapped text.
        /// </summary>
        private void autoFitColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridCurrentCell gridCurrCell = gridControl1.CurrentCell;

            if (gridCurrCell.ColIndex == -1 || gridCurrCell.ColIndex == 0)
            {
                gridControl1.ColWidths.ResizeToFit(GridRangeInfo.Cols(0, gridControl1.ColCount), GridResizeToFitOptions.IncludeCellsWithWrapText);
            }
            else
            {
                gridControl1.ColWidths.ResizeToFit(GridRangeInfo.Col(gridCurrCell.ColIndex), GridResizeToFitOptions.IncludeCellsWithWrapText);
            }
        }

        private void Model_AutoFitReceived(object sender, GridPropertyEventArgs e)
        {
            // SelectedObject carries a boxed bool here; false does nothing.
            bool isAutoFit = (bool)(e.SelectedObject);
            if (isAutoFit)
            {
                autoFitColumnToolStripMenuItem_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// The menu opens only for a current cell outside header row 1. Freeze and Unfreeze swap
        /// visibility on whether the current column equals the frozen count; delete and width are
        /// disabled on column 0, and a read-only entity disables delete.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((gridControl1.CurrentCell != null) && (gridControl1.CurrentCell.RowIndex != 1))
            {
                if (contextMenuStrip.SourceControl is GridControl)
                {
                    GridControl gc = contextMenuStrip.SourceControl as GridControl;
                    tsMenuUnFreeze.Visible = (gc.CurrentCell.ColIndex == gridControl1.Cols.FrozenCount);
                    tsMenuFreeze.Visible = !(gc.CurrentCell.ColIndex == gridControl1.Cols.FrozenCount);
                    // Convert.ToBoolean on an int is false only for 0, the row-header column.
                    tsDeleteColumn.Enabled = Convert.ToBoolean(gc.CurrentCell.ColIndex);
                    tsColumnWidth.Enabled = Convert.ToBoolean(gc.CurrentCell.ColIndex);

                    if ((gridControl1[1, gc.CurrentCell.ColIndex].Tag != null) && (gridControl1[1, gc.CurrentCell.ColIndex].Tag as GridCell).Entity != null)
                    {
                        Entity entity = (gridControl1[1, gc.CurrentCell.ColIndex].Tag as GridCell).Entity;
                        tsDeleteColumn.Enabled = (!entity.ReadOnly);
                    }

                    RemoveTracker();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void tsMenuUnFreeze_Click(object sender, EventArgs e)
        {
            Model.UnFreezeColumn(sender, new System.ComponentModel.HandledEventArgs(true));
        }

        private void TombstonePanel_MouseUp_1(object sender, MouseEventArgs e)
        {
            this.RemoveTracker();
        }

        /// <summary>
        /// Unsubscribes from the model first so its events no longer reach this form, then resets
        /// the buttons to the start-up state.
        /// </summary>
        private void Document_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnHookEvents();
            Model.ToggleButtons(sender, new GUIButtonsEventArgs(eActiveButtons.StartUp));
        }

        public void SetRowHeight(int rowHeight)
        {
            SetRowHeight(rowHeight, this.gridControl1.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Row 1 is sized alone, and any other row index resizes every row from 2 to RowCount so
        /// the sample rows stay uniform; -1 does nothing.
        /// </summary>
        public void SetRowHeight(int rowHeight, int rowIndex)
        {
            if (rowIndex != -1)
            {
                if (rowIndex == 1)
                {
                    gridControl1.SetRowHeight(1, 1, rowHeight);
                }
                else
                {
                    gridControl1.SetRowHeight(2, gridControl1.RowCount, rowHeight);
                }
            }
        }

        /// <summary>
        /// Writes the width at the grid's current column index.
        /// </summary>
        public void SetcolumnWidth(int columnWidth)
        {
            gridControl1.ColWidths[gridControl1.CurrentCell.ColIndex] = columnWidth;
        }

        /// <summary>
        /// Dialog prefilled with RowHeight(); on OK the new height goes through the row rules of
        /// SetRowHeight.
        /// </summary>
        private void tsRowHeight_Click(object sender, EventArgs e)
        {
            RowHeight rowHeightNew = new RowHeight(RowHeight());
            if (rowHeightNew.ShowDialog() == DialogResult.OK)
            {
                SetRowHeight(rowHeightNew.NewHeightValue);
            }
        }

        private void tsColumnWidth_Click(object sender, EventArgs e)
        {
            ColumnWidth cw = new ColumnWidth(SelectedColumnWidth());
            if (cw.ShowDialog() == DialogResult.OK)
            {
                SetcolumnWidth(cw.NewWidthValue);
            }
        }

        /// <summary>
        /// After a resize with the current cell outside row 0, the height is re-applied through
        /// SetRowHeight so resizing one sample row resizes them all; the nested change event this
        /// raises finds the height already applied and stops there.
        /// </summary>
        private void gridControl1_RowHeightsChanged(object sender, GridRowColSizeChangedEventArgs e)
        {
            if (gridControl1.CurrentCell.RowIndex != 0)
            {
                int iOffset = this.gridControl1.CurrentCell.Grid.GetRowHeight(e.From);
                if (e.SavedValues[0] != iOffset)
                {
                    SetRowHeight(iOffset, e.From);
                }
                Model.GridPropertyChanged(sender, new GridPropertyEventArgs(gridControl1.CurrentCell));
            }
        }

        /// <summary>
        /// Cancels a width change aimed only at column 0, the row-header column.
        /// </summary>
        private void gridControl1OnColWidthsChanging(object sender, GridRowColSizeChangingEventArgs e)
        {
            if (e.From == e.To && e.To == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Re-applies the current column's width through SetcolumnWidth when it differs from the
        /// saved value, then notifies the property panel even when there is no current column.
        /// </summary>
        private void gridControl1_ColWidthsChanged(object sender, GridRowColSizeChangedEventArgs e)
        {
            if (gridControl1.CurrentCell.ColIndex != -1)
            {
                int iOffset = this.gridControl1.CurrentCell.Grid.GetColWidth(gridControl1.CurrentCell.ColIndex);

                if (e.SavedValues[0] != iOffset)
                {
                    SetcolumnWidth(iOffset);
                }
            }
            Model.GridPropertyChanged(sender, new GridPropertyEventArgs(gridControl1.CurrentCell));
        }

        private void gridControl1_RowHeightsChanging(object sender, GridRowColSizeChangingEventArgs e)
        {
            // Row heights cannot change while the current cell is in row 0.
            if (gridControl1.CurrentCell.RowIndex == 0)
            {
                e.Cancel = true;
            }
        }

        private void gridControl1_ResizingRows(object sender, GridResizingRowsEventArgs e)
        {
            // A double-click auto-fit that would collapse a row to zero height is cancelled.
            if ((e.Reason == GridResizeCellsReason.DoubleClick) && (e.Height == 0))
            {
                e.Cancel = true;
            }
        }

        private void gridControl1_ResizingColumns(object sender, GridResizingColumnsEventArgs e)
        {
            // A double-click auto-fit that would collapse a column to zero width is cancelled.
            if ((e.Reason == GridResizeCellsReason.DoubleClick) && (e.Width == 0))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// With a current grid column, opens the expression editor on that column's detail text
        /// with brackets stripped and, on OK, turns each selected column into a calculated entity
        /// copy; otherwise, with a current summary cell, the summary row builds its own expression.
        /// </summary>
        private void OnBuildExpressionReceived(object sender, AddExpressionEventArgs e)
        {
            if (gridControl1.CurrentCell.ColIndex != -1)
            {
                Expression exp = new Expression();
                exp.Fields = Model.AvailableColumns;
                exp.ExpressionValue = gridControl1[2, gridControl1.CurrentCell.ColIndex].CellValue.ToString().Replace("[", "").Replace("]", "");
                if (exp.ShowDialog() == DialogResult.OK)
                {
                    GridRangeInfoList gridrangeInfoList;
                    gridControl1.CurrentCell.Grid.Selections.GetSelectedRanges(out gridrangeInfoList, true);
                    EntityList entityList = new EntityList();
                    Entity entity = null;
                    // One calculated entity per selected range, looked up through the range's left
                    // column.
                    foreach (GridRangeInfo item in gridrangeInfoList)
                    {
                        //always use row 1 for a look up of the column field entity for our new calculated column
                        entity = (gridControl1[1, item.Left].Tag as GridCell).Entity;  //Get the entity or our new calculated column            
                        Entity calculatedEntity = entity.Copy();
                        // An unchanged expression leaves the copy as it is; it is still added to
                        // the list.
                        if (entity.Field != exp.ExpressionValue)
                        {
                            // Blank and padding columns get a new field name "CalculatedColumn_N",
                            // N being Utility.NextBlankNumber before the post-increment.
                            if (entity.Field.Length <= 0 || entity.Field.StartsWith("ColReqdForMinReportWidth"))
                            {
                                calculatedEntity.SourceDataColumn = "CalculatedColumn_" + Utility.NextBlankNumber++.ToString();
                                calculatedEntity.Field = calculatedEntity.SourceDataColumn;
                            }
                            calculatedEntity.ReportItemValue = exp.ExpressionValue;
                            // The total wraps each field reference in Sum: "=Fields!A.Value +
                            // Fields!B.Value" becomes "=Sum(Fields!A.Value) +
                            // Sum(Fields!B.Value)".
                            calculatedEntity.TotalReportItemValue = calculatedEntity.ReportItemValue.Replace("Fields!", "Sum(Fields!").Replace(".Value", ".Value)");
                            //We want our new colulmn to be added to the data list enabling further expressions created against the new column.
                            calculatedEntity.EntityType = eEntityType.Calculated;
                            calculatedEntity.SourceDataTable = "Calculated Column";
                            calculatedEntity.StatType = StatType.Value;
                            calculatedEntity.StreamType = StreamType.None;
                            //If the display name if different from the original (eg user has renamed the column) set the new display name
                            if (entity.DisplayName != gridControl1[1, gridControl1.CurrentCell.ColIndex].CellValue.ToString())
                            {
                                calculatedEntity.DisplayName = gridControl1[1, gridControl1.CurrentCell.ColIndex].CellValue.ToString();
                            }
                        }
                        entityList.Add(calculatedEntity);
                    }

                    // Sent as an in-place update of the current column: UpdateExistingGridColumns
                    // true and IsNewColumn false mean bindGridColumns inserts no column and
                    // rewrites rows starting at that column.
                    ColumnEventArgs cea = new ColumnEventArgs(entityList);
                    cea.UpdateExistingGridColumns = true;
                    cea.GridColumnPosition = gridControl1.CurrentCell.ColIndex;
                    cea.IsNewColumn = false;
                    cea.IsExpression = true;
                    Model.AddUpdateColumns(this, cea);
                }
            }
            else if (sumRow.summaryGrid.CurrentCell.ColIndex != -1)
            {
                sumRow.Expression_Click(sender, e);
            }
        }

        private void tsExpression_Click(object sender, EventArgs e)
        {
            this.Model.BuildExpression();
        }

        //add column onto the right
        private void boundColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Insertion starts right of the current column, or after the last column when there is
            // none (-1); e.g. current column 2 of 5 gives 3, none gives 6. The dialog receives
            // this position.
            GridCurrentCell gridCurrCell = gridControl1.CurrentCell;
            int totalGridColumns = gridControl1.ColCount;
            int startGridColumn = gridCurrCell.ColIndex > -1 ? gridCurrCell.ColIndex + 1 : totalGridColumns + 1;

            //In bindings, entities are added to ReportViewerData.inputInfo. This is the source of information when inserting columns into the grid 
            ColumnSelector cse = new ColumnSelector();
            cse.StartGridPosition = startGridColumn;
            cse.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Support
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Document));
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvDesign = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.gridControl1 = new Document.MyGridControl();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuUnFreeze = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuFreeze = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuAddColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.boundColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unboundColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeleteColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.autoFitColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsColumnWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRowHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExpression = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.ScrollingPanel = new System.Windows.Forms.Panel();
            this.TombstonePanel = new System.Windows.Forms.Panel();
            this.tabPageAdvPreview = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.previewReport1 = new jaltaRen.Reporting.PreviewReport();
            this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
            this.tabControlAdv.SuspendLayout();
            this.tabPageAdvDesign.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.ScrollingPanel.SuspendLayout();
            this.tabPageAdvPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.BackColor = System.Drawing.SystemColors.Control;
            this.tabControlAdv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tabControlAdv.Controls.Add(this.tabPageAdvDesign);
            this.tabControlAdv.Controls.Add(this.tabPageAdvPreview);
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.FocusOnTabClick = false;
            this.tabControlAdv.HotTrack = true;
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.RotateTextWhenVertical = true;
            this.tabControlAdv.SizeMode = Syncfusion.Windows.Forms.Tools.TabSizeMode.FillToRight;
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(211)))), ((int)(((byte)(247)))));
            this.tabControlAdv.ThemesEnabled = true;
            this.tabControlAdv.SelectedIndexChanging += new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.tabControlAdv1_SelectedIndexChanging);
            // 
            // tabPageAdvDesign
            // 
            this.tabPageAdvDesign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(211)))), ((int)(((byte)(247)))));
            this.tabPageAdvDesign.Controls.Add(this.panelGrid);
            this.tabPageAdvDesign.Controls.Add(this.panelHeader);
            resources.ApplyResources(this.tabPageAdvDesign, "tabPageAdvDesign");
            this.tabPageAdvDesign.Name = "tabPageAdvDesign";
            this.tabPageAdvDesign.TabBackColor = System.Drawing.Color.White;
            this.tabPageAdvDesign.ThemesEnabled = false;
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.Color.AliceBlue;
            this.panelGrid.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDragSelectedCols = true;
            this.gridControl1.AllowDrop = true;
            resources.ApplyResources(this.gridControl1, "gridControl1");
            gridBaseStyle1.Name = "Row Header";
            gridBaseStyle1.StyleInfo.BaseStyle = "Header";
            gridBaseStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle2.Name = "Column Header";
            gridBaseStyle2.StyleInfo.BaseStyle = "Header";
            gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle3.Name = "Standard";
            gridBaseStyle3.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridBaseStyle4.Name = "Header";
            gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle4.StyleInfo.CellType = "Header";
            gridBaseStyle4.StyleInfo.Font.Bold = true;
            gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridBaseStyle4.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.gridControl1.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
            gridBaseStyle1,
            gridBaseStyle2,
            gridBaseStyle3,
            gridBaseStyle4});
            this.gridControl1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip;
            this.gridControl1.DefaultGridBorderStyle = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Custom;
            this.gridControl1.ExcelLikeCurrentCell = true;
            this.gridControl1.ExcelLikeSelectionFrame = true;
            this.gridControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridControl1.Name = "gridControl1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 7F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle2.StyleInfo.Font.Bold = false;
            gridRangeStyle2.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle2.StyleInfo.Font.Italic = false;
            gridRangeStyle2.StyleInfo.Font.Size = 7F;
            gridRangeStyle2.StyleInfo.Font.Strikeout = false;
            gridRangeStyle2.StyleInfo.Font.Underline = false;
            gridRangeStyle2.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle3.StyleInfo.Font.Bold = false;
            gridRangeStyle3.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle3.StyleInfo.Font.Italic = false;
            gridRangeStyle3.StyleInfo.Font.Size = 7F;
            gridRangeStyle3.StyleInfo.Font.Strikeout = false;
            gridRangeStyle3.StyleInfo.Font.Underline = false;
            gridRangeStyle3.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle4.StyleInfo.Font.Bold = false;
            gridRangeStyle4.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle4.StyleInfo.Font.Italic = false;
            gridRangeStyle4.StyleInfo.Font.Size = 7F;
            gridRangeStyle4.StyleInfo.Font.Strikeout = false;
            gridRangeStyle4.StyleInfo.Font.Underline = false;
            gridRangeStyle4.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle5.StyleInfo.Font.Bold = false;
            gridRangeStyle5.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle5.StyleInfo.Font.Italic = false;
            gridRangeStyle5.StyleInfo.Font.Size = 7F;
            gridRangeStyle5.StyleInfo.Font.Strikeout = false;
            gridRangeStyle5.StyleInfo.Font.Underline = false;
            gridRangeStyle5.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle6.StyleInfo.Font.Bold = false;
            gridRangeStyle6.StyleInfo.Font.Facename = "Microsoft Sans Serif";
            gridRangeStyle6.StyleInfo.Font.Italic = false;
            gridRangeStyle6.StyleInfo.Font.Size = 7F;
            gridRangeStyle6.StyleInfo.Font.Strikeout = false;
            gridRangeStyle6.StyleInfo.Font.Underline = false;
            gridRangeStyle6.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
            gridRangeStyle7.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.ScrollBar);
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(2, 10);
            gridRangeStyle8.StyleInfo.CellType = "FormulaCell";
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.gridControl1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
            this.gridControl1.RowCount = 30;
            this.gridControl1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 24)});
            this.gridControl1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentGridMetrics;
            this.gridControl1.SmartSizeBox = false;
            this.gridControl1.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.gridControl1_CellClick);
            this.gridControl1.ColWidthsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler(this.gridControl1_ColWidthsChanged);
            this.gridControl1.ColWidthsChanging += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangingEventHandler(this.gridControl1OnColWidthsChanging);
            this.gridControl1.ResizingColumns += new Syncfusion.Windows.Forms.Grid.GridResizingColumnsEventHandler(this.gridControl1_ResizingColumns);
            this.gridControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragOver);
            this.gridControl1.ResizingRows += new Syncfusion.Windows.Forms.Grid.GridResizingRowsEventHandler(this.gridControl1_ResizingRows);
            this.gridControl1.RowHeightsChanged += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangedEventHandler(this.gridControl1_RowHeightsChanged);
            this.gridControl1.RowHeightsChanging += new Syncfusion.Windows.Forms.Grid.GridRowColSizeChangingEventHandler(this.gridControl1_RowHeightsChanging);
            this.gridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuUnFreeze,
            this.tsMenuFreeze,
            this.tsMenuAddColumn,
            this.tsDeleteColumn,
            this.autoFitColumnToolStripMenuItem,
            this.tsColumnWidth,
            this.tsRowHeight,
            this.tsExpression});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsMenuUnFreeze
            // 
            this.tsMenuUnFreeze.Name = "tsMenuUnFreeze";
            resources.ApplyResources(this.tsMenuUnFreeze, "tsMenuUnFreeze");
            this.tsMenuUnFreeze.Click += new System.EventHandler(this.tsMenuUnFreeze_Click);
            // 
            // tsMenuFreeze
            // 
            this.tsMenuFreeze.Name = "tsMenuFreeze";
            resources.ApplyResources(this.tsMenuFreeze, "tsMenuFreeze");
            this.tsMenuFreeze.Click += new System.EventHandler(this.tsMenuFreeze_Click);
            // 
            // tsMenuAddColumn
            // 
            this.tsMenuAddColumn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.boundColumnToolStripMenuItem,
            this.unboundColumnToolStripMenuItem});
            this.tsMenuAddColumn.Name = "tsMenuAddColumn";
            resources.ApplyResources(this.tsMenuAddColumn, "tsMenuAddColumn");
            // 
            // boundColumnToolStripMenuItem
            // 
            this.boundColumnToolStripMenuItem.Name = "boundColumnToolStripMenuItem";
            resources.ApplyResources(this.boundColumnToolStripMenuItem, "boundColumnToolStripMenuItem");
            this.boundColumnToolStripMenuItem.Click += new System.EventHandler(this.boundColumnToolStripMenuItem_Click);
            // 
            // unboundColumnToolStripMenuItem
            // 
            this.unboundColumnToolStripMenuItem.Name = "unboundColumnToolStripMenuItem";
            resources.ApplyResources(this.unboundColumnToolStripMenuItem, "unboundColumnToolStripMenuItem");
            this.unboundColumnToolStripMenuItem.Click += new System.EventHandler(this.tsMenuAddColumn_Click);
            // 
            // tsDeleteColumn
            // 
            this.tsDeleteColumn.Name = "tsDeleteColumn";
            resources.ApplyResources(this.tsDeleteColumn, "tsDeleteColumn");
            this.tsDeleteColumn.Click += new System.EventHandler(this.tsDeleteColumn_Click);
            // 
            // autoFitColumnToolStripMenuItem
            // 
            this.autoFitColumnToolStripMenuItem.Name = "autoFitColumnToolStripMenuItem";
            resources.ApplyResources(this.autoFitColumnToolStripMenuItem, "autoFitColumnToolStripMenuItem");
            this.autoFitColumnToolStripMenuItem.Click += new System.EventHandler(this.autoFitColumnToolStripMenuItem_Click);
            // 
            // tsColumnWidth
            // 
            this.tsColumnWidth.Name = "tsColumnWidth";
            resources.ApplyResources(this.tsColumnWidth, "tsColumnWidth");
            this.tsColumnWidth.Click += new System.EventHandler(this.tsColumnWidth_Click);
            // 
            // tsRowHeight
            // 
            this.tsRowHeight.Name = "tsRowHeight";
            resources.ApplyResources(this.tsRowHeight, "tsRowHeight");
            this.tsRowHeight.Click += new System.EventHandler(this.tsRowHeight_Click);
            // 
            // tsExpression
            // 
            this.tsExpression.Name = "tsExpression";
            resources.ApplyResources(this.tsExpression, "tsExpression");
            this.tsExpression.Click += new System.EventHandler(this.tsExpression_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.AliceBlue;
            this.panelHeader.Controls.Add(this.ScrollingPanel);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // ScrollingPanel
            // 
            resources.ApplyResources(this.ScrollingPanel, "ScrollingPanel");
            this.ScrollingPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.ScrollingPanel.Controls.Add(this.TombstonePanel);
            this.ScrollingPanel.Name = "ScrollingPanel";
            // 
            // TombstonePanel
            // 
            this.TombstonePanel.AllowDrop = true;
            this.TombstonePanel.BackColor = System.Drawing.Color.White;
            this.TombstonePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.TombstonePanel, "TombstonePanel");
            this.TombstonePanel.Name = "TombstonePanel";
            this.TombstonePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.TombstonePanel_DragDrop);
            this.TombstonePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TombstonePanel_MouseUp_1);
            this.TombstonePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.TombstonePanel_DragEnter);
            // 
            // tabPageAdvPreview
            // 
            this.tabPageAdvPreview.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAdvPreview.Controls.Add(this.previewReport1);
            resources.ApplyResources(this.tabPageAdvPreview, "tabPageAdvPreview");
            this.tabPageAdvPreview.Name = "tabPageAdvPreview";
            this.tabPageAdvPreview.TabBackColor = System.Drawing.Color.White;
            this.tabPageAdvPreview.ThemesEnabled = false;
            // 
            // previewReport1
            // 
            resources.ApplyResources(this.previewReport1, "previewReport1");
            this.previewReport1.Name = "previewReport1";
            // 
            // Document
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Borders = new System.Windows.Forms.Padding(0);
            this.Controls.Add(this.tabControlAdv);
            this.KeyPreview = true;
            this.Name = "Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Document_FormClosing);
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageAdvDesign.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.ScrollingPanel.ResumeLayout(false);
            this.tabPageAdvPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Public Nested Types
        public class MyGridControl : GridControl
        {
            protected override bool ProcessDialogKey(Keys keyData)
            {
                // Allow Italic by pressing Ctrl+I first.
                if (keyData == (Keys.Control | Keys.I) && (ModifierKeys & Keys.Control) != 0)
                {
                    // Font and alignment are read from the current cell and italic is inverted;
                    // the change goes to the model's FontChange and the font toolbar is updated
                    // with the new flags.
                    GridCurrentCell gridCurrCell = this.CurrentCell;
                    GridHeaderProperty ghs = new GridHeaderProperty(this[gridCurrCell.RowIndex, gridCurrCell.ColIndex],
                                                       gridCurrCell.ColIndex);
                    FontEventArgs fe = new FontEventArgs(ghs.Font);
                    fe.Italic = !ghs.Font.Italic;
                    fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(this[gridCurrCell.RowIndex, gridCurrCell.ColIndex].HorizontalAlignment.ToString());
                    jaltaRen.Reporting.Models.DesignerModel.Instance().FontChange(this, fe);
                    jaltaRen.Reporting.Models.DesignerModel.Instance().SetFontToolBar(this, new FontEventArgs(fe.Bold, fe.Italic, fe.FontFamily, fe.Size));
                    // Returning true marks the key as handled so the grid does not process it
                    // further.
                    return true;
                }
                else if (keyData == (Keys.Control | Keys.B) && (ModifierKeys & Keys.Control) != 0)
                {
                    // Allow Bold by pressing Ctrl+B first.
                    GridCurrentCell gridCurrCell = this.CurrentCell;
                    GridHeaderProperty ghs = new GridHeaderProperty(this[gridCurrCell.RowIndex, gridCurrCell.ColIndex],
                                                       gridCurrCell.ColIndex);
                    FontEventArgs fe = new FontEventArgs(ghs.Font);
                    fe.Bold = !ghs.Font.Bold;
                    fe.AlignmentType = Utility.ConvertToWinHorizontalAlignment(this[gridCurrCell.RowIndex, gridCurrCell.ColIndex].HorizontalAlignment.ToString());
                    jaltaRen.Reporting.Models.DesignerModel.Instance().FontChange(this, fe);
                    jaltaRen.Reporting.Models.DesignerModel.Instance().SetFontToolBar(this, new FontEventArgs(fe.Bold, fe.Italic, fe.FontFamily, fe.Size));
                    return true;
                }
                // All other keys keep the grid's default handling.
                return base.ProcessDialogKey(keyData);
            }
        }
        #endregion

    }
}

/*
 * Keeps a list of checked rows for a DevExpress GridView and shows that list as a check-box column
 * added as the view's last column. Assigning View detaches from the old view and attaches to the
 * new one, which creates the column and hooks the view's click and custom-draw events. Clicks
 * toggle a single row, a whole group or every row. The cell, header and row-style handlers then
 * repaint from the same list. Each change of a row's state can raise OnItemCheckedChanged with the
 * underlying DataRow.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace jaltaRen.WinForms.CustomControls
{
    public class GridCheckMarksSelection
    {
        /// <summary>
        /// Null until Attach succeeds; Detach sets it back to null, and the View setter's
        /// inequality test relies on that.
        /// </summary>
        protected GridView view;
        /// <summary>
        /// Holds the row objects returned by GetRow, not row handles; membership is found by
        /// IndexOf, a linear scan on each check.
        /// </summary>
        protected ArrayList selection;
        private GridColumn column;
        private RepositoryItemCheckEdit edit;
        private ResourceManager m_rm;

        public event ItemCheckChanged OnItemCheckedChanged;

        public GridCheckMarksSelection() : base()
        {
            selection = new ArrayList();
            // The check column's caption is read from this resource set under the key
            // "MarkCaption" when a view is attached.
            m_rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly);
        }

        public GridCheckMarksSelection(GridView view) : this()
        {
            View = view;
        }
        /// <summary>
        /// A null view leaves nothing attached. Any previous selection is cleared. The new column
        /// gets VisibleIndex int.MaxValue so it lands last. AllowEdit is false, so clicking a cell
        /// never opens the editor and toggling is left to View_Click.
        /// </summary>
        protected virtual void Attach(GridView view)
        {
            if ((view == null)) return;
            selection.Clear();
            this.view = view;
            this.edit = this.view.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
            this.column = view.Columns.Add();
            this.column.OptionsColumn.AllowEdit = false;
            this.column.OptionsColumn.AllowSize = true;
            this.column.VisibleIndex = int.MaxValue;
            this.column.Caption = m_rm.GetString("MarkCaption");
            this.column.ColumnEdit = this.edit;
            view.Click += new EventHandler(View_Click);
            view.CustomDrawCell += new RowCellCustomDrawEventHandler(View_CustomDrawCell);
            view.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(View_CustomDrawColumnHeader);
            view.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(View_CustomDrawGroupRow);
            view.RowCellStyle += new RowCellStyleEventHandler(View_RowCellStyle);
        }

        /// <summary>
        /// Disposes the column and repository item created by Attach and unhooks the handlers, so
        /// the old view no longer paints or toggles check marks.
        /// </summary>
        protected virtual void Detach()
        {
            if (view == null) return;
            if (column != null) column.Dispose();
            if (edit != null) edit.Dispose();
            view.Click -= new EventHandler(View_Click);
            view.CustomDrawCell -= new RowCellCustomDrawEventHandler(View_CustomDrawCell);
            view.CustomDrawColumnHeader -= new ColumnHeaderCustomDrawEventHandler(View_CustomDrawColumnHeader);
            view.CustomDrawGroupRow -= new RowObjectCustomDrawEventHandler(View_CustomDrawGroupRow);
            view.DoubleClick -= new EventHandler(View_Click);
            view.RowCellStyle -= new RowCellStyleEventHandler(View_RowCellStyle);
            view = null;
        }

        /// <summary>
        /// Builds a fresh view info and painter from the attached check editor on every call, lays
        /// it out for the given bounds, paints it and disposes the GraphicsCache it created. This
        /// needs Attach to have run.
        /// </summary>
        protected void DrawCheckBox(System.Drawing.Graphics g, Rectangle r, bool Checked)
        {
            CheckEditViewInfo info = edit.CreateViewInfo() as CheckEditViewInfo;
            CheckEditPainter painter = edit.CreatePainter() as CheckEditPainter;
            info.EditValue = Checked;
            info.Bounds = r;
            info.CalcViewInfo(g);
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(info, new GraphicsCache(g), r);
            painter.Draw(args);
            args.Cache.Dispose();
        }
        /// <summary>
        /// Group rows have negative handles. This walks up the parent chain repainting each group
        /// so its state redraws, and stops at a non-negative handle or at InvalidRowHandle.
        /// </summary>
        private void InvalidateParents(int rowHandle)
        {
            int ParentHandle = view.GetParentRowHandle(rowHandle);
            while (ParentHandle < 0 && ParentHandle != GridControl.InvalidRowHandle)
            {
                view.InvalidateRow(ParentHandle);
                ParentHandle = view.GetParentRowHandle(ParentHandle);
            }
        }

        /// <summary>
        /// Setting the same view does nothing; otherwise the old view is detached before the new
        /// one is attached, which also resets the selection.
        /// </summary>
        public GridView View
        {
            get { return view; }
            set
            {
                if(view != value)
                {
                    Detach();
                    Attach(value);
                }
            }
        }

        public GridColumn CheckMarkColumn
        {
            get { return column; }
        }

        public int SelectedCount
        {
            get { return selection.Count; }
        }

        public object GetSelectedRow(int index)
        {
            return selection[index];
        }

        public int GetSelectedIndex(object row)
        {
            return selection.IndexOf(row);
        }

        public void ClearSelection()
        {
            doSelect(false);
        }

        public void SelectAll()
        {
            doSelect(true);
        }

        /// <summary>
        /// Clears the list, then visits data rows 0 to DataRowCount-1 by index and adds each one
        /// when selecting. The event fires for every row, including rows whose state did not
        /// change, and the whole view and header are repainted once at the end.
        /// </summary>
        private void doSelect(bool select)
        {
            selection.Clear();
            for (int i = 0; i < view.DataRowCount; i++)
            {
                if (select) selection.Add(view.GetRow(i));
                this.FireOnItemCheckedEvent(view.GetRow(i), select);
            }
            view.InvalidateRows();
            view.InvalidateColumnHeader(column);
        }

        /// <summary>
        /// Returns early only when asked to select a group that is already fully selected. It
        /// recurses into nested groups and changes leaf rows without per-row invalidation, then
        /// repaints once.
        /// </summary>
        public void SelectGroup(int rowHandle, bool select)
        {
            if (IsGroupRowSelected(rowHandle) & select) return;
            for (int childIndex = 0; childIndex < view.GetChildRowCount(rowHandle); childIndex++)
            {
                int ChildHandle = view.GetChildRowHandle(rowHandle, childIndex);
                if (view.IsGroupRow(ChildHandle))
                    SelectGroup(ChildHandle, select);
                else
                    SelectRow(ChildHandle, select, false);
            }
            view.InvalidateRows();
            view.InvalidateColumnHeader(column);
        }

        public void SelectRow(int rowHandle, bool select)
        {
            SelectRow(rowHandle, select, true);
        }
        /// <summary>
        /// Does nothing when the row is already in the requested state, so the event fires only on
        /// a real change; invalidate is false when a caller repaints in bulk.
        /// </summary>
        private void SelectRow(int rowHandle, bool select, bool invalidate)
        {
            if (IsRowSelected(rowHandle) == select) return;
            object row = view.GetRow(rowHandle);
            if (select)
                selection.Add(row);
            else
                selection.Remove(row);
            if (invalidate)
            {
                view.InvalidateRow(rowHandle);
                InvalidateParents(rowHandle);
                view.InvalidateColumnHeader(column);
            }
            this.FireOnItemCheckedEvent(row, select);

        }

        /// <summary>
        /// True only when every descendant data row, at any depth, is selected; a group with no
        /// children counts as selected.
        /// </summary>
        public bool IsGroupRowSelected(int rowHandle)
        {
            for (int childIndex = 0; childIndex < view.GetChildRowCount(rowHandle); childIndex++)
            {
                int ChildHandle = view.GetChildRowHandle(rowHandle, childIndex);
                if (view.IsGroupRow(ChildHandle))
                {
                    if (!IsGroupRowSelected(ChildHandle)) return false;
                }
                else
                {
                    if (!IsRowSelected(ChildHandle)) return false;
                }
            }
            return true;
        }
        public bool IsRowSelected(int rowHandle)
        {
            object row = view.GetRow(rowHandle);
            return GetSelectedIndex(row) != -1;
        }

        /// <summary>
        /// Hit-tests at the current mouse position in grid client coordinates. A header click
        /// toggles all rows: with 10 data rows, 10 selected clears them, while 9 selected selects
        /// all. A group row click, except on its expand button, toggles that group. A click on a
        /// check-column cell, but not in a footer, toggles that row.
        /// </summary>
        private void View_Click(object sender, EventArgs e)
        {
            GridHitInfo hitInfo;
            Point p = view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            hitInfo = view.CalcHitInfo(p);
            if (hitInfo.InColumn && hitInfo.Column == column)
            {
                if (SelectedCount == view.DataRowCount)
                    ClearSelection();
                else
                    SelectAll();
            }
            if (hitInfo.InRow && view.IsGroupRow(hitInfo.RowHandle) && (hitInfo.HitTest != GridHitTest.RowGroupButton))
            {
                bool select = IsGroupRowSelected(hitInfo.RowHandle);
                SelectGroup(hitInfo.RowHandle, !select);
            }
            if (hitInfo.InRowCell && hitInfo.Column == column && hitInfo.HitTest != GridHitTest.RowFooter)
            {
                bool select = IsRowSelected(hitInfo.RowHandle);
                SelectRow(hitInfo.RowHandle, !select);
            }
        }

        /// <summary>
        /// Fills the cell background from its appearance before drawing the box; Handled stops the
        /// grid from drawing the cell's own content.
        /// </summary>
        private void View_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != column) return;
            e.Appearance.FillRectangle(e.Cache, e.Bounds);
            DrawCheckBox(e.Graphics, e.Bounds, IsRowSelected(e.RowHandle));
            e.Handled = true;
        }

        private void View_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == column)
            {
                // The header box is checked only when the selected count equals DataRowCount.
                DrawCheckBox(e.Graphics, e.Bounds, SelectedCount == view.DataRowCount);
                e.Handled = true;
            }
        }

        private void View_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
        }

        private void View_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Selected rows take the appearance of the view style named "SelectedRow".
            if (IsRowSelected(e.RowHandle))
                e.Appearance.Assign(view.FormatConditions.Styles[view.ViewStyles["SelectedRow"]].ToAppearance());
        }

        /// <summary>
        /// Listeners get the DataRow itself, or the Row behind a DataRowView; any other row object
        /// is passed as null.
        /// </summary>
        private void FireOnItemCheckedEvent(object row, bool select)
        {
            if (this.OnItemCheckedChanged != null)
            {
                DataRow drow = null;
                if (row is DataRow)
                {
                    drow = row as DataRow;
                }
                else if (row is DataRowView)
                {
                    drow = (row as DataRowView).Row;
                }

                this.OnItemCheckedChanged(select, drow);
            }
        }

    }
}

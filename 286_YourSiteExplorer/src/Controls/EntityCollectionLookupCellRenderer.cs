/*
 * Shows a lookup cell whose stored Guid is displayed as a name and edited through a popup holding
 * an embedded grid and list taken from the cell model. OnInitialize fetches those controls and
 * preselects the row that matches the cell's value, and CreateInnerControl hosts the grid in the
 * popup. Clicks and commit keys all reach OnLookupCellSelectedValueChanged, which lets the model
 * act first and otherwise writes the chosen entity's ID by reflection into the edited record. The
 * grid, gridList and mappedColumnIndex fields are set during initialization and read by every
 * handler.
 */
using System;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using System.Windows.Forms;
using Syncfusion.Grouping;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Every handler casts base.Model to EntityCollectionLookupCellModel&lt;T,C&gt;, so the model
    /// passed in must be of that type.
    /// </summary>
    public class EntityCollectionLookupCellRenderer<T, C> : GridDropDownGridCellRenderer, jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer
            where T : jaltaRen.Configuration.BusinessObjects.EntityCollection<T,C>, new()
            where C : Entity<C>
    {
        /// <summary>
        /// Null until OnInitialize copies the embedded grid from the model.
        /// </summary>
        private GridControlBase grid;
        /// <summary>
        /// Its Tag names the property to set, and its SelectedValue holds the chosen entity.
        /// </summary>
        private GridListControl gridList;
        /// <summary>
        /// Null if the model is another type, because it comes from an as cast.
        /// </summary>
        private EntityCollectionLookupCellModel<T,C> mCellModel;
        /// <summary>
        /// Column whose header matches ColumnMappingName; simulated clicks are raised in this
        /// column.
        /// </summary>
        private int mappedColumnIndex;

        public EntityCollectionLookupCellRenderer(GridControlBase grid, GridCellModelBase cellModel, EntityCollection<T,C> entityCollection)
            : base(grid, cellModel)
        {
            mCellModel = cellModel as EntityCollectionLookupCellModel<T,C>;
            // Values come only from the popup, not from typing.
            DisableTextBox = true;
            DropDownButton = new GridCellComboBoxButton(this);
            this.grid = null;
        }

        #region SetSelectedRecord
        /// <summary>
        /// Clears any old selection and scrolls to the top, so the popup opens with nothing
        /// selected when the parent value is null or no row matches.
        /// </summary>
        private void SetSelectedRecord(int rowIndex, int colIndex)
        {
            grid.Model.Selections.Clear();
            gridList.SelectedItem = null;
            if (grid.Model.RowCount > 0)
            {
                grid.Model.ScrollCellInView(GridRangeInfo.Row(0));
            }

            // If no header in row 0 equals the mapping name, mappedColumnIndex keeps its previous
            // value.
            for (int k = 0; k <= grid.Model.ColCount; k++)
            {
                if (grid.Model[0, k].CellValue.ToString() == mCellModel.ColumnMappingName)
                {
                    mappedColumnIndex = k;
                    break;
                }
            }

            // Compares as strings, so a Guid matches a row whose mapped cell prints the same text;
            // only the first match is selected.
            for (int kpos = 0; kpos <= grid.Model.RowCount; kpos++)
            {
                if (mCellModel.ParentGrid[rowIndex, colIndex].CellValue != null && mCellModel.ParentGrid[rowIndex, colIndex].CellValue.ToString()
                    == grid.Model[kpos, mappedColumnIndex].CellValue.ToString())
                {
                    grid.Model.Selections.Add(GridRangeInfo.Row(kpos));
                    grid.Model.ScrollCellInView(GridRangeInfo.Row(kpos));
                    break;
                }
            }
        }
        #endregion

        #region OnLookupCellSelectedValueChanged
        /// <summary>
        /// The model sees the change first; the property is written here only if the model leaves
        /// Handled false.
        /// </summary>
        protected virtual void OnLookupCellSelectedValueChanged(object sender, LookupCellSelectedValueChangedArgs e)
        {
            mCellModel.OnLookupCellSelectedValueChanged(gridList, e);
            if (!e.Handled)
            {
                setPropertyValueBasedOnSelection();
            }
        }
        #endregion

        #region setPropertyValueBasedOnSelection
        /// <summary>
        /// Looks up the parent grid's current entity again by ID in its owning collection and sets
        /// the property named by gridList.Tag through reflection. A null selection resets a Guid
        /// property to Guid.Empty and leaves other types alone. Otherwise the selected IEntity's ID
        /// is written only when it differs from the stored Guid.
        /// </summary>
        private void setPropertyValueBasedOnSelection()
        {
            EntityCollectionLookupCellModel<T,C> cellModel = (EntityCollectionLookupCellModel<T,C>)base.Model;
            var grid = (GridTableControl)cellModel.ParentGrid.ActiveGridView.CurrentCell.Grid;
            var currentCellInfo = grid.Model.CurrentCellInfo;
            var record = ((Table)grid.Table).CurrentRecord;
            IEntity entity = (IEntity)record.GetData();
            if (currentCellInfo != null)
            {
                var entityCollection = FindEntityCollectionFrom(grid);
                var itemById = entityCollection.GetByID(entity.ID);
                Type t = itemById.GetType();
                PropertyInfo pi = t.GetProperty((string)gridList.Tag);

                if (gridList.SelectedValue == null)
                {
                    if (pi.PropertyType == typeof(Guid))
                    {
                        pi.SetValue(itemById, Guid.Empty, null);
                        return;
                    }
                }
                else
                {
                    Guid newValue = (gridList.SelectedValue as IEntity).ID;
                    Guid oldValue = (Guid)pi.GetValue(itemById, null);

                    if (newValue != oldValue)
                    {
                        pi.SetValue(itemById, newValue, null);
                    }
                }
            }
        }
        /// <summary>
        /// find the entity collection that owns this grid
        /// </summary>
        private static IEntityCollection FindEntityCollectionFrom(GridTableControl aGridTableControl)
        {
            // The walk stops only at a control whose exact type is Tab or ChargeBandCategoryPage,
            // so derived types are passed over and one of the two must be an ancestor.
            Control current = aGridTableControl.Parent;
            while (current.GetType() != typeof (Tab) && current.GetType() != typeof (YourSiteExplorer.Pages.ChargeBandCategoryPage))
            {
                current = current.Parent;
            }
            var chargeBandCategory = current as YourSiteExplorer.Pages.ChargeBandCategoryPage;
            if (chargeBandCategory != null)
            {
                return chargeBandCategory.DataSourceContainer.DataSource as IEntityCollection;
            }
            return (IEntityCollection)((Tab)current).BusinessObjectContainer.DataSource;
        }
        #endregion

        #region PopupControlContainer_Popup
        private void PopupControlContainer_Popup(object sender, EventArgs e)
        {
        }
        #endregion

        #region grid_MouseClick
        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            IMouseController controller = null;
            grid.HitTest(e.Location, e.Button, ref controller);
           
            // Because && binds tighter than ||, this reads: no controller, or one that neither
            // clicks nor selects cells; such clicks reactivate the parent grid's current cell.
            if (controller == null
                || (!(controller is GridClickCellsMouseController))
                && (!(controller is GridSelectCellsMouseController)))
            {
                EntityCollectionLookupCellModel<T,C> cellModel = (EntityCollectionLookupCellModel<T,C>)base.Model;

                // Shadows the grid field: this is the parent table control.
                var grid = (GridTableControl)cellModel.ParentGrid.ActiveGridView.CurrentCell.Grid;
                 grid.CurrentCell.Reactivate();
              
           }

        }
        #endregion

        #region grid_CellClick
        /// <summary>
        /// A non-header click commits and closes the popup; a header click only reactivates the
        /// parent grid's current cell.
        /// </summary>
        private void grid_CellClick(object sender, GridCellClickEventArgs e)
        {
            GridControlBase grid = sender as GridControlBase;
            if (grid.Model[e.RowIndex, e.ColIndex].CellType != "Header")
            {
                OnLookupCellSelectedValueChanged(gridList, new LookupCellSelectedValueChangedArgs());
                HideGrid();
            }
            else
            {
                EntityCollectionLookupCellModel<T,C> cellModel = (EntityCollectionLookupCellModel<T,C>)base.Model;

                var parentGrid = (GridTableControl)cellModel.ParentGrid.ActiveGridView.CurrentCell.Grid;
                parentGrid.CurrentCell.Reactivate();
            }
        }
        #endregion

        #region gridList_KeyDown
        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            // Commit keys raise a click on the embedded grid's current row in the mapped column,
            // which runs grid_CellClick; Keys.Enter and Keys.Return are the same value.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                grid.RaiseCellClick(grid.CurrentCell.RowIndex, mappedColumnIndex, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                HideGrid();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideGrid();
            }
        }
        #endregion

        #region ShowGrid
        public void ShowGrid()
        {
            base.PopupControlContainer.ShowPopup(new System.Drawing.Point(0, 0));
        }
        #endregion

        #region HideGrid
        public void HideGrid()
        {
            base.PopupControlContainer.HidePopup(PopupCloseType.Done);
        }
        #endregion

        #region ControlValue
        /// <summary>
        /// The setter ignores the incoming value and always uses the current style's cell value.
        /// </summary>
        public override object ControlValue
        {
            get
            {
                return base.ControlValue;
            }
            set
            {
                base.ControlValue = CurrentStyle.CellValue;
            }
        }
        #endregion
        
        #region OnPrepareViewStyleInfo
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            base.OnPrepareViewStyleInfo(e);

            LookupCellRendererPrepareViewStyleInfoEventArgs args = new LookupCellRendererPrepareViewStyleInfoEventArgs(e);

            (base.Model as EntityCollectionLookupCellModel<T,C>).OnCellRendererPrepareViewStyleInfo(this, args);
            // Only when the model leaves it unhandled is a Guid value swapped for its lookup name
            // in both text and tooltip; an unknown ID or a missing collection shows an empty cell.
            if (!args.Handled)
            {
                // always show text based on exact match
                if (e.Style.CellValue is Guid)
                {
                    Guid valueID = (Guid)e.Style.CellValue;
                    ILookupValue lookupValue = null;
                    if (this.mCellModel.mEntityCollection != null )
                    {
                        lookupValue = LookupManagerEx.GetLookupValueList<T>((T)this.mCellModel.mEntityCollection).FindByID(valueID);
                    }
                    if (lookupValue != null)
                    {
                        e.Style.CellValue = e.Style.CellTipText = lookupValue.Name;
                    }
                    else
                    {
                        e.Style.CellValue = e.Style.CellTipText = String.Empty;
                    }
                }
            }
        }

        #endregion

        #region OnInitialize
        /// <summary>
        /// grid and gridList are assigned first because SetSelectedRecord, CreateInnerControl and
        /// the key handlers read them.
        /// </summary>
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            grid = ((EntityCollectionLookupCellModel<T,C>)base.Model).EmbeddedGrid;
            gridList = ((EntityCollectionLookupCellModel<T,C>)base.Model).EmbeddedGridList;
            grid.Dock = DockStyle.Fill;

            // Handlers are removed before being added again so each initialize leaves exactly one
            // subscription.
            gridList.KeyDown -= new KeyEventHandler(gridList_KeyDown);
            gridList.KeyDown += new KeyEventHandler(gridList_KeyDown);
            PopupControlContainer.Popup -= new EventHandler(PopupControlContainer_Popup);
            PopupControlContainer.Popup += new EventHandler(PopupControlContainer_Popup);

            SetSelectedRecord(rowIndex, colIndex);
            base.OnInitialize(rowIndex, colIndex);
        }
        #endregion

        #region InitializeControlText
        /// <summary>
        /// Ignores the argument and uses the current style's cell value, like the ControlValue
        /// setter.
        /// </summary>
        protected override void InitializeControlText(object controlValue)
        {
            base.InitializeControlText(base.CurrentStyle.CellValue);
        }
        #endregion

        #region InitializeDropDownContainer
        protected override void InitializeDropDownContainer()
        {
            base.InitializeDropDownContainer();
            DropDownContainer.IgnoreDialogKey = true;
        }
        #endregion

        #region CreateInnerControl
        /// <summary>
        /// Returns the model's embedded grid both as the control and through the out parameter;
        /// CausesValidation is off so that focusing it triggers no validation.
        /// </summary>
        protected override Control CreateInnerControl(out GridControlBase grid)
        {
            grid = this.grid;
            grid.CellClick += new GridCellClickEventHandler(grid_CellClick);
            grid.MouseClick += new MouseEventHandler(grid_MouseClick);
            grid.Dock = DockStyle.Fill;
            grid.CausesValidation = false;

            return grid;
        }
        #endregion

        #region OnKeyDown
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up and Down both step forward and wrap. With 3 items and index 2 selected, the next
            // index is 3, which is not below 3, so item 0 is chosen. With nothing selected, item 0
            // is chosen.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                gridList.Select();
                EntityCollectionLookupCellModel<T, C> cellModel = (EntityCollectionLookupCellModel<T, C>)base.Model;

                var grid = (GridTableControl)cellModel.ParentGrid.ActiveGridView.CurrentCell.Grid;
                var record = grid.Table.CurrentRecord;
                IEntity entity = record.GetData() as IEntity;

                if (gridList.SelectedItem == null)
                {
                    if (gridList.Items.Count > 0)
                    {
                        gridList.SetSelected(0, true);
                    }
                }
                else
                {
                    int index = gridList.Items.IndexOf(gridList.SelectedItem);
                    index++;
                    if (index >= gridList.Items.Count)
                    {
                        index = 0;
                    }
                    gridList.SetSelected(index, true);
                }

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter ||
               e.KeyCode == Keys.Return || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                // Commits only when there is a selection, but always closes the popup.
                if (gridList.SelectedValue != null)
                {
                    grid.RaiseCellClick(grid.CurrentCell.RowIndex, mappedColumnIndex, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                }

                HideGrid();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Raising the change with an empty selection resets a Guid property to Guid.Empty
                // unless the model handles it.
                gridList.SelectedIndex = -1;
                gridList.SelectedItem = null;
                OnLookupCellSelectedValueChanged(gridList, new LookupCellSelectedValueChangedArgs());
                HideGrid();
                e.Handled = true;
            }

            // Runs for every key, including keys marked handled above.
            base.OnKeyDown(e);
        }
        #endregion

        #region ProcessKeyEventArgs
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // KeyCode strips modifiers, so Shift+Enter still counts as Enter.
            KeyEventArgs e = new KeyEventArgs((Keys)((int)(long)m.WParam | (int)Control.ModifierKeys));

            // Enter commits without checking for a selection; returning true consumes the key.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                grid.RaiseCellClick(grid.CurrentCell.RowIndex, mappedColumnIndex, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                HideGrid();
                return true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape clears the selection and cancels the parent cell's edit before closing
                // the popup.
                gridList.SelectedIndex = -1;
                gridList.SelectedItem = null;

                EntityCollectionLookupCellModel<T, C> cellModel = (EntityCollectionLookupCellModel<T, C>)base.Model;
                var grid = (GridTableControl)cellModel.ParentGrid.ActiveGridView.CurrentCell.Grid;
                grid.CurrentCell.CancelEdit();

                HideGrid();
                return true;
            }

            return base.ProcessKeyEventArgs(ref m);
        }
        #endregion
    }
}

#region Using Statements

using System;
using System.Collections;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;

#endregion Using Statements

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Dynamically manages grid cell controls
    /// </summary>
    public class DynamicGridManager
    {
        #region Member Variables

        /// <summary>
        /// The IList data source
        /// </summary>
        IList m_DataSource;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="grid">Syncfusion Grid Grouping Control</param>
        /// <param name="master">Master Controller</param>
        /// <param name="slaves">Slaves</param>
        public DynamicGridManager(GridGroupingControl grid, IDynamicGridControllerCellModel master,
                                  List<IDynamicCellType> slaves)
            : this(grid, master, slaves, new MasterColumnEqualDelegate(DefaultEqualsMethod))
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="grid">Syncfusion Grid Grouping Control</param>
        /// <param name="master">Master Controller</param>
        /// <param name="slaves">Slaves</param>
        /// <param name="del">Delegate Method</param>
        public DynamicGridManager(GridGroupingControl grid, IDynamicGridControllerCellModel master,
            List<IDynamicCellType> slaves, MasterColumnEqualDelegate del)
        {
            this.m_Grid = grid;
            this.m_MasterCellModel = master;
            this.m_Slaves = slaves;
            //add the slaves to the grid's table model cell models
            foreach (IDynamicCellType slave in m_Slaves)
            {
                // Each slave is registered under its own cell type name. The "as" cast yields null
                // for a slave that is not a GridCellModelBase.
                this.m_Grid.TableModel.CellModels.Add(slave.GetCellTypeName, slave as GridCellModelBase);
            }
            this.m_masterColumnEqualDelegate = del;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Hooks up the grid events and the data source.
        /// </summary>
        public void Init()
        {
            Init(true);
        }

        /// <summary>
        /// Hooks up the grid events and the data source.
        /// </summary>
        /// <param name="handleEvents">if set to <c>true</c> the current cell events are handled.</param>
        public void Init(bool handleEvents)
        {
            if (handleEvents)
            {
                this.m_Grid.TableControl.CurrentCellDeactivated +=
                    new GridCurrentCellDeactivatedEventHandler(TableControl_CurrentCellDeactivated);
                this.m_Grid.TableControl.CurrentCellActivated += new EventHandler(TableControl_CurrentCellActivated);
            }

            this.m_Grid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(Grid_QueryCellStyleInfo);

            // The data source is read once, so Init must run after DataSource is set, and a later
            // replacement is not seen. A non-IList source throws here.
            m_DataSource = (IList)this.m_Grid.DataSource;
        }

        /// <summary>
        /// Event handler for when the grid queries for the cell style
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">GridTableCellStyleInfoEventArgs</param>
        private void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (m_DataSource == null || (m_DataSource.Count == 0))
            {
                return;
            }
            // Grid rows are two ahead of data items: row 2 maps to item 0, and rows 0 and 1 have
            // no item.
            int index = e.TableCellIdentity.RowIndex-2;
            if (index >= 0)
            {
                Type t = GetDataType(index);               
                // Rows past the data or without a type mapping keep their style unchanged.
                if (t == null)
                { 
                    return; 
                }
                foreach (IDynamicCellType slave in m_Slaves)
                {
                    if (slave.ColumnIndex == e.TableCellIdentity.ColIndex)
                    {
                        slave.UpdateCellType(t, e.Style);
                    }
                }
            }            
        }

        private void TableControl_CurrentCellActivated(object sender, System.EventArgs e)
        {
                // retrieve data based on row, just make sure it isn't the scratch row 
                if ((this.m_Grid.TableControl.CurrentCell.RowIndex - 2 >= 0) 
                    && this.m_Grid.TableControl.CurrentCell.RowIndex - 2 < this.m_DataSource.Count) 
            {
                // A clone is kept because the row item is edited in place. Comparing against the
                // same reference would always report no change. Row items must implement
                // ICloneable, or this throws. Out-of-range rows keep the previous snapshot.
                m_previousValue = ((ICloneable)m_DataSource[this.m_Grid.TableControl.CurrentCell.RowIndex-2]).Clone();  
            }
           
        }

        /// <summary>
        /// Cell deactivated, handle clearing of the appropriate dynamic cells
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">GridCurrentCellDeactivatedEventArgs</param>
        private void TableControl_CurrentCellDeactivated(object sender, GridCurrentCellDeactivatedEventArgs e)
        {
            // The whole row item is compared with its pre-edit clone through the delegate. With
            // DefaultEqualsMethod, item types must override Equals. Under reference equality a
            // clone never equals its source, so slaves are reset on every deactivation of the
            // master column.
            if ((e.ColIndex == m_MasterCellModel.ColumnIndex) &&
                (e.RowIndex - 2 >= 0) && (e.RowIndex - 2 < m_DataSource.Count) &&
                !m_masterColumnEqualDelegate(m_DataSource[e.RowIndex-2], m_previousValue))
            {
                foreach (IDynamicCellType slave in m_Slaves)
                {
                    // Only cells still rendered with the slave's own cell type are reset. Cells
                    // switched to another type keep their value.
                    if (m_Grid.TableModel[e.RowIndex, slave.ColumnIndex].CellType.Equals(slave.GetCellTypeName))
                    {
                        m_Grid.TableModel[e.RowIndex, slave.ColumnIndex].CellValue = slave.DefaultValue;
                    }
                }
            }

        }

        /// <summary>
        /// Returns the Type based on the specified index
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Type of object at the specified index</returns>
        private Type GetDataType(int index)
        {
            Type data = null;
            // An index past the end (for example a new row) yields null.
            if (index < m_DataSource.Count)
            {
                data = this.m_MasterCellModel.GetDataTypeMapping(m_DataSource[index]);
            }
            return data;
        }

        /// <summary>
        /// Returns result of calling obj1's equals method
        /// </summary>
        /// <param name="obj1">Object 1</param>
        /// <param name="obj2">Object 2</param>
        /// <returns>boolean result of calling obj1 equals method</returns>
        private static bool DefaultEqualsMethod(object obj1, object obj2)
        {
            // A null obj1 throws NullReferenceException.
            return obj1.Equals(obj2);
        }

        #endregion Methods

        #region Delegate Methods

        public delegate bool MasterColumnEqualDelegate(object obj1, object obj2);

        #endregion Delegate Methods

        private GridGroupingControl m_Grid;
        private IDynamicGridControllerCellModel m_MasterCellModel;
        private List<IDynamicCellType> m_Slaves;

        private object m_previousValue;

        private MasterColumnEqualDelegate m_masterColumnEqualDelegate;

    }
}

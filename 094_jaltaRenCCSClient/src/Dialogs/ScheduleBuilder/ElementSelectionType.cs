using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.CCS.Client.Data.ScheduleBuilder;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    /// <summary>
    /// This base class stores common instance variables and methods that are useful 
    /// for handling a collection of schedule element types, where the schedule element types
    /// typically consist of a ShiftTypeID/BreakTypeID/JobTypeID, an IsSelected flag to indicate
    /// the element type is selected and a DisplayName for UI display.
    /// 
    /// The main types of schedule element types are as follows:
    /// ShiftType
    /// BreakType
    /// JobType
    /// EmployeeSelectionDataTable
    /// </summary>
    abstract public class ElementSelectionType
    {
        protected DataTable m_elementTypeSelectionDataTable;
        public const string c_ColumnIsSelected = "IsSelected";
        public const string c_ColumnDisplayName = "DisplayName";
        public abstract string ColumnTypeID { get; }

        public string ColumnIsSelected { get { return c_ColumnIsSelected; } }
        public string ColumnDisplayName { get { return c_ColumnDisplayName; } }
        public DataTable Table { get { return m_elementTypeSelectionDataTable; } }
        public int Count { get { return m_elementTypeSelectionDataTable.Rows.Count; } }

        /// <summary>
        /// Constructor
        /// </summary>
        protected ElementSelectionType( string tableName )
        {
            // Initialize the datatable
            m_elementTypeSelectionDataTable = new DataTable( tableName );
            // The type ID column is the primary key, so adding a second row with the same ID
            // throws a ConstraintException. ColumnTypeID is virtual here, so the subclass override
            // supplies the column name before the subclass constructor body runs.
            m_elementTypeSelectionDataTable.PrimaryKey = new DataColumn[] { m_elementTypeSelectionDataTable.Columns.Add( ColumnTypeID, typeof( Guid ) ) };
            // Columns are added in this order (ID, IsSelected, then the subclass columns), and the
            // object arrays passed to Rows.Add in the subclasses rely on these positions.
            m_elementTypeSelectionDataTable.Columns.Add( ColumnIsSelected, typeof( bool ) );
        }
            
        /// <summary>
        /// Get a list of the selected guids.
        /// </summary>
        public List<Guid> GetSelectedElements()
        {
            List<Guid> selectedGuidList = new List<Guid>();
            foreach (DataRow row in m_elementTypeSelectionDataTable.Rows)
            {
                // The cast throws if IsSelected holds DBNull, so every row must be added with a
                // bool value.
                if ((bool) row[ColumnIsSelected])
                {
                    selectedGuidList.Add( (Guid) row[ColumnTypeID] );
                }
            }
            return selectedGuidList;
        }

        /// <summary>
        /// Get a list of the unselected guids.
        /// </summary>
        virtual public List<Guid> GetUnselectedElements()
        {
            List<Guid> unSelectedGuidList = new List<Guid>();
            foreach (DataRow row in m_elementTypeSelectionDataTable.Rows)
            {
                if (!((bool) row[ColumnIsSelected]))
                {
                    unSelectedGuidList.Add( (Guid) row[ColumnTypeID] );
                }
            }
            return unSelectedGuidList;
        }

        /// <summary>
        /// This method takes a checkedPreferences and deselects the elements that are listed
        /// as unselected in the input checkedPreferences.
        /// </summary>
        /// <param name="selectedTypes"></param>
        virtual public void UpdateFromPreferences( CheckedPreferences selectedTypes )
        {
            foreach (DataRow row in m_elementTypeSelectionDataTable.Rows)
            {
                foreach (Guid selected in selectedTypes.UnselectedElements)
                {
                    if ( selected == (Guid) row[ColumnTypeID] )
                    {
                        row[ColumnIsSelected] = false;
                        break;
                    }
                }
            }
        } // UpdateFromPreferences

        internal virtual void Clear()
        {
            m_elementTypeSelectionDataTable.Rows.Clear();
        }

        /// <summary>
        /// Returns false for an empty table.
        /// </summary>
        internal bool HasASelection()
        {
            bool hasASelection = false;
            foreach (DataRow row in m_elementTypeSelectionDataTable.Rows)
            {
                if ((bool)row[ColumnIsSelected])
                {
                    hasASelection = true;
                    break;
                }
            }
            return hasASelection;
        }

        internal void SetAllSelected( bool selected )
        {
            for( int preferencesLoop = 0 ; preferencesLoop < m_elementTypeSelectionDataTable.Rows.Count ; preferencesLoop++ )
            {
                // A row is written only when its value differs, so RowChanged listeners never see
                // a change that leaves the value the same.
                if( (bool)m_elementTypeSelectionDataTable.Rows[preferencesLoop][ColumnIsSelected] != selected )
                {
                    m_elementTypeSelectionDataTable.Rows[preferencesLoop][ColumnIsSelected] = selected; 
                }
            }
        }
    }
}

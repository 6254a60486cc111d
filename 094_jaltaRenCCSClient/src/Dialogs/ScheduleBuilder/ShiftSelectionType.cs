/*
 * Selection table for shift types, with DisplayName and an IsFixed text column added after the
 * base ID and IsSelected columns. It does not override GetUnselectedElements, so unselected shifts
 * come only from rows in this table.
 */
using System;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    #region Shift Selection Type
    /// <summary>
    /// This class stores a selection dataTable for shift types.
    /// </summary>
    public class ShiftSelectionType : ElementSelectionType
    {
        /// <summary>
        /// Positions follow the column order: ShiftTypeID and IsSelected from the base constructor,
        /// then DisplayName and IsFixed from this constructor.
        /// </summary>
        public enum ColumnPositions
        {
            TypeID,
            IsSelected,
            DisplayName,
            IsFixed
        }

        public const string c_TableName = "ShiftTypeDataTable";
        public const string c_ColumnTypeID = "ShiftTypeID";
        public const string c_ColumnIsFixed = "IsFixed";

        /// <summary>
        /// Returns a constant because the base constructor reads it to name the key column before
        /// this constructor's body runs.
        /// </summary>
        public override string ColumnTypeID { get { return c_ColumnTypeID; } }
        public string ColumnIsFixed { get { return c_ColumnIsFixed; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableName"></param>
        public ShiftSelectionType( string tableName )
            : base( tableName )
        {
            m_elementTypeSelectionDataTable.Columns.Add( ColumnDisplayName, typeof( string ) );
            m_elementTypeSelectionDataTable.Columns.Add( ColumnIsFixed, typeof( string ) );
        }

        internal void Add( System.Guid shiftID, bool isSelected, string displayName, bool isFixed )
        {
            // The values are positional, and the fixed flag is stored as the text "Fixed" or
            // "Variable" rather than as a bool.
            m_elementTypeSelectionDataTable.Rows.Add( new object[] { shiftID, isSelected, displayName, ( isFixed ? "Fixed" : "Variable" ) } );
        }
    } // ShiftSelectionType
    #endregion
}

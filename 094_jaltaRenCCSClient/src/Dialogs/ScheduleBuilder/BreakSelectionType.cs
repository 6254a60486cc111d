/*
 * Selection table for break types. It adds a DisplayName column and an IsFixed text column after
 * the ID and IsSelected columns created by the base class. Rows are added one break type at a
 * time. Unlike the base class, the unselected list is worked out against every configured break
 * type rather than only the rows in this table.
 */
using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    #region Break Selection Type
    /// <summary>
    /// This class stores the selection dataTable for breaks.
    /// </summary>
    public class BreakSelectionType : ElementSelectionType
    {
        /// <summary>
        /// Positions follow the column order: BreakTypeID and IsSelected from the base constructor,
        /// then DisplayName and IsFixed from this constructor.
        /// </summary>
        public enum ColumnPositions
        {
            TypeID,
            IsSelected,
            DisplayName,
            IsFixed
        }

        public const string c_TableName = "BreakTypeDataTable";
        public const string c_ColumnTypeID = "BreakTypeID";
        public const string c_ColumnIsFixed = "IsFixed";

        /// <summary>
        /// Returns a constant because the base constructor reads it to name the key column before
        /// this constructor's body runs.
        /// </summary>
        public override string ColumnTypeID { get { return c_ColumnTypeID; } }
        public string ColumnIsFixed { get { return c_ColumnIsFixed; } }
        
        public BreakSelectionType(string tableName)
            : base(tableName)
        {
            m_elementTypeSelectionDataTable.Columns.Add( ColumnDisplayName, typeof( string ) );
            m_elementTypeSelectionDataTable.Columns.Add( ColumnIsFixed, typeof( string ) );
        } // BreakSelectionType

        internal void Add( System.Guid breakID, bool isSelected, string displayName, bool isFixed )
        {
            // The values are positional and must keep the column order. The fixed flag is stored
            // as the text "Fixed" or "Variable", not as a bool.
            m_elementTypeSelectionDataTable.Rows.Add( new object[] { breakID, isSelected, displayName, ( isFixed ? "Fixed" : "Variable" ) } );
        }

        /// <summary>
        /// Returns every configured break type that is not selected here, including types with no
        /// row in this table. Example: configuration has A, B and C and the table holds A selected
        /// and B unselected; the result is B and C.
        /// </summary>
        public override List<Guid> GetUnselectedElements()
        {
            List<Guid> selectedElements = GetSelectedElements();

            List<Guid> unselectedBreaks = new List<Guid>();
            foreach ( ConfigurationData.tblBreakTypeRow breakType in SchedulingData.Instance.ConfigurationData.tblBreakType.Rows )
            {
                if ( !selectedElements.Contains( breakType.BreakTypeID ) )
                {
                    // The ID is read by the column name BreakTypeID, so the configuration table
                    // must use the same column name.
                    unselectedBreaks.Add((Guid)((DataRow)breakType)[ColumnTypeID]);
                }
            }
            return unselectedBreaks;
        }

    } // BreakSelectionType 

    #endregion
}

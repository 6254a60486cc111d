/*
 * Selection table for job types, with a DisplayName column added after the base ID and IsSelected
 * columns. Rows are added one job type at a time. The unselected list covers every configured job
 * type that is not selected here, not only the rows in this table.
 */
using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    #region Fixed Job Selection Type

    /// <summary>
    /// This class stores the selection dataTable for Jobs.
    /// </summary>
    public class FixedJobSelectionType : ElementSelectionType
    {
        /// <summary>
        /// Only TypeID, IsSelected and DisplayName have matching columns in this table.
        /// </summary>
        public enum ColumnPositions
        {
            TypeID,
            IsSelected,
            DisplayName,
            IsFixed
        }

        public const string c_TableName = "JobTypeDataTable";
        public const string c_ColumnTypeID = "JobTypeID";

        /// <summary>
        /// Returns a constant because the base constructor reads it to name the key column before
        /// this constructor's body runs.
        /// </summary>
        public override string ColumnTypeID { get { return c_ColumnTypeID; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableName"></param>
        public FixedJobSelectionType(string tableName)
            : base(tableName)
        {
            m_elementTypeSelectionDataTable.Columns.Add( ColumnDisplayName, typeof( string ) );
        }



        internal void Add( System.Guid jobID, bool isSelected, string displayName )
        {
            // The values are positional: the job ID, then the selected flag, then the display
            // name.
            m_elementTypeSelectionDataTable.Rows.Add( new object[] { jobID, isSelected, displayName } );
        }

        /// <summary>
        /// Example: configuration holds jobs A, B and C and only A is selected here, so the result
        /// is B and C, even if C has no row in this table.
        /// </summary>
        public override List<Guid> GetUnselectedElements()
        {
            List<Guid> selectedElements = GetSelectedElements();

            List<Guid> unselectedJobs = new List<Guid>();
            foreach ( ConfigurationData.tblJobTypeRow jobType in SchedulingData.Instance.ConfigurationData.tblJobType.Rows )
            {
                if ( !selectedElements.Contains( jobType.JobTypeID ) )
                {
                    // The ID is read by the column name JobTypeID, so the configuration table must
                    // use the same column name.
                    unselectedJobs.Add((Guid)((DataRow)jobType)[ColumnTypeID]);
                }
            }

            return unselectedJobs;
        }
    } // FixedJobSelectionType 
    #endregion
}

using System;
using Csla;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A collection of <see cref="ScheduleExclusionDay"/> objects.
    /// </summary>
    [Serializable]
    public class ScheduleExclusionDayCollection : EntityCollection<ScheduleExclusionDayCollection, ScheduleExclusionDay>
    {
        /// <summary>
        /// Do not use. CSLA.NET Constructor.
        /// </summary>
        public ScheduleExclusionDayCollection()
            : base()
        {
        }
        /// <summary>
        /// Do not use. CSLA.NET Constructor.
        /// </summary>
        internal ScheduleExclusionDayCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Queries the table set in the ScheduleExclusionDay static constructor.
        /// </summary>
        protected override string TableName
        {
            get { return ScheduleExclusionDay.TableName; }
        }

        /// <summary>
        /// Adds a filter on the parent list key and returns this collection, so more conditions or
        /// Load can be chained. A null list throws NullReferenceException.
        /// </summary>
        public ScheduleExclusionDayCollection WhereIsAssignedToScheduleExclusionDayList(ScheduleExclusionDaysList exclusionList)
        {
            // The condition is grouped so that it combines as one unit with any other Where calls
            // on the same collection.
            BeginWhereGroup();
            Where(ScheduleExclusionDay.Properties.ScheduleExclusionDaysListRefId, exclusionList.ID);
            EndWhereGroup();
            return this;
        }
    }
}

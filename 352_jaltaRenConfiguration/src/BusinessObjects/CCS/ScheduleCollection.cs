/*
 * Holds a list of Schedule entities, created empty or filled from an open data reader, and takes
 * its table name from Schedule so both read the same table.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    [Serializable]
    public class ScheduleCollection : EntityCollection<ScheduleCollection, Schedule>
    {
        #region Factory Methods

        public ScheduleCollection()
        { }

        /// <summary>
        /// The only way to build a collection from a reader, because that constructor is private.
        /// </summary>
        internal static ScheduleCollection Get(IDataReader aDataReader)
        {
            return new ScheduleCollection(aDataReader);
        }
        private ScheduleCollection(IDataReader aDataReader) : base(aDataReader) { } // Use DataReader constructor

        #endregion

        protected override string TableName => Schedule.TableName;
    }
}

/*
 * Holds JobType entities as an EntityCollection, created empty or from an IDataReader through the
 * internal Get factory.
 */
namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using System;
    using System.Data;

    [Serializable]
    public class JobTypeCollection : EntityCollection<JobTypeCollection, JobType>
    {
        /// <summary>
        /// Wraps the private reader constructor.
        /// </summary>
        internal static JobTypeCollection Get(IDataReader aDataReader)
        {
            return (new JobTypeCollection(aDataReader));
        }

        public JobTypeCollection() { }

        private JobTypeCollection(IDataReader aDataReader)
            : base(aDataReader) { }

        protected override String TableName
        {
            // Reuses JobType's table name, so collection and entity share one table setting.
            get { return (Entity<JobType>.TableName); }
        }

    }
}

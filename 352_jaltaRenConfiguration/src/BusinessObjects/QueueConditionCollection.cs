/*
 * A CSLA collection of QueueCondition rows, filtered with Where calls and filled by Load, as
 * GetSingleRecord does.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
	using System;
	using Csla;
	using Csla.Data;
	using Csla.Serialization;
    using System.Data;

    [Serializable]
    public class QueueConditionCollection : EntityCollection<QueueConditionCollection, QueueCondition>
    {
        public QueueConditionCollection() { }

        private QueueConditionCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static QueueConditionCollection Get(IDataReader aDataReader)
        {
            return new QueueConditionCollection(aDataReader);
        }

        /// <summary>
        /// Reuses QueueCondition's table name so the collection queries the same table as its
        /// items.
        /// </summary>
        protected override string TableName
        {
            get { return QueueCondition.TableName; }
        }
    }
}

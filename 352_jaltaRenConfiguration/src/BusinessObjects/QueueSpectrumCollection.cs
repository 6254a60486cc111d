/*
 * A collection of QueueSpectrum entities that is filled from a data reader, shares the entity's
 * table name, and can be searched by name without regard to case.
 */
using System;
using jaltaRen.Framework.Common;
using Csla;
using System.Data;
using Csla.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class QueueSpectrumCollection : EntityCollection<QueueSpectrumCollection, QueueSpectrum>
    {
        internal static QueueSpectrumCollection Get(IDataReader aDataReader)
        {
            return new QueueSpectrumCollection(aDataReader);
        }

        public QueueSpectrumCollection()
        {
        }

        QueueSpectrumCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Reuses the table name that the QueueSpectrum static constructor registered, so the two
        /// always agree.
        /// </summary>
        protected override string TableName
        {
            get { return Entity<QueueSpectrum>.TableName; }
        }

        #region Business Methods

        //searches queueSpectrums by the name which must be equal (case insensitive)
        public bool Contains(string queueSpectrum)
        {
            // ToUpper follows the current culture. A null argument or a null item Name throws
            // instead of returning false.
            return Find(type =>
            {
                return type.Name.ToUpper() == queueSpectrum.ToUpper();
            }) != null;
        }

        #endregion
    }
}

/*
 * Holds a list of ShiftType entities, created empty or filled from a data reader, and takes its
 * table name from ShiftType.
 */
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    [Serializable]
    public class ShiftTypeCollection : EntityCollection<ShiftTypeCollection, ShiftType>
    {
        #region Factory Methods

        public ShiftTypeCollection()
        { }

        /// <summary>
        /// Factory for loading from a reader; the reader constructor itself is private.
        /// </summary>
        internal static ShiftTypeCollection Get(IDataReader aDataReader)
        {
            return new ShiftTypeCollection(aDataReader);
        }
        private ShiftTypeCollection(IDataReader aDataReader) : base(aDataReader) { } // Use DataReader constructor

        #endregion

        protected override string TableName => ShiftType.TableName;
    }
}

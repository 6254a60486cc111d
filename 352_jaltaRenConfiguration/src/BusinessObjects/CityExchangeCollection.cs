/*
 * Holds a list of CityExchange entities built from a data reader and offers filters by area and by
 * name, each returning a collection from the base Where keyed by the matching property info.
 */
using System;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class CityExchangeCollection : EntityCollection<CityExchangeCollection, CityExchange>
    {
        #region Association Methods

        internal static CityExchangeCollection Get(IDataReader aDataReader) { return new CityExchangeCollection(aDataReader); }

        #endregion //Association Methods

        #region Constructors

        public CityExchangeCollection() { /* require use of factory methods */ }

        private CityExchangeCollection(IDataReader aDataReader) : base(aDataReader) { /* require use of factory methods */ }

        #endregion //Constructors

        public CityExchangeCollection WhereBelongsToArea(AreaCityCode aAreaCityCode)
        {
            // Delegates to the Guid overload with the area's ID.
            return WhereBelongsToArea(aAreaCityCode.ID);
        }

        public CityExchangeCollection WhereBelongsToArea(Guid aAreaId)
        {
            return Where(CityExchange.Properties.AreaCityCodeRefId, aAreaId);
        }

        public CityExchangeCollection WhereNameMatches(string aName)
        {
            return Where(CityExchange.Properties.Name, aName);
        }

        #region Properties

        protected override string TableName
        {
            // Reuses the table name that CityExchange's static constructor sets.
            get { return Entity<CityExchange>.TableName; }
        }
        #endregion
    }
}

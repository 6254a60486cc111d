/*
 * Loads media server lookup values for the Callator5000 type. DataPortal_Execute asks the current
 * data provider for the rows selected by the criteria given to the base class, creates one value
 * per record and fills it through LoadFields. LoadFields lets the base class read the shared
 * columns first, then adds the gateway ID.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Fills the given Callator5000LookupValue collection
    /// </summary>
    [Serializable]
    internal class Callator5000MediaServerLookupValueCommand : MediaServerBaseLookupValueCommand
    {
        internal Callator5000MediaServerLookupValueCommand(EntityCollectionCriteria aCriteria) : base(aCriteria) { }

        public IList<Callator5000MediaServerLookupValue> Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            Result = new List<Callator5000MediaServerLookupValue>();

            IDataProvider provider = DataProviderManager.GetProvider();

            DataProviderCriteria criteria = new DataProviderCriteria(Criteria.TableName, Criteria);

            using (IQueryResult result = provider.GetResultFor(criteria))
            {
                while (result.NextRecord())
                {
                    Callator5000MediaServerLookupValue item = new Callator5000MediaServerLookupValue();
                    // LoadFields is virtual, so the override below sets the common fields and then
                    // GatewayID for each record.
                    LoadFields(result, item);
                    Result.Add(item);
                }
            }
        }

        protected override void LoadFields(IQueryResult aQueryResult, MediaServerBaseLookupValue aValue)
        {
            base.LoadFields(aQueryResult, aValue);

            // DataPortal_Execute only passes Callator5000 values here; a value of any other type
            // would fail this cast with InvalidCastException.
            Callator5000MediaServerLookupValue typedValue = (Callator5000MediaServerLookupValue)aValue;

            typedValue.GatewayID = aQueryResult.GetField<string>(Callator5000MediaServer.Properties.GatewayID);
        }
    }
}

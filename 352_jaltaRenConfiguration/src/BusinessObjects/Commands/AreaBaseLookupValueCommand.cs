/*
 * Reads area/city-code rows from the table named in the criteria and turns each one into an
 * AreaBaseLookupValue. Execution gets the current provider from DataProviderManager and wraps the
 * criteria in a DataProviderCriteria for that table. Each record passes through the overridable
 * LoadFields before it is added to Result.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    class AreaBaseLookupValueCommand : CommandBase
    {
        /// <summary>
        /// Reads Entity&lt;AreaCityCode&gt;.Empty once per type only for the side effect of running
        /// that generic type's static initialization; the string is discarded.
        /// </summary>
        static AreaBaseLookupValueCommand()
        {
            Entity<AreaCityCode>.Empty.ToString();
        }

        protected AreaBaseLookupValueCommand()
        { }

        internal AreaBaseLookupValueCommand(EntityCollectionCriteria criteria)
        {
            Criteria = criteria;
        }

        public IList<AreaBaseLookupValue> Result { get; private set; }

        protected EntityCollectionCriteria Criteria { get; private set; }

        protected override void DataPortal_Execute()
        {
            // A fresh list on every execution, so Result never mixes rows from two runs.
            Result = new List<AreaBaseLookupValue>();

            var provider = DataProviderManager.GetProvider();
            var criteria = new DataProviderCriteria(Criteria.TableName, Criteria);

            // The using block disposes the query result when the loop ends or a read throws.
            using (var queryResult = provider.GetResultFor(criteria))
                while (queryResult.NextRecord())
                {
                    var value = new AreaBaseLookupValue();
                    LoadFields(queryResult, value);
                    Result.Add(value);
                }
        }

        protected virtual void LoadFields(IQueryResult aQueryResult, LookupValue aValue)
        {
            aValue.ID = aQueryResult.GetField<Guid>(AreaCityCode.Properties.ID);
            // The display name joins name and code, e.g. Name "North" and Code "12" give "North
            // (12)".
            aValue.Name = string.Format("{0} ({1})", aQueryResult.GetField<string>(AreaCityCode.Properties.Name),
                                        aQueryResult.GetField<string>(AreaCityCode.Properties.Code));
        }
    }
}

/*
 * Picks an allocation name by testing values against per-property predicates grouped under each
 * name. The constructor also lists the distinct property names those predicates read, so callers
 * know which values to collect.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.Licensing
{
    /// <summary>
    /// Used For Licensing
    /// </summary>
    internal class LicenseConsumptionCriteria
    {
        readonly IDictionary<string, IDictionary<IPropertyInfo, Func<Object, Boolean>>> mConsumptionCriterias;

        public LicenseConsumptionCriteria(IDictionary<string, IDictionary<IPropertyInfo, Func<Object, Boolean>>> consumptionCriteria)
        {
            mConsumptionCriterias = consumptionCriteria;
            PropertyNames = mConsumptionCriterias.Values
                        .SelectMany(
                            map => map.Keys.Select(aInfo => aInfo.Name))
                        .Distinct()
                        .ToList();
        }


        public IList<string> PropertyNames { get; private set; }

        /// <summary>
        /// Computes the actual Allocation property for this value map.
        /// </summary>
        public String GetAllocationProperty(IDictionary<string, object> valueMap)
        {
            // Returns the first key, in dictionary order, whose predicates all pass, or null if
            // none do. An empty predicate map always matches, and a property name missing from
            // valueMap makes a standard dictionary's indexer throw.
            return mConsumptionCriterias.Where(pair => pair.Value.All(
                criteriaPair => criteriaPair.Value(valueMap[criteriaPair.Key.Name])))
                .Select(aPair => aPair.Key).FirstOrDefault();
        }
    }
}

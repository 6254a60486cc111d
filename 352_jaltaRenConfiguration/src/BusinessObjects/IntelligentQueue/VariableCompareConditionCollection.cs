/*
 * Typed collection that loads VariableCompareCondition rows, either filtered through the inherited
 * Where and Load chain that GetSingleRecord uses or from an open IDataReader via Get.
 */
using System;
using System.Data;
using Elderix.Configuration.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// Represents a collection of <see cref="VariableCompareCondition"/>
    /// objects.
    /// </summary>
    [Serializable]
    public class VariableCompareConditionCollection : EntityCollection<VariableCompareConditionCollection, VariableCompareCondition>
    {
        public VariableCompareConditionCollection() { }

        private VariableCompareConditionCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static VariableCompareConditionCollection Get(IDataReader aDataReader)
        {
            return new VariableCompareConditionCollection(aDataReader);
        }

        /// <summary>
        /// Reuses the table name set in VariableCompareCondition's static constructor, so both
        /// types always query the same table.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Entity<VariableCompareCondition>.TableName;
            }
        }
    }
}

/*
 * Collection of CallbackPrioritizationRule children, built from a data reader through Get and the
 * base collection constructor. TableName returns the rule's own table so both classes point at one
 * table, and the rule's Priority setter looks for this type as its Parent to keep numbers unique
 * among siblings.
 */
using System;
using Csla;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    [Serializable]
    public class CallbackPrioritizationRuleCollection : EntityCollection<CallbackPrioritizationRuleCollection, CallbackPrioritizationRule>
    {
        public CallbackPrioritizationRuleCollection()
        {

        }

        private CallbackPrioritizationRuleCollection(IDataReader aDataReader) : base(aDataReader)
        {
        }

        internal static CallbackPrioritizationRuleCollection Get(IDataReader aDataReader)
        {
            return new CallbackPrioritizationRuleCollection(aDataReader);
        }

        protected override string TableName
        {
            get
            {
                return CallbackPrioritizationRule.TableName;
            }
        }
    }
}

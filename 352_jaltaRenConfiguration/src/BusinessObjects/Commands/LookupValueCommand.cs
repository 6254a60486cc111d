/*
 * Reads ID and name pairs from the table named by the criteria and returns them as LookupValue
 * items, one per record in provider order. The names of the ID and name fields are given at
 * construction.
 */
using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Fills the given LookupValue collection 
    /// </summary>
    [Serializable]
    internal class LookupValueCommand : CommandBase
    {
        private readonly EntityCollectionCriteria m_criteria;
        private readonly string m_idField;
        private readonly string m_nameField;

        internal LookupValueCommand(EntityCollectionCriteria criteria, string idField, string nameField)
        {
            m_criteria = criteria;
            m_idField = idField;
            m_nameField = nameField;
        }

        public IList<LookupValue> Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            Result = new List<LookupValue>();

            IDataProvider provider = DataProviderManager.GetProvider();

            DataProviderCriteria criteria = new DataProviderCriteria(m_criteria.TableName, m_criteria);

            using (IQueryResult result = provider.GetResultFor(criteria))
            {
                while (result.NextRecord())
                {
                    // The ID column must hold Guid values and the name column strings; both are
                    // read by the field names passed to the constructor.
                    LookupValue item = new LookupValue(result.GetField<Guid>(m_idField), result.GetField<string>(m_nameField));
                    if (m_criteria.ObjectType == typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptCollection))
                    {
                        // For prompt collections the stored name is used as a resource key. When
                        // the resource manager has no string for that key, the stored name is
                        // kept.
                        item.Name = Properties.Resources.ResourceManager.GetString(item.Name) ?? item.Name;
                    }
                    Result.Add(item);
                }
            }
        }
    }
}

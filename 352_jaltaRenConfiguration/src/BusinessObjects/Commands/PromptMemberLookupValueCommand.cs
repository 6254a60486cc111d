/*
 * Reads prompt member lookup rows from the active data provider using an entity collection
 * criteria and turns each row into a PromptMemberLookupValue. Execution queries the criteria's
 * table, walks the result record by record and calls LoadFields for each record, which derived
 * commands can override to read other fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Csla;

using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class PromptMemberLookupValueCommand : CommandBase
    {
        /// <summary>
        /// Criteria has a private setter, so after this constructor it stays null, while
        /// DataPortal_Execute reads Criteria.TableName.
        /// </summary>
        protected PromptMemberLookupValueCommand()
        {
            // Used for derived classes
        }

        internal PromptMemberLookupValueCommand(EntityCollectionCriteria criteria)
        {
            Criteria = criteria;
        }

        public IList<PromptMemberLookupValue> Result { get; private set; }

        protected EntityCollectionCriteria Criteria { get; private set; }

        protected override void DataPortal_Execute()
        {
            // Result starts as an empty list, so a query that returns no records yields an empty
            // list rather than null.
            Result = new List<PromptMemberLookupValue>();
            IDataProvider provider = DataProviderManager.GetProvider();

            DataProviderCriteria findCriteria = new DataProviderCriteria(Criteria.TableName, Criteria);
            using (IQueryResult qResult = provider.GetResultFor(findCriteria))
            {
                while (qResult.NextRecord())
                {
                    PromptMemberLookupValue promptMemberValue = new PromptMemberLookupValue();
                    LoadFields(qResult, promptMemberValue);
                    Result.Add(promptMemberValue);
                }
            }
        }

        /// <summary>
        /// Reads ID, Name and PromptRefID from the current record; an override replaces all three
        /// reads unless it calls this base version.
        /// </summary>
        protected virtual void LoadFields(IQueryResult aQueryResult, PromptMemberLookupValue aValue)
        {
            aValue.ID = aQueryResult.GetField<Guid>(PromptMember.Properties.ID);
            aValue.Name = aQueryResult.GetField<string>(PromptMember.Properties.Name);
            aValue.PromptRefId = aQueryResult.GetField<Guid>(PromptMember.Properties.PromptRefID);
        }
    }
}

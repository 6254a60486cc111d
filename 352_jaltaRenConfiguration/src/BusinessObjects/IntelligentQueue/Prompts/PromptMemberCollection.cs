/*
 * Holds PromptMember entities from the prompt members table and offers in-memory filters by prompt
 * and language, plus a data-portal lookup of custom-type members. Where(Prompt, bool) records the
 * prompt id that CreateCollectionCriteria later passes in a PromptMemberCollectionCriteria, and
 * CreateEntity builds each row as a child PromptMember. OrderBy and Where add to the collection's
 * accumulated ordering and filter state, which GetOrderBy and GetWhereInfos read back when
 * building criteria.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Common;
using Util = jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    [Serializable()]
    public class PromptMemberCollection : EntityCollection<PromptMemberCollection, PromptMember>
    {
        public PromptMemberCollection()
            : base()
        {

        }

        /// <summary>
        /// Set only by Where(Prompt, bool); Guid.Empty until then.
        /// </summary>
        private Guid m_promptId;

        /// <summary>
        /// Adds a Name ordering and a Custom-type filter to this collection's state, then runs the
        /// lookup command. A ConfigException wrapped in a DataPortalException is rethrown
        /// unwrapped; any other portal failure is rethrown as is.
        /// </summary>
        public IList<jaltaRen.Configuration.BusinessObjects.PromptMemberLookupValue> LoadPromptMemberLookupValuesList()
        {
            OrderBy(PromptMember.Properties.Name);

            EntityCollectionCriteria lCriteria = new EntityCollectionCriteria(typeof(PromptMemberCollection), PromptMember.Properties.GetAll())
            {
                TableName = TableName,
                OrderByInfos = GetOrderBy(),
                WhereInfos = WherePromptMembersAreCustom()
            };

            IList<jaltaRen.Configuration.BusinessObjects.PromptMemberLookupValue> lLookupValues;
            try
            {
                lLookupValues = DataPortal.Execute(new PromptMemberLookupValueCommand(lCriteria)).Result;
            }
            catch (Csla.DataPortalException e)
            {                
                if (e.GetBaseException() is BusinessObjects.ConfigException)
                {
                    throw e.GetBaseException();
                }
                else
                    throw;
            }

            return lLookupValues;
        }

        /// <summary>
        /// Returns all accumulated where infos, not just the Custom filter added here.
        /// </summary>
        public IEnumerable<WhereInfo> WherePromptMembersAreCustom()
        {
            Where(PromptMember.Properties.PromptType, PromptTypes.Custom);

            return GetWhereInfos();
        }

        /// <summary>
        /// Stops at the first item implementing IPromptMemberDynamic; an empty collection gives
        /// false.
        /// </summary>
        public bool ContainsDynamicItems()
        {
            bool lContainsDynamic = false;

            foreach (PromptMember lMember in this)
            {
                if (lMember is IPromptMemberDynamic)
                {
                    lContainsDynamic = true;
                    break;
                }
            }

            return lContainsDynamic;
        }

        /// <summary>
        /// Returns a new list, empty when no member has that language.
        /// </summary>
        public List<PromptMember> FilterOnLanguage(jaltaRen.Lookup.Languages langauge)
        {
            return FindAll(c => c.Langauge == langauge);
        }

        /// <summary>
        /// Returns clones ordered by Priority, so changes to them do not reach the collection's
        /// items; negative priorities come last.
        /// </summary>
        public List<PromptMember> GetPromptMembers(Guid promptID)
        {

            return
                    
                        this.Where(ms => ms.PromptRefID.Equals(promptID))
                             .OrderBy(ms => ms.Priority)
                            .Select(ms => ms.Clone()).ToList();
                      
        }

        public List<PromptMember> GetPromptMembers(Guid promptID, Languages lang)
        {
            
            return
                        this.Where(ms => ms.PromptRefID.Equals(promptID) && ms.Langauge == lang)
                             .OrderBy(ms => ms.Priority)
                            .Select(ms => ms.Clone()).ToList();

        }

        protected override string TableName
        {
            get
            {
                return "tblConfig_VWM_PromptMembers";
            }
        }

        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            return new PromptMemberCollectionCriteria(m_promptId);
        }

        protected override PromptMember CreateEntity(IQueryResult aQueryResult)
        {
            return new PromptMember(aQueryResult, true);
        }

        [Serializable]
        class PromptMemberCollectionCriteria : EntityCollectionCriteria
        {
            public PromptMemberCollectionCriteria(Guid aPromptId)
                : base(typeof(PromptMember), PromptMember.Properties.GetAll())
            {
                PromptID = aPromptId;
            }

            public Guid PromptID { get; private set; }
        }

        /// <summary>
        /// Stores the prompt's ID for CreateCollectionCriteria and adds a PromptRefID filter; a
        /// null aPrompt throws.
        /// </summary>
        public PromptMemberCollection Where(Prompt aPrompt, bool aReturnNonMembers)
        {
            m_promptId = aPrompt.ID;

            return Where(PromptMember.Properties.PromptRefID, m_promptId);
        }
        /// <summary>
        /// Builds the collection from an open data reader through the base constructor.
        /// </summary>
        internal static PromptMemberCollection Get(IDataReader aDataReader)
        {
            return new PromptMemberCollection(aDataReader);
        }
        private PromptMemberCollection(IDataReader aDataReader) : base(aDataReader)
        {
        }
    }
}

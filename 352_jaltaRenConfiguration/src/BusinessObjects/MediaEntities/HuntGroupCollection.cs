/*
 * Holds a set of hunt groups and builds query criteria for them. Each Where-style call adds a
 * condition and returns the same collection, so calls can be chained before loading.
 * GetAllPortsToBeInService walks the loaded groups that have a callflow and gathers each active
 * real-time member extension exactly once. The static WhereInfo factories build reusable type
 * conditions that are OR-combined. QuickSetUp runs a setup command through the CSLA data portal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable]
    public class HuntGroupCollection : EntityCollection<HuntGroupCollection, HuntGroup>
    {
        internal static HuntGroupCollection Get(System.Data.IDataReader aDataReader)
        {
            return new HuntGroupCollection(aDataReader);
        }

        public HuntGroupCollection()
        {
        }

        private HuntGroupCollection(System.Data.IDataReader aDataReader) : base(aDataReader)
        {
        }

        /// <summary>
        /// Returns agents with distinct extension id
        /// </summary>
        public IList<Extension> GetAllPortsToBeInService()
        {
            var agents = new List<Extension>();
            // Only groups whose CallflowRefId is not Guid.Empty add extensions. Other groups are
            // skipped entirely.
            foreach (var group in this.Where(group => group.CallflowRefId != Guid.Empty))
            {
                // Each group runs its own extension query. WhereNotIn excludes IDs that are
                // already collected. For example, if groups A and B both contain extension X, X is
                // added while processing A and filtered out for B.
                agents.AddRange(new ExtensionCollection()
                    .WhereIsRealTime()
                    .WhereIsActive()
                    .WhereIn(Extension.Properties.ID, group.MemberIds)
                    .WhereNotIn(Extension.Properties.ID, agents.Select(extension => extension.ID).ToList())
                    .Load());  
            }
            return agents;
        }

        #region "Where ..."
        public HuntGroupCollection WhereIsNotAssignedToCallflow(IntelligentQueue.WorkflowType type)
        {
            // The workflow type is translated first, because the group Type column holds
            // HuntGroupType values.
            HuntGroupType groupType = ConvertWorkflowTypeToHuntType(type);
            // Selects groups that have no callflow and whose type matches the converted workflow
            // type.
            return WhereIsNull(HuntGroup.Properties.CallflowRefId)
                .Where(HuntGroup.Properties.Type, groupType);
        }

        public HuntGroupCollection WhereIsAssignedToCallflow()
        {                  		
            return WhereIsNotNull(HuntGroup.Properties.CallflowRefId);
        }
        #endregion

        #region Utility members

        /// <summary>
        /// Rad maps to HuntGroupType.Rad. Every other workflow type falls to Voice.
        /// </summary>
        private static HuntGroupType ConvertWorkflowTypeToHuntType(IntelligentQueue.WorkflowType type)
        {
            HuntGroupType res;
            switch (type)
            {
                case IntelligentQueue.WorkflowType.Rad:
                    res = HuntGroupType.Rad;
                    break;
                default:
                    res = HuntGroupType.Voice;
                    break;
            }
            return res;
        }

        /// <summary>
        /// This function performs a quick setup (pre-provisioning) for the
        /// hunt group. These information are critical for a Workflow.
        /// </summary>
        public static Messages.QuickSetUpResponse QuickSetUp(QuickSetup.IQuickSetupInfo qsInfo)
        {
            // The `as` cast gives null when qsInfo is not a QuickSetupInfoHuntGroup.
            var command =
                new Commands.QuickSetup.QuickSetupHuntGroupCommand(qsInfo as QuickSetup.QuickSetupInfoHuntGroup);
            // Execute runs the command through the data portal and returns the command's Result.
            return Csla.DataPortal.Execute(command).Result;
        }

        #endregion
        /// <summary>
        /// Matches groups whose type is Voice or VoiceMail, combined with OR.
        /// </summary>
        public static WhereInfo WhereIsVoice()
        {
            return new WhereInfo(HuntGroup.Properties.Type,
                new List<object>() { HuntGroupType.Voice, HuntGroupType.VoiceMail }, DataProviders.CriteriaOperator.Equals, jaltaRen.Common.CombinationOperator.Or);
        }

        public static WhereInfo WhereIsRad()
        {
            return new WhereInfo(HuntGroup.Properties.Type,
                new List<object>() { HuntGroupType.Rad }, DataProviders.CriteriaOperator.Equals, jaltaRen.Common.CombinationOperator.Or);
        }
        protected override string TableName
        {
            get { return Entity<HuntGroup>.TableName; }
        }

        /// <summary>
        /// Site membership is resolved through the group's MediaServerRefId.
        /// </summary>
        protected override HuntGroupCollection WhereAssociatedToSite()
        {
            return Util.Helper.WhereAssociatedToSiteThroughMediaServer<HuntGroupCollection, HuntGroup>(this, HuntGroup.Properties.MediaServerRefId);
        }
    }    
}

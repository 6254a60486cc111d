using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Elderix.RenvoVik.Controllers
{
    public partial class CasesController
    {
        /// <summary>
        /// Tells the agent the case's follow-up was for (the record's AgentIdToNotify) that it is gone, through the
        /// statistics service's employee hub event; a case with no agent to notify tells no one.
        /// </summary>
        private void PublishFollowUpRemovedEvent(CaseRecord caseRecord)
        {
            if (caseRecord.AgentIdToNotify.HasValue)
            {
                mStatistics.PublishCaseFollowUpRemoved(caseRecord.AgentIdToNotify.Value.ToString(), new[] { caseRecord.Id });
            }
            else
            {
                Logger.Log(this, Level.Debug, "Case {0}: follow-up removed, no agent to notify", caseRecord.Id);
            }
        }
    }
}

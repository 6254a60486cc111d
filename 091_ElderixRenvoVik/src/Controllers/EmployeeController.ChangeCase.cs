using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using System;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// The ChangeCase action's case move (PutConversationByConversationId): the interaction's
    /// record in its index (voice, or messages for the other media) takes the new case id.
    /// With waitTillChangeIsCommitted the request waits for the write; else it is queued.
    /// </summary>
    public partial class EmployeeController
    {
        private void UpdateCaseForVoiceInteraction(Employee employee, string conversationId, string newCaseId, bool waitTillChangeIsCommitted,
            DateTime oldCaseCreatedOn, DateTime newCaseCreatedOn, DateTime interactionCreatedOn)
        {
            var record = mVoiceIndexController.Read(conversationId, interactionCreatedOn);
            if (record == null)
            {
                Logger.Log(this, Level.Warning, "Case cannot be changed to {0} for voice interaction Id {1}: interaction not found", newCaseId, conversationId);
                return;
            }

            Logger.Log(this, Level.Info, "Employee [{0}] moves voice interaction [{1}] from case [{2}] to case [{3}]", employee.Name, conversationId, record.Case, newCaseId);
            record.Case = newCaseId;
            if (waitTillChangeIsCommitted)
                mVoiceIndexController.UpdateAsync(record, false).Wait();
            else
                mVoiceIndexController.Update(record, false);
        }

        private void UpdateCaseForMultimediaInteraction(Employee employee, string conversationId, string newCaseId, bool waitTillChangeIsCommitted, string mediaType,
            DateTime oldCaseCreatedOn, DateTime newCaseCreatedOn, DateTime interactionCreatedOn)
        {
            var record = mMessageIndexController.Read(conversationId, interactionCreatedOn);
            if (record == null)
            {
                Logger.Log(this, Level.Warning, "Case cannot be changed to {0} for {1} interaction Id {2}: interaction not found", newCaseId, mediaType, conversationId);
                return;
            }

            Logger.Log(this, Level.Info, "Employee [{0}] moves {1} interaction [{2}] from case [{3}] to case [{4}]", employee.Name, mediaType, conversationId, record.Case, newCaseId);
            record.Case = newCaseId;
            if (waitTillChangeIsCommitted)
                mMessageIndexController.UpdateAsync(record, false).Wait();
            else
                mMessageIndexController.Update(record, false);
        }
    }
}

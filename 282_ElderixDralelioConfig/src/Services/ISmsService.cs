/*
 * Declares SMS operations: Save takes an Employee, an Agent and a ConversationRequestModel and
 * returns a string, while Delete uses a conversation id and a dialable string.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.DralelioConfig.Services
{
    public interface ISmsService
    {
        string Save(Employee employee, Agent agent, ConversationRequestModel model);

        void Delete(string conversationId, string fromDialable);
    }
}

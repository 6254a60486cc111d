using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Stores, deletes and lists queues for SMS conversations.
    /// </summary>
    public interface ISmsService
    {
        /// <summary>
        /// Saves the specified SMS conversation request into the database.
        /// </summary>
        /// <param name="employee">The owner of the message.</param>
        /// <param name="agent">The employee's agent state.</param>
        /// <param name="model">The parameters for sending the sms.</param>
        /// <returns>The identifier of the newly created conversation.</returns>
        string Save(Employee employee, Agent agent, ConversationRequestModel model);

        /// <summary>
        /// Marks the specified conversation as deleted in the database.
        /// </summary>
        /// <param name="conversationId">The Id of the conversation to delete.</param>
        /// <param name="fromDialable">The SMS number to use for extension lookup.</param>
        void Delete(string conversationId, string fromDialable);

        /// <summary>
        /// Retrieves the list of queues available to the specified employee for SMS
        /// </summary>
        /// <param name="employeeId">The employee Id.</param>
        /// <returns>An enumerable of all SMS queues available to the employee.</returns>
        IEnumerable<QueueBase> GetQueues(string employeeId);
    }
}

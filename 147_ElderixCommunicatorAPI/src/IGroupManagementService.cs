/*
 * Service contract for contact groups: create one by name, delete several by ID, and add or remove
 * contacts by ID.
 */
using System.Collections.Generic;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
    [ServiceContract]
    public interface IGroupManagementService
    {
        /// <summary>
        /// Returns the new group's ID as a string, the same form RemoveContactGroup and the member
        /// operations take.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        string AddContactGroup(string groupName);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void RemoveContactGroup(IList<string> contactGroupIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void AddMembers(string groupId, IList<string> contactIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void RemoveMembers(string groupId, IList<string> contactIds);
    }
}

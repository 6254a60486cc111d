/*
 * Fetches authorization data for a security role reference and an employee from the enterprise
 * management security service. The constructor stores both IDs; execution builds a
 * GetAuthorizationDataRequest from them, sends it through a newly created SecurityService and
 * keeps the response's Data as Result.
 */
using System;

using Csla;

using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;


namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Used to get the Authorization Data for the given SecurityRoleRef
    /// </summary>
    [Serializable]
    internal class GetSecurityRoleAuthorizationDataCommand : CommandBase
    {
        readonly Guid mRoleRefId;
        /// <summary>
        /// The Guid.Empty initializer is always overwritten, because the only constructor assigns
        /// the employeeId argument.
        /// </summary>
        readonly Guid mEmployeeId = Guid.Empty;

        internal GetSecurityRoleAuthorizationDataCommand(Guid roleRefId, Guid employeeId)
        {
            mRoleRefId = roleRefId;
            mEmployeeId = employeeId;
        }

        public DSAuthorization Result { get; private set; }

        protected override void DataPortal_Execute()
        {
            SecurityService service = EnterpriseServices.Client.ServiceFactory.Management.CreateSecurityService();
            GetAuthorizationDataRequest request = new GetAuthorizationDataRequest {SecurityRoleId = mRoleRefId, EmployeeId = mEmployeeId};

            GetAuthorizationDataResponse response = service.GetAuthorizationData(request);
            Result = response.Data;

        }
    }
}

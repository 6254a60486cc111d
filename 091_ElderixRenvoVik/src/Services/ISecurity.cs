using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Access checks against rule parameters, device ownership, monitoring rights and case or email
    /// records.
    /// </summary>
    public interface ISecurity
    {
        /// <summary>
        /// Checks whether an <paramref name="caller"/> has access rights for an <paramref name="operation"/> on the server.
        /// </summary>
        /// <param name="caller">The employee performing the verification.</param>
        /// <param name="operation">The form or component being accessed.</param>
        /// <param name="accessRights">An optional value to be passed into the rule engine to populate rule parameters.</param>
        /// <returns>True if the caller has the necessary access right, otherwise false.</returns>
        bool CheckAccess(Employee caller, string operation, RuleParameters accessRights = null);

        /// <summary>
        /// Checks whether a device can be accessed by a user
        /// </summary>
        /// <remarks>
        /// This function will only return true if the user is currently being monitored as per the userFunction.
        /// If the calling user is not a supervisor, it will also return true if the user field is not set, meaning the
        /// device is a generic device such as Anonymous Agent and the user has been explicitly given access to this function.
        /// </remarks>
        /// <param name="caller">The employee making the request to access the data.</param>
        /// <param name="targetEntity">The entity that is being modified (viz. Dialable)</param>
        /// <param name="accessRights">The security parameters made by the Rule Engine, if null then not required </param>
        /// <returns>True if the calling user has permission to interact with this user field, otherwise false</returns>
        bool CheckDeviceAccess(Employee caller, IEntity targetEntity, RuleParameters accessRights = null);

        /// <summary>
        /// Checks if the caller has permissions necessary to access voice conversations of a target employee.
        /// </summary>
        /// <param name="caller">The user performing the monitoring.</param>
        /// <param name="target">The user being monitored.</param>
        /// <returns>True if the caller has the rights to silent monitor.</returns>
        bool CheckSilentMonitorAccess(Employee caller, Employee target);

        /// <summary>
        /// Decides whether the caller may see this case record, judged from the caller's user info
        /// rather than an Employee.
        /// </summary>
        bool CheckCaseAccess(CaseRecord record, UserInfoModel caller);

        /// <summary>
        /// The case record is passed in alongside the message record so access to an email can be
        /// judged from the case it belongs to.
        /// </summary>
        bool CheckEmailAccess(MsgRecord messageRecord, CaseRecord caseRecord, UserInfoModel caller);
    }
}

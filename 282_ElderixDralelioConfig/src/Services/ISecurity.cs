/*
 * Declares two boolean access checks, one by operation name and one by IEntity target, each with
 * access rights and caller defaulting to null.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;

namespace Elderix.DralelioConfig.Services {
    public interface ISecurity {
        bool CheckAccess(string operation, RuleParameters accessRights = null, Employee caller = null);
        bool CheckDeviceAccess(IEntity target, RuleParameters accessRights = null, Employee caller = null);
    }
}

// The employee portal's permissions of the signed-in employee, read once at sign-in (Default.aspx) and kept
// in the session under "permissions": the portal scopes of the employee's security role, as the security
// service grants them to the "EmployeePortal" application.
using System;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management;

[Serializable]
public class EmployeePermissions
{
    public EmployeePermissions(ExtendedPrincipal principal)
    {
        MayViewOtherEmployeesofSchedule = HasScope(principal, AuthorizationConsts.c_SCOPE_MAY_VIEW_OTHER_EMPLOYEES_OF_SCHEDULE);
        MayTradeShifts = HasScope(principal, AuthorizationConsts.c_SCOPE_MAY_TRADE_SHIFTS);
    }

    public bool MayViewOtherEmployeesofSchedule { get; private set; }

    public bool MayTradeShifts { get; private set; }

    private static bool HasScope(ExtendedPrincipal principal, string scope)
    {
        principal.AuthorizationParameters["application"] = AuthorizationConsts.c_APPLICATIONEP;
        principal.AuthorizationParameters["scope"] = scope;
        return principal.CheckAccess();
    }
}

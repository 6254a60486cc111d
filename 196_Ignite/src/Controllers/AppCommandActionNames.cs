namespace Ignite.Controllers
{
    /// <summary>
    /// The names under which the dashboard registers the application's commands with
    /// ApplicationStateController (it stood nowhere; written from those registrations). App and the
    /// notification window run them by these names.
    /// </summary>
    public enum AppCommandActionNames
    {
        SignOut,
        Exit,
        Help,
        MinimizeWindow,
        MaximizeWindow,
        RestoreWindow,
        SelectNextTheme,
        SelectDashboard,
        ShowPowerPanel,
        ClosePowerPanel,
        ShowSidebarRegion,
        CloseSidebarRegion,
        ShowSignInRegion,
        CloseSignInRegion
    }
}

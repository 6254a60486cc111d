namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Describes the set of possible views that can register with the SlideViewer instance, and might be displayed
    /// to the user.
    /// </summary>
    public enum PowerPanelType
    {
        /// <summary>
        /// None means no power panel is shown.
        /// </summary>
        None,

        AgentGroupPresenceView,

        SettingsView,

        AuthenticationView,

        ShutDownView,

        StatisticsView,
        AgentPresence,
        Settings,
        SignOut,
        SignOutOrExit,
    }
}

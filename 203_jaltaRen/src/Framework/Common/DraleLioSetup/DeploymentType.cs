namespace jaltaRen.Framework.Common.DraleLioSetup
{
    /// <summary>
    /// None has value 4, not 0, so default(DeploymentType) is Client.
    /// </summary>
    public enum DeploymentType
    {
        Client,
        Enterprise,
        Remote,
        Hotfix,
        None,
        SystemCheck,

        // Kinds of deployment that the installer (043) names and that have no value above.
        Archive,
        Repair,
        CreateInstall,
        SilentUninstall,
        Standalone,
        Distributed,
        Standard,
        ManagerRole,
        Simple,
        MasterDatabase,
        Ignite,
        DraleLio,
        Full,
    }
}

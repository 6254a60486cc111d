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

        // The installer's names for the deployments above: the client and remote server packs
        // and their updates, the (on-premise) enterprise server and its repair, hotfix/service
        // pack updates.
        ClientComponentPack = Client,
        CCP = Client,
        ClientPackUpdate = Client,
        RemoteServer = Remote,
        RSP = Remote,
        RemoteUpdate = Remote,
        Server = Enterprise,
        PremiseBased = Enterprise,
        EnterpriseUpdate = Enterprise,
        SS = Enterprise,
        RSS = Enterprise,
        HotFix = Hotfix,
        Update = Hotfix,
        System_Check = SystemCheck
    }
}

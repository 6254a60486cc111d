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
        SystemCheck
    }
}

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// The rotate client credentials page's choices: ForceRun makes RotateClientCredentialsTask
    /// rotate the secrets on demand, ForceRunUP shows the Unify Phone key page on demand.
    /// Written from its callers: the class was in no file.
    /// </summary>
    public class ClientCredsData : BaseData
    {
        public bool ForceRun { get; set; }
        public bool ForceRunUP { get; set; }
    }
}

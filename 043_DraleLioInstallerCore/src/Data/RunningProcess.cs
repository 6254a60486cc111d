namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// A process that must not run during the deployment: Name is the process name matched
    /// against the running processes, FriendlyName is what the MetroInUse page lists.
    /// </summary>
    public class RunningProcess
    {
        public string Name { get; set; }
        public string FriendlyName { get; set; }
        public int ProcessID { get; set; }
    }
}

using System;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from its callers (Form1, ClientSupportPackage): one step of the package that the
    /// package's task manager runs, shows and reports on.
    /// </summary>
    internal interface ITask
    {
        String Name { get; }
        String Description { get; }
        bool RequiresAdminRights { get; }
        bool IsSystem { get; }
        bool IsRecommended { get; }
        bool Enabled { get; set; }
        BaseTask.STATE State { get; set; }
        String WorkingDirectory { get; set; }
        String ResultsData { get; }
        Exception TaskException { get; }

        BaseTask.STATE Process();
    }
}

using System;
using System.Linq;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// This Data Command is raised strictly with the imported recording names is changed. When that happens the name of the recording 
    /// in the database must match the name provided by the user to maintain consistency.
    /// </summary>
    [Serializable]
    public class AgentGreetingRenameDataCommand : Csla.CommandBase
    {
        readonly string mOriginalName;
        readonly string mNewName;
        readonly Guid mEmployeeGuid;

        public AgentGreetingRenameDataCommand(Guid employeeGuid, string originalName, string newName)
        {
            mEmployeeGuid = employeeGuid;
            mOriginalName = originalName;
            mNewName = newName;
        }

        [Csla.ForceRunServer]
        protected override void DataPortal_Execute()
        {
            // Every greeting of this employee with the old name is renamed, so duplicates under
            // that name all take the new one; with no match nothing is saved.
            foreach(PreAnnounce re in new PreAnnounceCollection().Where(PreAnnounce.Properties.EmployeeId, mEmployeeGuid).Where(PreAnnounce.Properties.Name, mOriginalName).Load())
            {
                Logger.Log(this, Level.Trace, "Re-naming agent greeting {0} to {1} for employee [{2}]", re.Name, mNewName, mEmployeeGuid);
                re.Name = mNewName;
                re.Save();
            }
        }
    }
}

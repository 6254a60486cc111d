/*
 * A collection of SyncPreview items under this name, with an empty table name and no other members
 * of its own.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace jaltaRen.Configuration.BusinessObjects
{

    [System.Serializable]
    public class WorkForceManagementCollection : EntityCollection<WorkForceManagementCollection, SyncPreview>
    {
        protected override string TableName
        {
            get { return string.Empty; }
        }
    }
}

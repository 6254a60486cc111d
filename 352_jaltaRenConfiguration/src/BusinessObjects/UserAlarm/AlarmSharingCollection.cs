using System;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm
{
    /// <summary>
    /// AlarmSharing entity collection base class.
    /// </summary>
    /// <generated>This class will be completely regenerated</generated>
    [Serializable]
    public class AlarmSharingCollection : EntityCollection<AlarmSharingCollection, AlarmSharing>
    {
        #region Table Name Override Generated
        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        protected override string TableName
        {
            get
            {
                // Reuses the table name that the AlarmSharing static constructor set, so the
                // collection and the entity always share one table.
                return AlarmSharing.TableName;
            }
        }
        #endregion
    }
}

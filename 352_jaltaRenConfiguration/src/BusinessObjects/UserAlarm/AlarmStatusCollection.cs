using System;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm
{
    /// <summary>
    /// AlarmStatus entity collection base class.
    /// </summary>
    /// <generated>This class will be completely regenerated</generated>
    [Serializable]
    public class AlarmStatusCollection : EntityCollection<AlarmStatusCollection, AlarmStatus>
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
                // The collection uses the table set in the AlarmStatus static constructor.
                return AlarmStatus.TableName;
            }
        }
        #endregion
    }
}

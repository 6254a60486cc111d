/*
 * Serializable collection of alarm configurations whose table name is taken from the AlarmConfig
 * entity type.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.Alarms
{
    [Serializable()]
    public class AlarmConfigCollection : EntityCollection<AlarmConfigCollection, AlarmConfig>
    {

        protected override string TableName
        {
            get
            {
                return Entity<AlarmConfig>.TableName;
            }
        }
    }
}

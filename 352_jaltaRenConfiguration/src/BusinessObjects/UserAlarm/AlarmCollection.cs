using System;

namespace jaltaRen.Configuration.BusinessObjects.UserAlarm;

/// <summary>
/// Business Object for tblConfig_AlarmConfig
/// </summary>
[Serializable]
public class AlarmCollection : EntityCollection<AlarmCollection, Alarm>
{
	/// <summary>
	/// Shares the alarm entity's table name, so the collection always reads the same table as a
	/// single Alarm.
	/// </summary>
	protected override string TableName => Entity<Alarm>.TableName;
}

using System.Collections.Generic;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
	/// <summary>
	/// Builds one instance of every alarm action; callers get a fresh list on each call, so actions
	/// are never shared between lists.
	/// </summary>
	internal static class AlarmActionFactory
	{
		/// <summary>
		/// Creates alarm actions.
		/// </summary>
		/// <returns>List of alarm actions.</returns>
		public static List<IAlarmAction> Create()
		{
			return new List<IAlarmAction>
			{
				new LoggerAction(),
				new EmailAction(),
				new ServiceRestartAction(),
				new SnmpAction()
			};
		}
	}
}

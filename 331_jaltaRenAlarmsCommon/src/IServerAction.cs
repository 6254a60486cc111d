/*
 * Extends actions with schedule, debounce, firing-mode and interval settings, plus setup and stop
 * calls, and defines the two firing modes.
 */
namespace jaltaRen.Alarms.Common
{
	public interface IServerAction : IAction
	{
		int  ScheduleID { get; set; }
		void Initialize();
		int  DebounceTimer  { get; set; }
		eALARM_FIRE_MODE FireMode { get; set; }
		int  FireInterval { get; set; }
		void StopAction();
	}

	#region eALARM_FIRE_MODE enum

	public enum eALARM_FIRE_MODE : short
	{
		eFIRE_ONCE		= 0,
		eFIRE_INTERVAL	= 1,
	};

	#endregion eALARM_FIRE_MODE enum
}

// Written from its one caller, StateMarqueeAlarmItem in MarqueeAlarmItem.cs (the enum stands nowhere
// else in the tree): the agent states a marquee state alarm can be set for. The caller stores a state
// in the alarm's "EventState" list as an sbyte and reads it back by the same cast. No stored numbers
// are known: the members are numbered in the order the caller lists them (its comment says the
// State0 to State14 resource keys do not follow the enum order).
namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
	/// <summary>
	/// Agent state of a marquee state alarm (stored as sbyte in the alarm's EventState list).
	/// </summary>
	public enum MasterState : sbyte
	{
		AUX_WORK,
		AVAIL,
		ACW,
		DND_OFF,
		EMERG_AUX_WORK,
		EMERG_ACW,
		EMERG_AVAIL,
		EMERG_DND,
		EMERG_HOTELING_AVAIL,
		EMERG_HOTELING_UNAVAIL,
		EMERG_NOT_COMPLETED,
		HOTELING_AVAIL,
		HOTELING_UNAVAIL,
		LOGGED_IN,
		LOGGED_OUT,
	}
}

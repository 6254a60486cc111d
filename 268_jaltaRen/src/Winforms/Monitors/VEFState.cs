using jaltaRen.Realtime;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// A device state that an alarm condition names (voice, email and fax agents alike), kept in
	/// the condition's value list as an sbyte. The numbers are the realtime agent states' own (the
	/// voice block of eAGENT_STATES), so a stored condition compares with the state the agent
	/// reports.
	/// </summary>
	public enum VEFState : sbyte
	{
		Unknown = eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN,
		LoggedOff = eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT,
		Idle = eAGENT_STATES.eAGENT_STATE_VOICE_IDLE,
		ACD = eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD,
		ACDHold = eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD,
		NonACD = eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD,
		NonACDHold = eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD,
		Outbound = eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT,
		OutboundHold = eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT,
		DND = eAGENT_STATES.eAGENT_STATE_VOICE_DND,
		WorkTimer = eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER,
		MakeBusy = eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY,
		Ringing = eAGENT_STATES.eAGENT_STATE_VOICE_RINGING,
		SystemMakeBusy = eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY,
		LoggedInNotPresent = eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT,
	}
}

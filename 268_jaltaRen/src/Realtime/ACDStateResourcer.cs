/*
 * Maps a numeric agent state to a display label. Values from VOICE_UNKNOWN to
 * EXT_LOGGED_IN_NOT_PRESENT that have a case take their text from the strongly typed Resources
 * class. Every other value is looked up by enum member name in the Legend strings resource.
 */
namespace jaltaRen.Realtime
{
	using System.Resources;
	using jaltaRen.WinForm_Applications.ClientShell.Properties;

	public class ACDStateResourcer
	{
		public static string GetStateName ( int state )
		{
			// jaltaRen.Realtime.ResourceManager hides the System.Resources one in this namespace
			global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Legend.strings", typeof(ACDStateResourcer).Assembly);
			// This range check relies on the enum values from VOICE_UNKNOWN to
			// EXT_LOGGED_IN_NOT_PRESENT being contiguous. Values in that range read their label
			// from the strongly typed Resources class.
			if( state >= (int)eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN && state <= (int)eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT )
				switch( (eAGENT_STATES)state )
				{
					case eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN:
						return Resources.eAGENT_STATE_VOICE_UNKNOWN;
					case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT:
						return Resources.eAGENT_STATE_VOICE_LOGGED_OUT;
					// The idle state is shown with the system-idle label.
					case eAGENT_STATES.eAGENT_STATE_VOICE_IDLE:
						return Resources.eAGENT_STATE_VOICE_SYSTEM_IDLE;
					case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD:
						return Resources.eAGENT_STATE_VOICE_TALK_NONACD;
					case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD:
						return Resources.eAGENT_STATE_VOICE_HOLD_NONACD;
					case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT:
						return Resources.eAGENT_STATE_VOICE_TALK_OUT;
					case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT:
						return Resources.eAGENT_STATE_VOICE_HOLD_OUT;
					case eAGENT_STATES.eAGENT_STATE_VOICE_DND:
						return Resources.eAGENT_STATE_VOICE_DND;
					case eAGENT_STATES.eAGENT_STATE_EXT_RINGING:
						return Resources.eAGENT_STATE_EXT_RINGING;
					case eAGENT_STATES.eAGENT_STATE_VOICE_OFF_HOOK:
						return Resources.eAGENT_STATE_VOICE_OFF_HOOK;
					case eAGENT_STATES.eAGENT_STATE_VOICE_CAMP_ON:
						return Resources.eAGENT_STATE_VOICE_CAMP_ON;
					case eAGENT_STATES.eAGENT_STATE_VOICE_FORWARDED_TO:
						return Resources.eAGENT_STATE_VOICE_FORWARDED_TO;
					case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD:
						return Resources.eAGENT_STATE_VOICE_HOLD_ACD;
					case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD:
						return Resources.eAGENT_STATE_VOICE_TALK_ACD;
					case eAGENT_STATES.eAGENT_STATE_EXT_WORK_TIMER:
						return Resources.eAGENT_STATE_EXT_WORK_TIMER;
					case eAGENT_STATES.eAGENT_STATE_EXT_MAKE_BUSY:
						return Resources.eAGENT_STATE_EXT_MAKE_BUSY;
					case eAGENT_STATES.eAGENT_STATE_EXT_SYSTEM_MAKE_BUSY:
						return Resources.eAGENT_STATE_EXT_SYSTEM_MAKE_BUSY;
					case eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT:
						return Resources.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT;
				}

			// In-range values with no case also reach this lookup. An undefined value's ToString
			// gives its number as text, and GetString returns null when no resource has that name.
			return manager.GetString( ( ( eAGENT_STATES ) state ).ToString() );
		}
	}
}

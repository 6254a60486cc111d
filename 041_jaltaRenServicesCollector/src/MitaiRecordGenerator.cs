/*
 * Builds fixed-layout text records for agent, extension, queue, group and sync events. Each record
 * starts with a header of "--", a one-character function code and the time as HHmmss, then
 * space-padded fields, and ends with CRLF. Each public method picks one of the private char codes
 * and passes its arguments to one of three private formatters: the agent layout with or without a
 * trailing reason, or the queue layout. Completed agent events pass empty IP and name and trim the
 * result, which strips the trailing padding and the CRLF; request records keep both. All members
 * are static and no state is shared.
 */
using System;
using System.Text;

using jaltaRen.Framework.Common;

namespace jaltaRen.Services.Collector {
	public class MitaiRecordGenerator {
		/// <summary>
		/// Each code becomes the third character of a record, right after "--". For agent events a
		/// lowercase request code usually pairs with an uppercase completed code, as 'f' with 'A'.
		/// The queue codes 'b' to 'e' are all lowercase.
		/// </summary>
		private const char PFACD_MITAI_PATH_SET_DND_REQ				= 'b';
		private const char PFACD_MITAI_PATH_SET_DND					= 'c';
		private const char PFACD_MITAI_PATH_REMOVE_DND_REQ			= 'd';
		private const char PFACD_MITAI_PATH_REMOVE_DND				= 'e';
		private const char PFACD_MITAI_AGENT_LOGIN_REQ				= 'f';
		private const char PFACD_MITAI_AGENT_LOGGED_IN				= 'A';
		private const char PFACD_MITAI_AGENT_LOGOUT_REQ				= 'h';
		private const char PFACD_MITAI_AGENT_LOGGED_OUT				= 'B';
		private const char PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ	= 'j';
		private const char PFACD_AGENT_SETMKBUSY_WITHREASON_CODE	= 'E';
		private const char PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ 		= 'l';
		private const char PFACD_MITAI_AGENT_REMOVE_MKBUSY 			= 'F';
		private const char PFACD_MITAI_AGENT_SET_DND_REQ 			= 'n';
		private const char PFACD_MITAI_AGENT_SET_DND				= 'C';
		private const char PFACD_MITAI_AGENT_REMOVE_DND_REQ			= 'p';
		private const char PFACD_MITAI_AGENT_REMOVE_DND				= 'D';
		private const char PFACD_MITAI_AGENT_REMOVE_WORK_TIMER_REQ	= 'm';
		private const char PFACD_MITAI_AGENT_REMOVE_WORK_TIMER		= 'M';
		private const char PFACD_MITAI_SYNC_STARTED					= 'v';
		private const char PFACD_MITAI_SYNC_QUEUE_CODE				= 'r';
		private const char PFACD_MITAI_SYNC_AGENT_GRP_CODE			= 's';
		private const char PFACD_MITAI_SYNC_AGENT_CODE				= 't';
		private const char PFACD_MITAI_SYNC_FINISHED				= 'u';
		private const char PFACD_MITAI_AGENT_JOIN_GROUP				= '$';
		private const char PFACD_MITAI_AGENT_LEAVE_GROUP			= '%';
		private const char PFACD_MITAI_AGENT_JOIN_ALL_GROUPS		= '^';
		private const char PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS		= '&';
		
		/// <summary>
		/// These codes are shared by the external-agent and external hot-desk methods and by the
		/// cancel-reseize-timer method.
		/// </summary>
		private const char PFACD_MITAI_EXTERNAL_AGENT_LOGIN_REQ		= '@';
		private const char PFACD_MITAI_EXTERNAL_AGENT_LOGOUT_REQ	= '#';
		private const char PFACD_MITAI_EXTERNAL_AGENT_CANCEL_RESEIZE_TIMER	= '*';

		/// <summary>
		/// Protected, so outside code cannot create instances; every member is static.
		/// </summary>
		protected MitaiRecordGenerator(
			){}

		/// <summary>
		/// Request records keep the caller IP and name padded and end with CRLF; a code of 0
		/// renders as "00".
		/// </summary>
		public static string GenerateAgentLoginRequestRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGIN_REQ, dt, agentID, extn, 0, causedByIP, causedByName );
		}
		/// <summary>
		/// The causedByIP and causedByName arguments are ignored. Example: agent "1234", extn
		/// "5000" at 09:05:07 gives "--A0905075000   1234   00" once Trim has removed the 32 blank
		/// spaces and the CRLF.
		/// </summary>
		public static string GenerateAgentLoginRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGGED_IN, dt, agentID, extn, 0, "", "").Trim();
		}
		public static string GenerateAgentLogoutRequestRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGOUT_REQ, dt, agentID, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateAgentLogoutRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGGED_OUT, dt, agentID, extn, 0, "", "").Trim(); 
		}
		/// <summary>
		/// The reason is appended unpadded after the 16-character name field.
		/// </summary>
		public static string GenerateAgentSetMKBRequestRecord( DateTime dt, string agentID, string extn, int code, string causedByIP, string causedByName, string reason ){
			return GenerateAgentRecord( PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ, dt, agentID, extn, code, causedByIP, causedByName, reason );
		}
		public static string GenerateAgentSetMKBRecord( DateTime dt, string agentID, string extn, int code, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_AGENT_SETMKBUSY_WITHREASON_CODE, dt, agentID, extn, code, "", "").Trim();
		}
		public static string GenerateAgentRemoveMKBRequestRecord( DateTime dt, string agentID, string extn, int code, string causedByIP, string causedByName, string reason ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ, dt, agentID, extn, code, causedByIP, causedByName, reason );
		}
		public static string GenerateAgentRemoveMKBRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_MKBUSY, dt, agentID, extn, 0, "", "").Trim();
		}
		public static string GenerateExtnSetDndRequestRecord( DateTime dt, string agentID, string extn, int code, string causedByIP, string causedByName, string reason ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_SET_DND_REQ, dt, agentID, extn, code, causedByIP, causedByName, reason );
		}
		public static string GenerateExtnSetDndRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_SET_DND, dt, agentID, extn, 0, "", "").Trim(); 
		}
		public static string GenerateExtnRemoveDndRequestRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName, string reason ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_DND_REQ, dt, agentID, extn, 0, causedByIP, causedByName, reason );
		}
		public static string GenerateExtnRemoveDndRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_DND, dt, agentID, extn, 0, "", "").Trim(); 
		}
		/// <summary>
		/// Unlike the other request records this one is trimmed, so it loses its CRLF and any
		/// trailing spaces in the reason.
		/// </summary>
		public static string GenerateAgentCancelWorkTimerRequestRecord( DateTime dt, string agentID, string extn, string causedByIP, string causedByName, string reason ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_WORK_TIMER_REQ, dt, agentID, extn, 0, causedByIP, causedByName, reason ).Trim();
		}
		public static string GenerateAgentCancelWorkTimerRecord( DateTime dt, string agentID, string extn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_REMOVE_WORK_TIMER, dt, agentID, extn, 0, "", "").Trim();
		}
		/// <summary>
		/// Queue records have no code field, and the id comes before the dial value, whereas the
		/// agent layout puts the extension first.
		/// </summary>
		public static string GenerateQueueSetDndRequestRecord( DateTime dt, string queueID, string dial, string causedByIP, string causedByName, string reason ){
			return GenerateQueueRecord( PFACD_MITAI_PATH_SET_DND_REQ, dt, queueID, dial, causedByIP, causedByName, reason );
		}
		/// <summary>
		/// Completed queue records keep IP, name, reason and CRLF and are not trimmed, unlike
		/// completed agent records.
		/// </summary>
		public static string GenerateQueueSetDndRecord( DateTime dt, string queueID, string dial, string causedByIP, string causedByName, string reason ){
			return GenerateQueueRecord( PFACD_MITAI_PATH_SET_DND, dt, queueID, dial, causedByIP, causedByName, reason );
		}
		public static string GenerateQueueRemoveDndRequestRecord( DateTime dt, string queueID, string dial, string causedByIP, string causedByName, string reason ){
			return GenerateQueueRecord( PFACD_MITAI_PATH_REMOVE_DND_REQ, dt, queueID, dial, causedByIP, causedByName, reason );
		}
		public static string GenerateQueueRemoveDndRecord( DateTime dt, string queueID, string dial, string causedByIP, string causedByName, string reason ){
			return GenerateQueueRecord( PFACD_MITAI_PATH_REMOVE_DND, dt, queueID, dial, causedByIP, causedByName, reason );
		}
		/// <summary>
		/// Sync markers are a bare header stamped with Utility.Now plus CRLF, such as
		/// "--v143000\r\n".
		/// </summary>
		public static string GenerateMiTaiSyncStarted(){
			return string.Format( "{0}\r\n", GenerateHeader( PFACD_MITAI_SYNC_STARTED, Utility.Now ) );
		}
		public static string GenerateMiTaiSyncEnded(){
			return string.Format( "{0}\r\n", GenerateHeader( PFACD_MITAI_SYNC_FINISHED, Utility.Now ) );
		}		
		/// <summary>
		/// Hot-desk requests reuse the agent login and logout request codes, so their output cannot
		/// be told apart from agent requests with the same values.
		/// </summary>
		public static string GenerateHotDskLoginRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGIN_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateHotDskLogoutRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LOGOUT_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		/// <summary>
		/// The extension field is empty and pads to 7 spaces. The reason becomes invokerDn, a dash
		/// and the comma list; "2000" with {"G1","G2"} gives "2000-G1,G2", and an empty array gives
		/// "2000-".
		/// </summary>
		public static string GenerateAgentJoinGroupsRequestRecord( DateTime time, string agentID, string[] groups, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_JOIN_GROUP, time, agentID, "", 0, ip, name, invokerDn + "-" + BuildGroupList( groups ) );
		}
		public static string GenerateAgentLeaveGroupsRequestRecord( DateTime time, string agentID, string[] groups, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LEAVE_GROUP, time, agentID, "", 0, ip, name, invokerDn + "-" + BuildGroupList( groups ) );
		}
		public static string GenerateAgentJoinAllGroupsRequestRecord( DateTime time, string agentID, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_JOIN_ALL_GROUPS, time, agentID, "", 0, ip, name, invokerDn );
		}
		public static string GenerateAgentLeaveAllGroupsRequestRecord( DateTime time, string agentID, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS, time, agentID, "", 0, ip, name, invokerDn );
		}
		/// <summary>
		/// The extension variants leave the id empty and put extnId in the extension field, the
		/// reverse of the agent variants.
		/// </summary>
		public static string GenerateExtnLeaveAllGroupsRequestRecord( DateTime time, string extnId, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS, time, "", extnId, 0, ip, name, invokerDn );
		}
		public static string GenerateExtnLeaveGroupsRequestRecord( DateTime time, string extnId, string[] groups, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_LEAVE_GROUP, time, "", extnId, 0, ip, name, invokerDn + "-" + BuildGroupList( groups ) );
		}
		public static string GenerateExtnJoinAllGroupsRequestRecord( DateTime time, string extnId, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_JOIN_ALL_GROUPS, time, "", extnId, 0, ip, name, invokerDn );
		}
		public static string GenerateExtnJoinGroupsRequestRecord( DateTime time, string extnId, string[] groups, string ip, string name, string invokerDn ){
			return GenerateAgentRecord( PFACD_MITAI_AGENT_JOIN_GROUP, time, "", extnId, 0, ip, name, invokerDn + "-" + BuildGroupList( groups ) );
		}
		/// <summary>
		/// The external login methods produce identical output for identical arguments, as do the
		/// external logout methods below.
		/// </summary>
		public static string GenerateExternalAgentLoginRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_EXTERNAL_AGENT_LOGIN_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateExternalHotDskUsrLoginRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_EXTERNAL_AGENT_LOGIN_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateExternalAgentLogoutRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_EXTERNAL_AGENT_LOGOUT_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateExternalHotDskUsrLogoutRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_EXTERNAL_AGENT_LOGOUT_REQ, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		public static string GenerateCancelReseizeTimerRequestRecord( DateTime dt, string hotDeskExtnId, string extn, string causedByIP, string causedByName ){
			return GenerateAgentRecord( PFACD_MITAI_EXTERNAL_AGENT_CANCEL_RESEIZE_TIMER, dt, hotDeskExtnId, extn, 0, causedByIP, causedByName );
		}
		/// <summary>
		/// Layout: 9-character header, extn in 7, id in 7, code, IP in 16 and name in 16. PadRight
		/// never truncates, so a longer value widens its field and shifts every later field. A null
		/// string argument throws when PadRight is called on it.
		/// </summary>
		private static string GenerateAgentRecord( char fn, DateTime dt, string id, string extn, int code, string causedByIP, string causedByName ){
			return string.Format( "{0}{1}{2}{3}{4}{5}\r\n",				
				GenerateHeader( fn, dt ),
				extn.PadRight( 7, ' ' ),
				id.PadRight( 7, ' ' ),
				( code >= 0 ) ? code.ToString( "00" ) : code.ToString( "0" ),
				causedByIP.PadRight( 16, ' ' ),
				causedByName.PadRight( 16, ' ' ) 
				);

		}
		/// <summary>
		/// Same layout as the overload above, with the reason appended unpadded before the CRLF; a
		/// null reason formats as nothing.
		/// </summary>
		private static string GenerateAgentRecord( char fn, DateTime dt, string id, string extn, int code, string causedByIP, string causedByName, string reason ){
			return string.Format( "{0}{1}{2}{3}{4}{5}{6}\r\n",				
				GenerateHeader( fn, dt ),
				extn.PadRight( 7, ' ' ),
				id.PadRight( 7, ' ' ),
				( code >= 0 ) ? code.ToString( "00" ) : code.ToString( "0" ),
				causedByIP.PadRight( 16, ' ' ),
				causedByName.PadRight( 16, ' ' ), 
				reason );
		}
		/// <summary>
		/// Layout: header, id in 7, dial in 7, IP in 16, name in 16, then the reason unpadded and
		/// CRLF.
		/// </summary>
		private static string GenerateQueueRecord( char fn, DateTime dt, string id, string dial, string causedByIP, string causedByName, string reason ){
			return string.Format( "{0}{1}{2}{3}{4}{5}\r\n",				
				GenerateHeader( fn, dt ),
				id.PadRight( 7, ' ' ),
				dial.PadRight( 7, ' ' ),
				causedByIP.PadRight( 16, ' ' ),
				causedByName.PadRight( 16, ' ' ), 
				reason );
		}
		/// <summary>
		/// Only the 24-hour time of day is written, with no date; 14:03:09 with code 'b' gives
		/// "--b140309", always 9 characters.
		/// </summary>
		private static string GenerateHeader( char fn, DateTime dt ){
			return string.Format( "--{0}{1}", fn, dt.ToString( "HHmmss" ) );
		}
		/// <summary>
		/// Joins the groups with commas and no trailing separator. A null array throws when Length
		/// is read.
		/// </summary>
		private static string BuildGroupList( string[] groups ){
			StringBuilder b = new StringBuilder();
			// The first element is written without a comma, so every later one can be prefixed
			// with one.
			if( groups.Length > 0 ){
				b.Append( groups[ 0 ] );
			}
			// Starts at 1 because element 0 is already written; for an empty array neither branch
			// runs and the result is "".
			for( int i = 1; i < groups.Length; ++i ){
				b.AppendFormat( ",{0}", groups[ i ] );
			}
			return b.ToString();
		}
	}
}

/*
 * Defines the numeric vocabulary for talking to a recorder: 32-bit message IDs, fixed buffer
 * sizes, enumerated result and state codes, and byte-exact structures for message headers and
 * payloads. Each message ID is a bitwise OR of three parts: a direction nibble (CSI, RSI or ESI),
 * a segment (SIF_*) and a sixteen-bit command code (SIS_*). The SI_*_MASK constants take those
 * parts apart again. The SID_ structs use sequential layout with Pack=1 and fixed-length marshaled
 * fields, so their marshaled size is the plain sum of their fields, and the SIE_ enums name the
 * numbers carried in their uint fields.
 */
using System;
using System.Runtime.InteropServices;

namespace BrariTo.RAI
{
    /// <summary>
    /// A container with no instance fields: every member is a const, a nested struct, a nested enum
    /// or the nested static class of command IDs. An instance would therefore carry no data.
    /// Because C# const values are copied into each referencing assembly when that assembly
    /// compiles, changing a number here reaches another assembly only after it is rebuilt. A
    /// recompile of this project alone leaves older builds sending the old value.
    /// </summary>
    public sealed class RBSI
    {
        /// <summary>
        /// The three masks cover disjoint bits that together fill the word: 0xF0000000 | 0x0FFF0000
        /// | 0x0000FFFF = 0xFFFFFFFF. Traced through CSI_LOGIN (0x88000100): &amp; SI_DIR_MASK
        /// gives 0x80000000 (CSI), &amp; SI_SEGMENT_MASK gives 0x08000000 (SIF_GENERAL), &amp;
        /// SI_COMMAND_MASK gives 0x0100 (SIS_LOGIN). The results are not shifted down, so each can
        /// be compared directly with the direction, SIF_ and SIS_ constants in this class.
        /// </summary>
        public const uint SI_DIR_MASK = 0xF0000000;
        public const uint SI_SEGMENT_MASK = 0x0FFF0000;
        public const uint SI_COMMAND_MASK = 0x0000FFFF;
        /// <summary>
        /// The direction values use only the top nibble and differ only there (0x8, 0x9, 0xA), so
        /// one segment and command code yields three distinct IDs. For example, SIF_CONFIGURATION |
        /// SIS_SHUTDOWN gives 0x88010105 as CSI_SHUTDOWN and 0x98010105 as RSI_SHUTDOWN. Moving an
        /// ID to another direction is (id &amp; ~SI_DIR_MASK) | RSI, which keeps the segment and
        /// command bits unchanged.
        /// </summary>
        public const uint CSI             = 0x80000000;
        public const uint RSI             = 0x90000000;
        public const uint ESI             = 0xA0000000;
        
        // List the segments:
        public const uint SIF_GENERAL					= 0x08000000;
        /// <summary>
        /// Every segment value carries 0x800 to 0x806 in the twelve-bit segment field, so the
        /// leading 0x08 is part of the value that masking keeps. Test a segment with (id &amp;
        /// SI_SEGMENT_MASK) == SIF_SEARCH rather than by shifting out a small index. No segment
        /// value reaches into the direction nibble or the command half, so ORing the three parts
        /// never carries between them.
        /// </summary>
        public const uint SIF_CONFIGURATION				= 0x08010000;
        public const uint SIF_ARCHIVE					= 0x08020000;
        public const uint SIF_SEARCH					= 0x08030000;
        public const uint SIF_REPLAY					= 0x08040000;
        public const uint SIF_STATISTICS				= 0x08050000;
        public const uint SIF_ENGINEER					= 0x08060000;
        
        /// <summary>
        /// Codes 0 to 5 lie below 0x0100, where the command codes in this class begin. None of them
        /// can equal any SIS_ command code defined here, even though all share the same sixteen-bit
        /// command field.
        /// </summary>
        public const uint SIS_UNKNOWN_COMMAND			= 0x00000000;
        public const uint SIS_BAD_DATA					= 0x00000001;
        public const uint SIS_COMMAND_UNAVAILABLE		= 0x00000002;
        public const uint SIS_LOGIN_EXPIRED				= 0x00000003;
        public const uint SIS_NO_PERMISSION				= 0x00000004;
        public const uint SIS_UNABLE_TO_COMPLETE_OPERATION          = 0x00000005;
        
        /// <summary>
        /// Command codes fill the low sixteen bits and are reused across segments and directions.
        /// SIS_STATUS appears in CSI_GET_RECORDER_STATUS (0x88000102), CSI_GET_ARCHIVE_STATUS
        /// (0x88020102) and CSI_GET_SEARCH_STATUS (0x88030102), and only the segment bits tell
        /// those three apart. A command code alone therefore does not identify a message; compare
        /// the full ID, or both the masked segment and the masked command.
        /// </summary>
        public const uint SIS_LOGIN					= 0x00000100;
        public const uint SIS_LOGOUT					= 0x00000101;
        public const uint SIS_STATUS					= 0x00000102;
        public const uint SIS_SETTINGS					= 0x00000103;
        public const uint SIS_UNLOAD					= 0x00000104;
        public const uint SIS_SHUTDOWN					= 0x00000105;
        public const uint SIS_VERSION_INFO				= 0x00000106;
        
        public const uint SIS_RESULTS					= 0x00000107;
        public const uint SIS_STOP					= 0x00000108;
        public const uint SIS_DB_DESCRIPTOR				= 0x00000109;
        /// <summary>
        /// SIS_DO carries different requests depending on the segment it is ORed with. It gives
        /// CSI_SEARCH (0x8803010A) in SIF_SEARCH and CSI_GET_STATISTIC (0x8805010A) in
        /// SIF_STATISTICS. A switch on the command bits alone would treat a statistics request as a
        /// search.
        /// </summary>
        public const uint SIS_DO					= 0x0000010A;
        public const uint SIS_RESULTS_DEFINITION			= 0x0000010B;
        public const uint SIS_CRITERIA					= 0x0000010C;
        public const uint SIS_CONTINUE					= 0x0000010D;
        
        /// <summary>
        /// Shared by the search segment, as CSI_GET_CALL_DETAILS (0x8803010E), and the replay
        /// segment, as CSI_GET_CALL_DATA (0x8804010E). Only the segment bits separate a
        /// call-details request from a call-data request.
        /// </summary>
        public const uint SIS_CALL_DATA					= 0x0000010E;
        
        public const uint SIS_LOG_ENTRIES				= 0x0000010F;
        
        public const uint SIS_AVAILABLE					= 0x00000110;
        
        public const uint SIS_RECORDABLE_ITEMS				= 0x00000111;
        public const uint SIS_SET_RECORDABLE_ITEMS			= 0x00000112;
        
        public const uint SIS_LIVE_ACQUIRE_ITEMS			= 0x00000113;
        public const uint SIS_LIVE_ACQUIRE				= 0x00000114;
        
        /// <summary>
        /// Used both in archive requests (CSI_LOAD_DRIVE, 0x88020115) and as an archive-segment ESI
        /// ID (ESI_MEDIA_LOADED, 0xA8020115). SIS_UNLOAD pairs the same way with CSI_UNLOAD_DRIVE
        /// and ESI_MEDIA_UNLOADED, so one code serves both the request and the event, separated by
        /// direction alone.
        /// </summary>
        public const uint SIS_LOAD					= 0x00000115;
        
        public const uint SIS_SET_SETTINGS				= 0x00000116;
        
        public const uint SIS_LICENSE_CODE				= 0x00000117;
        
        public const uint SIS_ACTIVE_ALARMS				= 0x00000118;
        
        public const uint SIS_LICENSED_FEATURES				= 0x00000119;
        
        public const uint SIS_CHANNEL_MODE				= 0x0000011A;
        public const uint SIS_SET_CHANNEL_MODE				= 0x0000011B;
        
        public const uint SIS_SERIAL_NUMBER				= 0x0000011C;
        
        public const uint SIS_ITEM_TEXT					= 0x0000011D;
        
        public const uint SIS_MEDIA_LIST				= 0x0000011E;
        
        public const uint SIS_GET_GROUPS				= 0x0000011F;
        public const uint SIS_SET_GROUPS				= 0x00000120;
        
        public const uint SIS_CHANNEL_NAMES				= 0x00000121;
        public const uint SIS_SET_CHANNEL_NAMES				= 0x00000122;
        
        public const uint SIS_GET_GROUP_MEMBERS				= 0x00000123;
        public const uint SIS_SET_GROUP_MEMBERS				= 0x00000124;
        
        public const uint SIS_RAM_CONFIG				= 0x00000125;
        public const uint SIS_CARD_ADDRESSES				= 0x00000126;
        
        public const uint SIS_PP_CONFIG					= 0x00000127;
        public const uint SIS_SET_PP_CONFIG				= 0x00000128;
        
        public const uint SIS_CARD_CONFIG				= 0x00000129;
        public const uint SIS_SET_CARD_CONFIG				= 0x0000012A;
        
        public const uint SIS_CHANNEL_CONFIG				= 0x0000012B;
        public const uint SIS_SET_CHANNEL_CONFIG			= 0x0000012C;
        
        public const uint SIS_TYPE_COPY_ALL				= 0x0000012D;
        public const uint SIS_SUPPORTED_ALGORITHMS			= 0x0000012E;
        
        public const uint SIS_ADD_CARD					= 0x0000012F;
        public const uint SIS_DELETE_CARD				= 0x00000130;
        
        public const uint SIS_RESET_DSPS				= 0x00000131;
        
        public const uint SIS_GET_DALSALOR_MODE		 		= 0x00000134;
        public const uint SIS_SET_DALSALOR_MODE		 		= 0x00000135;
        
        /// <summary>
        /// Unlike the other analogue replay codes, which are combined with SIF_REPLAY, this one is
        /// combined with SIF_GENERAL in CSI_ANALOGUE_REPLAY_SERVER (0x88000136) and
        /// RSI_ANALOGUE_REPLAY_SERVER (0x98000136). Matching it under the replay segment would find
        /// nothing.
        /// </summary>
        public const uint SIS_ANALOGUE_REPLAY_SERVER			= 0x00000136;
        
        /// <summary>
        /// Each start and stop code here feeds three replay-segment IDs, one per direction.
        /// SIS_ANALOGUE_REPLAY_START gives CSI_REQUEST_ANALOGUE_REPLAY 0x88040137,
        /// RSI_ANALOGUE_REPLAY_REQUESTED 0x98040137 and ESI_ANALOGUE_REPLAY_START 0xA8040137. The
        /// names differ per direction but the low 28 bits are identical.
        /// </summary>
        public const uint SIS_ANALOGUE_REPLAY_START			= 0x00000137;
        public const uint SIS_ANALOGUE_REPLAY_STOP			= 0x00000138;
        
        public const uint SIS_ANALOGUE_LIVE_ACQUIRE_START		= 0x00000139;
        public const uint SIS_ANALOGUE_LIVE_ACQUIRE_STOP		= 0x0000013A;
        
        public const uint SIS_ANALOGUE_REPLAY_DATA			= 0x0000013B;
        public const uint SIS_ANALOGUE_LIVE_ACQUIRE_DATA		= 0x0000013C;
        
        /// <summary>
        /// The status-update codes are combined with CSI and RSI further down
        /// (CSI_UPDATE_ANALOGUE_REPLAY_STATUS, 0x8804013D), not with ESI. They are distinct from
        /// SIS_ANALOGUE_REPLAY_STATUS (0x13F), which forms the CSI_GET_ and RSI_ status pair, so an
        /// update and a status query never share an ID.
        /// </summary>
        public const uint SIS_ANALOGUE_REPLAY_STATUS_UPDATE		= 0x0000013D;
        public const uint SIS_ANALOGUE_LIVE_ACQUIRE_STATUS_UPDATE	= 0x0000013E;
        
        public const uint SIS_ANALOGUE_REPLAY_STATUS			= 0x0000013F;
        public const uint SIS_ANALOGUE_LIVE_ACQUIRE_STATUS		= 0x00000140;
        
        /// <summary>
        /// The LOGI codes run from 0x141 to 0x149. Some appear in all three directions in the
        /// configuration segment: SIS_LOGI_RESOURCES yields CSI_GET_LOGI_RESOURCES,
        /// RSI_LOGI_RESOURCES and ESI_LOGI_RESOURCE_DETAILS. SIS_LOGI_DELETED, SIS_RECORDER_DELETED
        /// and SIS_REQUEST_LOGI_RESOURCES are combined only with ESI in this class.
        /// </summary>
        public const uint SIS_DOWNLOAD_LOGI_RESOURCES			= 0x00000141;
        public const uint SIS_LOGI_RESOURCES					= 0x00000142;
        public const uint SIS_LOGI_RECORDERS					= 0x00000143;
        public const uint SIS_LOGI_DETAILS						= 0x00000144;
        public const uint SIS_LOGI_STATUS						= 0x00000145;
        public const uint SIS_NEW_LOGI_CONFIG					= 0x00000146;
        public const uint SIS_LOGI_DELETED						= 0x00000147;
        public const uint SIS_RECORDER_DELETED					= 0x00000148;
        public const uint SIS_REQUEST_LOGI_RESOURCES			= 0x00000149;
        
        public const uint SIS_CALLSTORE_STATUS					= 0x0000014A;
        public const uint SIS_GET_CALL_DELETION_AGE				= 0x0000014B;
        public const uint SIS_SET_CALL_DELETION_AGE				= 0x0000014C;
       
        public const uint SIS_GET_NETWORKSTORAGE_BACKLOG        = 0x0000014D;

		/// <summary>
		/// Combined only with ESI and SIF_GENERAL, as ESI_LOGGED_OUT (0xA800014E); no CSI or RSI ID
		/// in this class uses it.
		/// </summary>
		public const uint SIS_INVALIDATE_SESSION                = 0x0000014E;
        
        public const uint SIS_SUBSCRIBE_EVENTS                  = 0x0000014F;
        
        /// <summary>
        /// Call start, stop and archived codes are combined only with ESI in this class. Start and
        /// stop go in SIF_REPLAY (ESI_CALL_START_RECORDING, 0xA8040150), while archived goes in
        /// SIF_ARCHIVE (ESI_CALL_ARCHIVED, 0xA8020152), so the three events are not all in one
        /// segment.
        /// </summary>
        public const uint SIS_CALL_START_RECORDING              = 0x00000150;
        public const uint SIS_CALL_STOP_RECORDING               = 0x00000151;
        public const uint SIS_CALL_ARCHIVED                     = 0x00000152;

        public const uint SIS_MEDIA_SECURITY                    = 0x00000153;
        public const uint SIS_SET_MEDIA_SECURITY                = 0x00000154;
        
        public const uint SIS_ANNOTATION_CONFIGURATION          = 0x00000155;
        public const uint SIS_ANNOTATE_CALL                     = 0x00000156;
        
        /// <summary>
        /// Four login codes exist: plain (0x100), silent (0x157), extended (0x16C) and extended
        /// silent (0x16D). Each has its own CSI and RSI ID in the general segment and its own SCT_
        /// entry, so choosing a login variant means choosing one of four distinct message IDs.
        /// </summary>
        public const uint SIS_SILENT_LOGIN                      = 0x00000157;
        
        public const uint SIS_RECORD_ON_DEMAND_STATE            = 0x00000158;
        public const uint SIS_SET_RECORD_ON_DEMAND_STATE        = 0x00000159;
        public const uint SIS_RECORD_ON_DEMAND_DEVICES          = 0x0000015a;
        
        public const uint SIS_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES = 0x0000015b;
        
        public const uint SIS_PERMISSIONS			= 0x0000015c;

        /// <summary>
        /// Two similarly named codes exist. This one (0x15D) is used only by
        /// ESI_ANALOGUE_REPLAY_CONTROL (0xA804015D), while SIS_CONTROL_ANALOGUE_REPLAY (0x162)
        /// forms the CSI and RSI pair (0x88040162, 0x98040162). Using the wrong one builds a
        /// valid-looking ID that matches neither.
        /// </summary>
        public const uint SIS_ANALOGUE_REPLAY_CONTROL        = 0x0000015d;  // Added 1.62.1
        public const uint SIS_RECORDER_TIME                  = 0x0000015e;  // Added 1.65.28
        public const uint SIS_SET_ARCHIVE_STATE_CALL         = 0x0000015f;  // Added 1.69.1
        public const uint SIS_SET_ARCHIVE_STATE_DEVICE       = 0x00000160;  // Added 1.69.1
        public const uint SIS_SEND_CALL_BY_EMAIL             = 0x00000161;  // Added 1.71.1
        public const uint SIS_CONTROL_ANALOGUE_REPLAY        = 0x00000162;  // Added 1.76.1
        public const uint SIS_RECORDING_SNAPSHOT             = 0x00000163;  // added in 1.76.10
        public const uint SIS_GET_RECORDABLE_ITEM_STATS      = 0x00000164;  // Added 1.78.1
        public const uint SIS_RESET_RECORDABLE_ITEM_STATS    = 0x00000165;  // Added 1.78.1
        /// <summary>
        /// The random-search codes are combined with SIF_SEARCH, beside the ordinary search codes:
        /// CSI_SEARCH_RANDOM is 0x88030166 and CSI_GET_SEARCH_RANDOM_STATUS is 0x88030167. They do
        /// not reuse SIS_DO or SIS_STATUS, so they never collide with the ordinary search and
        /// status IDs.
        /// </summary>
        public const uint SIS_DO_RANDOM                      = 0x00000166;  // added 1.80.3
        public const uint SIS_STATUS_RANDOM                  = 0x00000167;  // added 1.80.3
        public const uint SIS_CALL_START_RECORDING2          = 0x00000168;  // Added 1.83.1
        public const uint SIS_CALL_STOP_RECORDING2           = 0x00000169;  // Added 1.83.1
        public const uint SIS_NAS_CALL_IMPORTED              = 0x0000016A;  // Added 1.83.1
        public const uint SIS_NAS_CALL_IMPORTED2             = 0x0000016B;  // Added 1.83.1
		/// <summary>
		/// Extended and plain login differ only in their command code. The structs SID_LOGIN and
		/// SID_EXTENDED_LOGIN carry username and password fields of 11/12 bytes and 257/131 bytes
		/// respectively, so their payloads are 23 and 388 bytes.
		/// </summary>
		public const uint SIS_EXTENDED_LOGIN                 = 0x0000016C;  // Added 1.85.1
		public const uint SIS_EXTENDED_SILENT_LOGIN          = 0x0000016D;  // Added 1.85.1
		public const uint SIS_SUPPRESS_CALL					 = 0x0000016e;  // Added 1.86.1
		public const uint SIS_CONSTRAIN_CALL_EVENTS          = 0x0000016F;  // Added 1.92.2

		public const uint SIS_ADD_AGENT_TO_SIP_CALL			 = 0x00000170;	// Added 1.95.2

        /// <summary>
        /// The security-filter and user-management codes are all combined with SIF_CONFIGURATION
        /// further down. For example, CSI_CREATE_SECURITY_FILTER is 0x88010171 and its reply
        /// RSI_FILTER_CREATED is 0x98010171.
        /// </summary>
        public const uint SIS_CREATE_SECURITY_FILTER         = 0x00000171;  // Feb 2009
        public const uint SIS_DELETE_SECURITY_FILTER         = 0x00000172;  // Feb 2009
        public const uint SIS_MODIFY_SECURITY_FILTER         = 0x00000173;  // Feb 2009
        public const uint SIS_CURRENT_USERS                  = 0x00000174;  // Feb 2009
        public const uint SIS_ADD_USER_FILTER                = 0x00000175;  // Feb 2009
        public const uint SIS_DETACH_USER_FILTER             = 0x00000176;  // Feb 2009
        public const uint SIS_COPY_USER                      = 0x00000177;  // Feb 2009
        public const uint SIS_DELETE_USER                    = 0x00000178;  // Feb 2009
        public const uint SIS_RESET_USER_PASSWORD            = 0x00000179;  // Feb 2009
	
        /// <summary>
        /// The NAS codes from 0x17A go with SIF_ARCHIVE, with two exceptions.
        /// SIS_NAS_COMPRESSION_LICENSED is combined with SIF_CONFIGURATION (0x8801018A), while
        /// SIS_GET_NAS_COMPRESSION stays in the archive segment (0x88020189). SIS_NAS_CALL_IMPORTED
        /// and its second form are ESI IDs in SIF_REPLAY.
        /// </summary>
        public const uint SIS_GET_NAS_STATUS                 = 0x0000017a;    // Added in 1.106.1
        public const uint SIS_GET_NAS_CONFIG                 = 0x0000017b;    // Added in 1.106.1
        public const uint SIS_SET_NAS_CONFIG                 = 0x0000017c;    // Added in 1.106.1
        public const uint SIS_ADD_NAS                        = 0x0000017d;    // Added in 1.106.1
        public const uint SIS_DELETE_NAS                     = 0x0000017e;    // Added in 1.106.1
        public const uint SIS_SET_NAS_ONLINE                 = 0x0000017f;    // Added in 1.106.1
        public const uint SIS_ABORT_NAS_IMPORT               = 0x00000180;    // Added in 1.106.1
        public const uint SIS_GET_NAS_RULES                  = 0x00000181;    // Added in 1.106.1
        public const uint SIS_ADD_NAS_RULE                   = 0x00000182;    // Added in 1.106.1
        public const uint SIS_DELETE_NAS_RULE                = 0x00000183;    // Added in 1.106.1
        public const uint SIS_UPDATE_NAS_RULE                = 0x00000184;    // Added in 1.106.1
        /// <summary>
        /// Combined with SIF_SEARCH beside SIS_SUPPRESS_CALL, giving CSI_SUPPRESS_CALL_DUMP_AUDIO
        /// 0x88030187 and RSI_CALL_SUPPRESSED_DUMP_AUDIO 0x98030187.
        /// </summary>
        public const uint SIS_SUPPRESS_CALL_DUMP_AUDIO       = 0x00000187;    // Added in 1.106.1
        public const uint SIS_LIVE_ACQUIRE_MULTIDEVICE       = 0x00000188;    // Added in 1.109.1
        public const uint SIS_GET_NAS_COMPRESSION            = 0x00000189;    // Added in 1.110.1
        public const uint SIS_NAS_COMPRESSION_LICENSED       = 0x0000018a;    // Added in 1.110.1
        public const uint SIS_CALL_DATA_2                    = 0x0000018b;    // Added in 1.110.1
        
        /// <summary>
        /// Call suppression start and stop are requested in SIF_SEARCH (CSI_SUPPRESS_CALL_START,
        /// 0x8803018C) but reported as events in SIF_REPLAY (ESI_CALL_SUPPRESSION_START,
        /// 0xA804018C). Deriving the event ID by swapping only the direction nibble of the request
        /// gives 0xA803018C, which matches no constant here.
        /// </summary>
        public const uint SIS_SUPPRESS_CALL_START            = 0x0000018c;	// Added in 1.111.1
        public const uint SIS_SUPPRESS_CALL_STOP             = 0x0000018d;    // Added in 1.111.1
        public const uint SIS_SUPPRESS_DEVICE_START            = 0x0000018f;    // Added in 1.111.1
        public const uint SIS_SUPPRESS_DEVICE_STOP             = 0x00000190;    // Added in 1.111.1

        public const uint SIS_SET_ALARM                      = 0x00000191;		// Added in 1.112.2
        public const uint SIS_CLEAR_ALARM                    = 0x00000192;
        public const uint SIS_ADD_EVENT_LOG                  = 0x00000193;
        public const uint SIS_SUPPRESS_EXTN_START            = 0x00000194;
        public const uint SIS_SUPPRESS_EXTN_STOP             = 0x00000195;       
        public const uint SIS_CURRENT_USERS2                 = 0x00000196;		// Added in 1.113.1
        /// <summary>
        /// Each CSI suppression-status query has no RSI counterpart with the same code. The only
        /// RSI suppression-status ID, RSI_SUPPRESSION_STATUS, is built from
        /// SIS_SUPPRESSION_STATUS_RESULT (0x199). Swapping the direction nibble of
        /// CSI_SUPPRESSION_STATUS_CALL or _DEVICE gives 0x98030198 or 0x98030197, neither of which
        /// is defined in this class.
        /// </summary>
        public const uint SIS_SUPPRESSION_STATUS_DEVICE      = 0x00000197;      // Added in 1.115.6
        public const uint SIS_SUPPRESSION_STATUS_CALL        = 0x00000198;      // Added in 1.115.6
        public const uint SIS_SUPPRESSION_STATUS_RESULT      = 0x00000199;      // Added in 1.115.6.
        public const uint SIS_SUPPRESS_CHANNEL_START         = 0x0000019A;      // Added in 1.117.1. Training Stack Edition
        public const uint SIS_SUPPRESS_CHANNEL_STOP          = 0x0000019B;      // Added in 1.117.1. Training Stack Edition
               
        /// <summary>
        /// Combined with SIF_GENERAL as CSI_KEEP_ALIVE (0x8800019C) and RSI_KEEP_ALIVE
        /// (0x9800019C), and re-exported as SID_COMMAND_TYPE.SCT_KEEP_ALIVE.
        /// </summary>
        public const uint SIS_KEEP_ALIVE                     = 0x0000019C;
        
        public const uint SIS_RECORDABLE_ITEMS2              = 0x0000019D;		// Added in 1.118.1. Sonic Port

        public const uint SIS_REGISTER_PHONE                 = 0x0000019E;      // Added in 1.118.1. Sonic Port
        public const uint SIS_GET_USER_REPLAY                = 0x0000019F;      // Added in 1.118.1. Sonic Port
        public const uint SIS_SET_USER_REPLAY                = 0x000001A0;      // Added in 1.118.1. Sonic Port

        public const uint SIS_FIELDS_ANNOTATED               = 0x000001A1;      // Added in 1.118.8. Sonic Port

        /// <summary>
        /// The session and licence codes 0x1A2 to 0x1A7 are combined with SIF_CONFIGURATION.
        /// CSI_GET_LICENSED_SESSIONS is 0x880101A2, and the RSI names drop the GET_ prefix
        /// (RSI_LICENSED_SESSIONS, 0x980101A2).
        /// </summary>
        public const uint SIS_GET_LICENSED_SESSIONS         = 0x000001A2;      // Added in 1.119.5
        public const uint SIS_GET_LICENSED_WORKSPACE_SESSIONS  = 0x000001A3;   // Added in 1.119.5
        public const uint SIS_GET_LOGGED_IN_USERS              = 0x000001A4;   // Added in 1.119.5
        public const uint SIS_GET_SESSION_EXPIRY_TIME          = 0x000001A5;   // Added in 1.119.5
        public const uint SIS_EXPIRE_SESSION                   = 0x000001A6;   // Added in 1.119.5

        public const uint SIS_LICENSED_FEATURES_2               = 0x000001A7;      // Added in 1.119.5

        public const uint SIS_UPDATE_EVALUATION                 = 0x000001A8;   // Added in 1.122.0
        public const uint SIS_INCREMENT_EVALUATION              = 0x000001A9;   // Added in 1.122.0

        public const uint SIS_RECORD_ON_DEMAND                  = 0x000001AA;   // Added in 1.123.1 WS3
        public const uint SIS_STATUS_2                          = 0x000001AB;   // Added in 1.124.2 MOD
        public const uint SIS_UNLOAD_2                          = 0x000001AC;   // Added in 1.124.3 MOD
        public const uint SIS_CALL_ARCHIVED_2                   = 0x000001AD;   // Added in 1.124.3 MOD
        public const uint SIS_MEDIA_LIST_2                      = 0x000001AE;   // Added in 1.124.3 MOD

        /// <summary>
        /// Combined with SIF_GENERAL, not with a configuration or archive segment, as
        /// CSI_CALLSAFE_LOCK_CALLS (0x880001AF). It is also exposed as
        /// SID_COMMAND_TYPE.SCT_CALLSAFE_LOCK, so both names hold the same value.
        /// </summary>
        public const uint SIS_CALLSAFE_LOCK_CALLS               = 0x000001AF;   // Added in 1.144.1 CS

        public const uint SIS_GET_DATABASE_DETAILS              = 0x000001B0;

        /// <summary>
        /// Codes in this stretch are not listed in numeric order: 0x1B1 and 0x1B7 to 0x1BC appear
        /// before 0x1B2 to 0x1B6. Scan the whole list, not just the last line, before picking the
        /// next free code, because a duplicate value compiles without warning.
        /// </summary>
        public const uint SIS_TAG_PFYRE_CALL                    = 0x000001B1;   // Added in 1.145.1 PFYRE
        /// <summary>
        /// Has no named CSI_ or RSI_ constant in this class. SID_COMMAND_TYPE.SCT_GET_RECORDER_ID
        /// builds its ID inline from CSI, SIF_GENERAL and this code, which gives 0x880001B7.
        /// </summary>
        public const uint SIS_RECORDER_ID                       = 0x000001B7;
        public const uint SIS_EXTERNAL_RECORDING_SOURCE         = 0x000001B8;
        public const uint SIS_PAI                               = 0x000001B9;
        public const uint SIS_PAI_GROUP                         = 0x000001BA;
        public const uint SIS_RECORD_ON_DEMAND_TIME_REMAINING   = 0x000001BB;
        public const uint SIS_RECORD_ON_DEMAND_OWNERSHIP        = 0x000001BC;

        /// <summary>
        /// The organisation codes are combined with SIF_CONFIGURATION further down. For example,
        /// CSI_GET_ORGANISATIONS is 0x880101B2 and RSI_GET_ORGANISATIONS is 0x980101B2, both
        /// keeping the GET_ verb.
        /// </summary>
        public const uint SIS_GET_ORGANISATIONS                 = 0x000001B2;   // Added in 1.147.1
        public const uint SIS_SET_ORGANISATION                  = 0x000001B3;   // Added in 1.147.1
        public const uint SIS_ADD_ORGANISATION                  = 0x000001B4;   // Added in 1.147.1
        public const uint SIS_REMOVE_ORGANISATION               = 0x000001B5;   // Added in 1.147.1
        public const uint SIS_SET_ORG_ID_FOR_DEVICE             = 0x000001B6;   // Added in 1.147.1
        public const uint SIS_SET_CHANNEL_ALLOCATION_FOR_ORG    = 0x000001B6;   // Added in 1.149.1

        // List the CSI commands:
        
        public const uint									       CSI_LOGIN = (CSI | SIF_GENERAL | SIS_LOGIN);		// Login to the recorder
        /// <summary>
        /// General-segment requests all carry 0x8800 in the upper half, with the SIS code in the
        /// lower half. For example, CSI_EXTENDED_LOGIN is 0x8800016C and CSI_LOGOUT is 0x88000101.
        /// </summary>
        public const uint									       CSI_EXTENDED_LOGIN = (CSI | SIF_GENERAL | SIS_EXTENDED_LOGIN); // Extended login to the recorder
        public const uint									       CSI_LOGOUT = (CSI | SIF_GENERAL | SIS_LOGOUT);			// Logout of the recorder
        public const uint									       CSI_GET_LOG_ENTRIES = (CSI | SIF_GENERAL | SIS_LOG_ENTRIES);		// Get the log entries
        public const uint									       CSI_GET_RECORDER_STATUS = (CSI | SIF_GENERAL | SIS_STATUS);			// Get the recorder status
        public const uint									       CSI_GET_ACTIVE_ALARMS = (CSI | SIF_GENERAL | SIS_ACTIVE_ALARMS);	// Get the record active alarm
        /// <summary>
        /// The general-segment requests from here on have no trailing description. Their SIS names
        /// give the command, and each has a matching RSI_ ID below built from the same SIS code.
        /// </summary>
        public const uint									       CSI_GET_CALLSTORE_STATUS = (CSI | SIF_GENERAL | SIS_CALLSTORE_STATUS);
        public const uint										   CSI_SUBSCRIBE_EVENTS = (CSI | SIF_GENERAL | SIS_SUBSCRIBE_EVENTS);
        public const uint										   CSI_CONSTRAIN_CALL_EVENTS = (CSI | SIF_GENERAL | SIS_CONSTRAIN_CALL_EVENTS);
        
        public const uint                                          CSI_SILENT_LOGIN = (CSI | SIF_GENERAL | SIS_SILENT_LOGIN);
        public const uint                                          CSI_EXTENDED_SILENT_LOGIN = (CSI | SIF_GENERAL | SIS_EXTENDED_SILENT_LOGIN);
        public const uint                                          CSI_GET_PERMISSIONS = (CSI | SIF_GENERAL | SIS_PERMISSIONS);

		public const uint                                          CSI_GET_RECORDER_TIME = (CSI | SIF_GENERAL | SIS_RECORDER_TIME); // Added 1.65.28

        public const uint                                          CSI_GET_RECORDING_SNAPSHOT = (CSI | SIF_GENERAL | SIS_RECORDING_SNAPSHOT);   // Added 1.76.10

        public const uint                                          CSI_SET_ALARM = (CSI | SIF_GENERAL | SIS_SET_ALARM);
        public const uint                                          CSI_CLEAR_ALARM = (CSI | SIF_GENERAL | SIS_CLEAR_ALARM);
        public const uint                                          CSI_ADD_EVENT_LOG = (CSI | SIF_GENERAL | SIS_ADD_EVENT_LOG);

        /// <summary>
        /// CSI_KEEP_ALIVE and CSI_GET_DATABASE_DETAILS (0x880001B0) close the general CSI list.
        /// Both reappear unchanged as SCT_ values in SID_COMMAND_TYPE.
        /// </summary>
        public const uint                                          CSI_KEEP_ALIVE = (CSI | SIF_GENERAL | SIS_KEEP_ALIVE);

        public const uint                                          CSI_GET_DATABASE_DETAILS = (CSI | SIF_GENERAL | SIS_GET_DATABASE_DETAILS);
        
        // List the RSI commands:
        
        public const uint									       RSI_LOGIN = (RSI | SIF_GENERAL | SIS_LOGIN);		// Login to the recorder
        /// <summary>
        /// Each RSI general ID below mirrors a CSI general ID above with the same SIS code and
        /// differs only by 0x10000000: RSI_LOGIN is 0x98000100 against CSI_LOGIN 0x88000100. The
        /// RSI names mostly drop the GET_ verb, so RSI_RECORDER_STATUS matches
        /// CSI_GET_RECORDER_STATUS by code rather than by name. Pair them by value when in doubt.
        /// </summary>
        public const uint									       RSI_EXTENDED_LOGIN = (RSI | SIF_GENERAL | SIS_EXTENDED_LOGIN); // Extended login to the recorder
        public const uint									       RSI_LOGOUT = (RSI | SIF_GENERAL | SIS_LOGOUT);			// Logout of the recorder
        public const uint									       RSI_LOG_ENTRIES = (RSI | SIF_GENERAL | SIS_LOG_ENTRIES);		// Get the log entries
        public const uint									       RSI_RECORDER_STATUS = (RSI | SIF_GENERAL | SIS_STATUS);			// Get the recorder status
        public const uint									       RSI_ACTIVE_ALARMS = (RSI | SIF_GENERAL | SIS_ACTIVE_ALARMS);	// Get the record active alarm
        public const uint									       RSI_CALLSTORE_STATUS = (RSI | SIF_GENERAL | SIS_CALLSTORE_STATUS);
        public const uint                                          RSI_SUBSCRIBE_EVENTS = (RSI | SIF_GENERAL | SIS_SUBSCRIBE_EVENTS);
        public const uint                                          RSI_CONSTRAIN_CALL_EVENTS = (RSI | SIF_GENERAL | SIS_CONSTRAIN_CALL_EVENTS);
        
        public const uint                                          RSI_SILENT_LOGIN = (RSI | SIF_GENERAL | SIS_SILENT_LOGIN);
        public const uint                                          RSI_EXTENDED_SILENT_LOGIN = (RSI | SIF_GENERAL | SIS_EXTENDED_SILENT_LOGIN);
        public const uint                                          RSI_PERMISSIONS = (RSI | SIF_GENERAL | SIS_PERMISSIONS);
        
		public const uint                                          RSI_RECORDER_TIME = (RSI | SIF_GENERAL | SIS_RECORDER_TIME); // Added 1.65.28

        public const uint                                          RSI_RECORDING_SNAPSHOT = (RSI | SIF_GENERAL | SIS_RECORDING_SNAPSHOT);   // Added 1.76.10

        public const uint                                          RSI_SET_ALARM = (RSI | SIF_GENERAL | SIS_SET_ALARM);
        public const uint                                          RSI_CLEAR_ALARM = (RSI | SIF_GENERAL | SIS_CLEAR_ALARM);
        public const uint                                          RSI_ADD_EVENT_LOG = (RSI | SIF_GENERAL | SIS_ADD_EVENT_LOG);

        public const uint                                          RSI_KEEP_ALIVE = (RSI | SIF_GENERAL | SIS_KEEP_ALIVE);

        public const uint                                          RSI_GET_DATABASE_DETAILS = (RSI | SIF_GENERAL | SIS_GET_DATABASE_DETAILS);
        
        // List the CSI commands:
        
        public const uint									       CSI_SHUTDOWN = (CSI | SIF_CONFIGURATION | SIS_SHUTDOWN);		// Shutdown the recorder
        /// <summary>
        /// Configuration requests carry 0x8801 in the upper half; CSI_SHUTDOWN is 0x88010105 and
        /// CSI_GET_VERSION_INFO is 0x88010106.
        /// </summary>
        public const uint									       CSI_GET_VERSION_INFO = (CSI | SIF_CONFIGURATION | SIS_VERSION_INFO);	// Get the version info
        
        public const uint									       CSI_GET_RECORDABLE_ITEMS = (CSI | SIF_CONFIGURATION | SIS_RECORDABLE_ITEMS); // Get a list of items from the PP
        /// <summary>
        /// The second recordable-items request uses its own code (0x19D), so it is a separate ID
        /// (0x8801019D) rather than a variant of CSI_GET_RECORDABLE_ITEMS (0x88010111).
        /// </summary>
        public const uint									       CSI_GET_RECORDABLE_ITEMS2 = (CSI | SIF_CONFIGURATION | SIS_RECORDABLE_ITEMS2); // Get a list of items from the PP
        /// <summary>
        /// The RSI counterpart of this set request is named RSI_VALIDATED_RECORDABLE_ITEMS
        /// (0x98010112). Many set requests in this segment have RSI names starting with VALIDATED_
        /// or ending in -ED, such as CONFIGURED, ADDED and DELETED. Search by SIS code when looking
        /// for a pair.
        /// </summary>
        public const uint									       CSI_SET_RECORDABLE_ITEMS = (CSI | SIF_CONFIGURATION | SIS_SET_RECORDABLE_ITEMS); // Set the state of items in the PP
        
        public const uint									       CSI_GET_LICENSED_FEATURES = (CSI | SIF_CONFIGURATION | SIS_LICENSED_FEATURES);
        public const uint									       CSI_GET_CHANNEL_MODE = (CSI | SIF_CONFIGURATION | SIS_CHANNEL_MODE);
        public const uint									       CSI_SET_CHANNEL_MODE = (CSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_MODE);
        public const uint									       CSI_SET_LICENSE_CODE = (CSI | SIF_CONFIGURATION | SIS_LICENSE_CODE);
        public const uint									       CSI_GET_SERIAL_NUMBER = (CSI |SIF_CONFIGURATION| SIS_SERIAL_NUMBER);
        public const uint									       CSI_GET_ITEM_TEXT = (CSI |SIF_CONFIGURATION| SIS_ITEM_TEXT);
        public const uint									       CSI_GET_GROUPS = (CSI | SIF_CONFIGURATION | SIS_GET_GROUPS);
        public const uint									       CSI_SET_GROUPS = (CSI | SIF_CONFIGURATION | SIS_SET_GROUPS);
        public const uint									       CSI_GET_CHANNEL_NAMES = (CSI | SIF_CONFIGURATION | SIS_CHANNEL_NAMES);
        public const uint									       CSI_SET_CHANNEL_NAMES = (CSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_NAMES);
        public const uint                                          CSI_GET_GROUP_MEMBERS = (CSI | SIF_CONFIGURATION | SIS_GET_GROUP_MEMBERS);
        public const uint									       CSI_SET_GROUP_MEMBERS = (CSI | SIF_CONFIGURATION | SIS_SET_GROUP_MEMBERS);        
        public const uint									       CSI_GET_RAM_CONFIG = (CSI | SIF_CONFIGURATION | SIS_RAM_CONFIG);
        public const uint									       CSI_GET_CARD_ADDRESSES = (CSI | SIF_CONFIGURATION | SIS_CARD_ADDRESSES);
        public const uint									       CSI_GET_PP_CONFIG = (CSI | SIF_CONFIGURATION | SIS_PP_CONFIG);
        public const uint									       CSI_SET_PP_CONFIG = (CSI | SIF_CONFIGURATION | SIS_SET_PP_CONFIG);
        public const uint									       CSI_GET_CARD_CONFIG = (CSI | SIF_CONFIGURATION | SIS_CARD_CONFIG);
        public const uint									       CSI_SET_CARD_CONFIG = (CSI | SIF_CONFIGURATION | SIS_SET_CARD_CONFIG);
        public const uint									       CSI_GET_CHANNEL_CONFIG = (CSI | SIF_CONFIGURATION | SIS_CHANNEL_CONFIG);
        public const uint									       CSI_SET_CHANNEL_CONFIG = (CSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_CONFIG);
        /// <summary>
        /// The RSI counterpart is RSI_TYPE_COPIED_ALL; both are built from SIS_TYPE_COPY_ALL
        /// (0x12D).
        /// </summary>
        public const uint									       CSI_TYPE_COPY_ALL = (CSI | SIF_CONFIGURATION | SIS_TYPE_COPY_ALL);
        public const uint									       CSI_GET_SUPPORTED_ALGORITHMS = (CSI | SIF_CONFIGURATION | SIS_SUPPORTED_ALGORITHMS);
        public const uint									       CSI_ADD_CARD = (CSI | SIF_CONFIGURATION | SIS_ADD_CARD);
        public const uint									       CSI_DELETE_CARD = (CSI | SIF_CONFIGURATION | SIS_DELETE_CARD);
        public const uint									       CSI_RESET_DSPS = (CSI | SIF_CONFIGURATION | SIS_RESET_DSPS);
        /// <summary>
        /// Unlike most pairs in this segment, the RSI counterparts keep the GET_ and SET_ verbs:
        /// RSI_GET_DALSALOR_MODE (0x98010134) and RSI_SET_DALSALOR_MODE (0x98010135).
        /// </summary>
        public const uint									       CSI_GET_DALSALOR_MODE = (CSI | SIF_CONFIGURATION | SIS_GET_DALSALOR_MODE);
        public const uint									       CSI_SET_DALSALOR_MODE = (CSI | SIF_CONFIGURATION | SIS_SET_DALSALOR_MODE);
        public const uint									       CSI_DOWNLOAD_LOGI_RESOURCES = (CSI | SIF_CONFIGURATION | SIS_DOWNLOAD_LOGI_RESOURCES);
        public const uint									       CSI_GET_LOGI_RESOURCES = (CSI | SIF_CONFIGURATION | SIS_LOGI_RESOURCES);
        public const uint									       CSI_GET_LOGI_RECORDERS = (CSI | SIF_CONFIGURATION | SIS_LOGI_RECORDERS);
        public const uint									       CSI_GET_LOGI_DETAILS = (CSI | SIF_CONFIGURATION | SIS_LOGI_DETAILS);
        /// <summary>
        /// Built from SIS_LOGI_STATUS rather than from a SET_ code, even though its name begins
        /// with SET_. Its RSI counterpart is RSI_VALIDATED_LOGI_STATUS (0x98010145).
        /// </summary>
        public const uint									       CSI_SET_LOGI_STATUS = (CSI | SIF_CONFIGURATION | SIS_LOGI_STATUS);
        public const uint									       CSI_NEW_LOGI_CONFIG_AVAIL = (CSI | SIF_CONFIGURATION | SIS_NEW_LOGI_CONFIG);
        /// <summary>
        /// The call-deletion-age pair uses two codes, 0x14B and 0x14C. The RSI counterparts are
        /// RSI_CALL_DELETION_AGE and RSI_CALL_DELETION_AGE_SET.
        /// </summary>
        public const uint                                          CSI_GET_CALL_DELETION_AGE = (CSI | SIF_CONFIGURATION | SIS_GET_CALL_DELETION_AGE);
        public const uint                                          CSI_SET_CALL_DELETION_AGE = (CSI | SIF_CONFIGURATION | SIS_SET_CALL_DELETION_AGE);
        
        public const uint                                          CSI_GET_ANNOTATION_CONFIGURATION = (CSI | SIF_CONFIGURATION | SIS_ANNOTATION_CONFIGURATION);
        
        public const uint                                          CSI_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES = (CSI | SIF_CONFIGURATION | SIS_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES);
        
        /// <summary>
        /// The security-filter and user requests below, 0x88010171 to 0x88010179, have RSI
        /// counterparts named by outcome: FILTER_CREATED, USER_COPIED, PASSWORD_RESET and so on.
        /// </summary>
        public const uint                                          CSI_CREATE_SECURITY_FILTER = (CSI | SIF_CONFIGURATION | SIS_CREATE_SECURITY_FILTER);
        public const uint                                          CSI_DELETE_SECURITY_FILTER = (CSI | SIF_CONFIGURATION | SIS_DELETE_SECURITY_FILTER);
        public const uint                                          CSI_MODIFY_SECURITY_FILTER = (CSI | SIF_CONFIGURATION | SIS_MODIFY_SECURITY_FILTER);
        public const uint                                          CSI_GET_CURRENT_USERS = (CSI | SIF_CONFIGURATION | SIS_CURRENT_USERS);
        public const uint                                          CSI_ADD_USER_FILTER = (CSI | SIF_CONFIGURATION | SIS_ADD_USER_FILTER);
        public const uint                                          CSI_DETACH_USER_FILTER = (CSI | SIF_CONFIGURATION | SIS_DETACH_USER_FILTER);
        public const uint                                          CSI_COPY_USER = (CSI | SIF_CONFIGURATION | SIS_COPY_USER);
        public const uint                                          CSI_DELETE_USER = (CSI | SIF_CONFIGURATION | SIS_DELETE_USER);
        public const uint                                          CSI_RESET_USER_PASSWORD = (CSI | SIF_CONFIGURATION | SIS_RESET_USER_PASSWORD);

        /// <summary>
        /// This licensing query sits in the configuration segment (0x8801018A), while the NAS
        /// compression query it relates to by name sits in the archive segment
        /// (CSI_GET_NAS_COMPRESSION, 0x88020189).
        /// </summary>
        public const uint									       CSI_GET_NAS_COMPRESSION_LICENSED = (CSI | SIF_CONFIGURATION | SIS_NAS_COMPRESSION_LICENSED);
        /// <summary>
        /// The second current-users request has its own code (0x196), separate from
        /// SIS_CURRENT_USERS (0x174), so the two forms are distinct IDs: 0x88010196 and 0x88010174.
        /// </summary>
        public const uint                                          CSI_GET_CURRENT_USERS2 = (CSI | SIF_CONFIGURATION | SIS_CURRENT_USERS2);

        public const uint                                          CSI_REGISTER_PHONE = (CSI | SIF_CONFIGURATION | SIS_REGISTER_PHONE);
        public const uint                                          CSI_GET_USER_REPLAY = (CSI | SIF_CONFIGURATION | SIS_GET_USER_REPLAY);
        public const uint                                          CSI_SET_USER_REPLAY = (CSI | SIF_CONFIGURATION | SIS_SET_USER_REPLAY);

        /// <summary>
        /// Session and licence queries. Each RSI counterpart further down drops GET_ from the name,
        /// so CSI_GET_SESSION_EXPIRY_TIME pairs with RSI_SESSION_EXPIRY_TIME.
        /// </summary>
        public const uint                                         CSI_GET_LICENSED_SESSIONS = (CSI | SIF_CONFIGURATION | SIS_GET_LICENSED_SESSIONS);
        public const uint                                         CSI_GET_LICENSED_WORKSPACE_SESSIONS = (CSI | SIF_CONFIGURATION | SIS_GET_LICENSED_WORKSPACE_SESSIONS);
        public const uint                                         CSI_GET_LOGGED_IN_USERS = (CSI | SIF_CONFIGURATION | SIS_GET_LOGGED_IN_USERS);
        public const uint                                         CSI_GET_SESSION_EXPIRY_TIME = (CSI | SIF_CONFIGURATION | SIS_GET_SESSION_EXPIRY_TIME);
        public const uint                                         CSI_EXPIRE_SESSION = (CSI | SIF_CONFIGURATION | SIS_EXPIRE_SESSION);
        public const uint                                         CSI_GET_LICENSED_FEATURES_2 = (CSI | SIF_CONFIGURATION | SIS_LICENSED_FEATURES_2);

        /// <summary>
        /// The organisation requests carry 0x880101B2 to 0x880101B6.
        /// </summary>
        public const uint                                         CSI_GET_ORGANISATIONS = (CSI | SIF_CONFIGURATION | SIS_GET_ORGANISATIONS);
        public const uint                                         CSI_SET_ORGANISATION = (CSI | SIF_CONFIGURATION | SIS_SET_ORGANISATION);
        public const uint                                         CSI_ADD_ORGANISATION = (CSI | SIF_CONFIGURATION | SIS_ADD_ORGANISATION);
        public const uint                                         CSI_REMOVE_ORGANISATION = (CSI | SIF_CONFIGURATION | SIS_REMOVE_ORGANISATION);
        public const uint                                         CSI_SET_ORG_ID_FOR_DEVICE = (CSI | SIF_CONFIGURATION | SIS_SET_ORG_ID_FOR_DEVICE);
        public const uint                                         CSI_SET_CHANNEL_ALLOCATION_FOR_ORG = (CSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_ALLOCATION_FOR_ORG);

        
        // List the RSI commands:
        
        public const uint									       RSI_SHUTDOWN = (RSI | SIF_CONFIGURATION | SIS_SHUTDOWN);		// Shutdown the recorder
        /// <summary>
        /// RSI configuration IDs carry 0x9801 in the upper half; RSI_VERSION_INFO is 0x98010106,
        /// the CSI_GET_VERSION_INFO value with its direction nibble changed.
        /// </summary>
        public const uint									       RSI_VERSION_INFO = (RSI | SIF_CONFIGURATION | SIS_VERSION_INFO);	// Get the version info
        
        public const uint									       RSI_RECORDABLE_ITEMS = (RSI | SIF_CONFIGURATION | SIS_RECORDABLE_ITEMS); // Get a list of items from the PP
        public const uint                                          RSI_RECORDABLE_ITEMS2 = (RSI | SIF_CONFIGURATION | SIS_RECORDABLE_ITEMS2);  // Get a list of items from the PP
        
        public const uint									       RSI_VALIDATED_RECORDABLE_ITEMS = (RSI | SIF_CONFIGURATION | SIS_SET_RECORDABLE_ITEMS); // Set the state of items in the PP
        
        public const uint									       RSI_LICENSED_FEATURES = (RSI | SIF_CONFIGURATION | SIS_LICENSED_FEATURES);
        public const uint									       RSI_CHANNEL_MODE = (RSI | SIF_CONFIGURATION | SIS_CHANNEL_MODE);
        /// <summary>
        /// A set request's answer is named VALIDATED_ in this list; RSI_VALIDATED_CHANNEL_MODE is
        /// 0x9801011B, built from SIS_SET_CHANNEL_MODE.
        /// </summary>
        public const uint									       RSI_VALIDATED_CHANNEL_MODE = (RSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_MODE);
        public const uint									       RSI_LICENSE_CODE = (RSI | SIF_CONFIGURATION | SIS_LICENSE_CODE);
        public const uint									       RSI_SERIAL_NUMBER = (RSI |SIF_CONFIGURATION| SIS_SERIAL_NUMBER);
        public const uint									       RSI_ITEM_TEXT = (RSI |SIF_CONFIGURATION| SIS_ITEM_TEXT);
        public const uint									       RSI_GROUPS = (RSI | SIF_CONFIGURATION | SIS_GET_GROUPS);
        public const uint									       RSI_VALIDATED_GROUPS = (RSI | SIF_CONFIGURATION | SIS_SET_GROUPS);
        public const uint									       RSI_CHANNEL_NAMES = (RSI | SIF_CONFIGURATION | SIS_CHANNEL_NAMES);
        public const uint									       RSI_VALIDATED_CHANNEL_NAMES = (RSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_NAMES);
        public const uint                                          RSI_GROUP_MEMBERS = (RSI | SIF_CONFIGURATION | SIS_GET_GROUP_MEMBERS);
        public const uint									       RSI_VALIDATED_GROUP_MEMBERS = (RSI | SIF_CONFIGURATION | SIS_SET_GROUP_MEMBERS);
        public const uint									       RSI_RAM_CONFIG = (RSI | SIF_CONFIGURATION | SIS_RAM_CONFIG);
        public const uint									       RSI_CARD_ADDRESSES = (RSI | SIF_CONFIGURATION | SIS_CARD_ADDRESSES);
        public const uint									       RSI_PP_CONFIG = (RSI | SIF_CONFIGURATION | SIS_PP_CONFIG);
        public const uint									       RSI_PP_CONFIGURED = (RSI | SIF_CONFIGURATION | SIS_SET_PP_CONFIG);
        public const uint									       RSI_CARD_CONFIG = (RSI | SIF_CONFIGURATION | SIS_CARD_CONFIG);
        public const uint									       RSI_CARD_CONFIGURED = (RSI | SIF_CONFIGURATION | SIS_SET_CARD_CONFIG);
        public const uint									       RSI_CHANNEL_CONFIG = (RSI | SIF_CONFIGURATION | SIS_CHANNEL_CONFIG);
        /// <summary>
        /// The configured and added or deleted names follow the set codes: RSI_CHANNEL_CONFIGURED
        /// is 0x9801012C, from SIS_SET_CHANNEL_CONFIG.
        /// </summary>
        public const uint									       RSI_CHANNEL_CONFIGURED = (RSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_CONFIG);
        public const uint									       RSI_TYPE_COPIED_ALL = (RSI | SIF_CONFIGURATION | SIS_TYPE_COPY_ALL);
        public const uint									       RSI_SUPPORTED_ALGORITHMS = (RSI | SIF_CONFIGURATION | SIS_SUPPORTED_ALGORITHMS);
        public const uint									       RSI_CARD_ADDED = (RSI | SIF_CONFIGURATION | SIS_ADD_CARD);
        public const uint									       RSI_CARD_DELETED = (RSI | SIF_CONFIGURATION | SIS_DELETE_CARD);
        public const uint									       RSI_DSPS_RESET = (RSI | SIF_CONFIGURATION | SIS_RESET_DSPS);
        public const uint									       RSI_GET_DALSALOR_MODE = (RSI | SIF_CONFIGURATION | SIS_GET_DALSALOR_MODE);
        public const uint									       RSI_SET_DALSALOR_MODE = (RSI | SIF_CONFIGURATION | SIS_SET_DALSALOR_MODE);
        /// <summary>
        /// Built from SIS_DOWNLOAD_LOGI_RESOURCES, so it is the RSI counterpart of
        /// CSI_DOWNLOAD_LOGI_RESOURCES (0x98010141), despite its VALIDATED_ name.
        /// </summary>
        public const uint									       RSI_VALIDATED_LOGI_RESOURCES = (RSI | SIF_CONFIGURATION | SIS_DOWNLOAD_LOGI_RESOURCES);
        public const uint									       RSI_LOGI_RESOURCES = (RSI | SIF_CONFIGURATION | SIS_LOGI_RESOURCES);
        public const uint									       RSI_LOGI_RECORDERS = (RSI | SIF_CONFIGURATION | SIS_LOGI_RECORDERS);
        public const uint									       RSI_LOGI_DETAILS = (RSI | SIF_CONFIGURATION | SIS_LOGI_DETAILS);
        public const uint									       RSI_VALIDATED_LOGI_STATUS = (RSI | SIF_CONFIGURATION | SIS_LOGI_STATUS);
        public const uint									       RSI_VALIDATED_NEW_LOGI_CONFIG = (RSI | SIF_CONFIGURATION | SIS_NEW_LOGI_CONFIG);
        public const uint                                          RSI_CALL_DELETION_AGE = (RSI | SIF_CONFIGURATION | SIS_GET_CALL_DELETION_AGE);
        /// <summary>
        /// The name ends in _SET instead of starting with VALIDATED_; the value is 0x9801014C, from
        /// SIS_SET_CALL_DELETION_AGE.
        /// </summary>
        public const uint                                          RSI_CALL_DELETION_AGE_SET = (RSI | SIF_CONFIGURATION | SIS_SET_CALL_DELETION_AGE);
        public const uint                                          RSI_ANNOTATION_CONFIGURATION = (RSI | SIF_CONFIGURATION | SIS_ANNOTATION_CONFIGURATION);
        public const uint                                          RSI_GROUP_MEMBERS_ADDED = (RSI | SIF_CONFIGURATION | SIS_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES);
        public const uint                                          RSI_FILTER_CREATED = (RSI | SIF_CONFIGURATION | SIS_CREATE_SECURITY_FILTER);
        public const uint                                          RSI_FILTER_DELETED = (RSI | SIF_CONFIGURATION | SIS_DELETE_SECURITY_FILTER);
        public const uint                                          RSI_FILTER_MODIFIED = (RSI | SIF_CONFIGURATION | SIS_MODIFY_SECURITY_FILTER);
        public const uint                                          RSI_CURRENT_USERS = (RSI | SIF_CONFIGURATION | SIS_CURRENT_USERS);
        public const uint                                          RSI_USER_FILTER_ADDED = (RSI | SIF_CONFIGURATION | SIS_ADD_USER_FILTER);
        public const uint                                          RSI_USER_FILTER_DETACHED = (RSI | SIF_CONFIGURATION | SIS_DETACH_USER_FILTER);
        public const uint                                          RSI_USER_COPIED = (RSI | SIF_CONFIGURATION | SIS_COPY_USER);
        public const uint                                          RSI_USER_DELETED = (RSI | SIF_CONFIGURATION | SIS_DELETE_USER);
        public const uint                                          RSI_PASSWORD_RESET = (RSI | SIF_CONFIGURATION | SIS_RESET_USER_PASSWORD);
        
        /// <summary>
        /// Like its CSI counterpart, this licensing answer stays in the configuration segment
        /// (0x9801018A).
        /// </summary>
        public const uint                                          RSI_NAS_COMPRESSION_LICENSED = (RSI | SIF_CONFIGURATION | SIS_NAS_COMPRESSION_LICENSED);
        public const uint									       RSI_CURRENT_USERS2 = (RSI | SIF_CONFIGURATION | SIS_CURRENT_USERS2);

        public const uint                                          RSI_REGISTER_PHONE = (RSI | SIF_CONFIGURATION | SIS_REGISTER_PHONE);
        public const uint                                          RSI_GET_USER_REPLAY = (RSI | SIF_CONFIGURATION | SIS_GET_USER_REPLAY);
        public const uint                                          RSI_SET_USER_REPLAY = (RSI | SIF_CONFIGURATION | SIS_SET_USER_REPLAY);

        /// <summary>
        /// The RSI names in this block drop the GET_ verb that the CSI names carry.
        /// </summary>
        public const uint                                         RSI_LICENSED_SESSIONS = (RSI | SIF_CONFIGURATION | SIS_GET_LICENSED_SESSIONS);
        public const uint                                         RSI_LICENSED_WORKSPACE_SESSIONS = (RSI | SIF_CONFIGURATION | SIS_GET_LICENSED_WORKSPACE_SESSIONS);
        public const uint                                         RSI_LOGGED_IN_USERS = (RSI | SIF_CONFIGURATION | SIS_GET_LOGGED_IN_USERS);
        public const uint                                         RSI_SESSION_EXPIRY_TIME = (RSI | SIF_CONFIGURATION | SIS_GET_SESSION_EXPIRY_TIME);
        public const uint                                         RSI_EXPIRE_SESSION = (RSI | SIF_CONFIGURATION | SIS_EXPIRE_SESSION);
        public const uint                                         RSI_LICENSED_FEATURES_2 = (RSI | SIF_CONFIGURATION | SIS_LICENSED_FEATURES_2);

        /// <summary>
        /// Unlike the session block above, these RSI names keep the GET_, SET_, ADD_ and REMOVE_
        /// verbs of their CSI counterparts.
        /// </summary>
        public const uint                                        RSI_GET_ORGANISATIONS = (RSI | SIF_CONFIGURATION | SIS_GET_ORGANISATIONS);
        public const uint                                        RSI_SET_ORGANISATION = (RSI | SIF_CONFIGURATION | SIS_SET_ORGANISATION);
        public const uint                                        RSI_ADD_ORGANISATION = (RSI | SIF_CONFIGURATION | SIS_ADD_ORGANISATION);
        public const uint                                        RSI_REMOVE_ORGANISATION = (RSI | SIF_CONFIGURATION | SIS_REMOVE_ORGANISATION);
        public const uint                                        RSI_SET_ORG_ID_FOR_DEVICE = (RSI | SIF_CONFIGURATION | SIS_SET_ORG_ID_FOR_DEVICE);
        public const uint                                        RSI_SET_CHANNEL_ALLOCATION_FOR_ORG = (RSI | SIF_CONFIGURATION | SIS_SET_CHANNEL_ALLOCATION_FOR_ORG);
        
        // List the CSI commands:
        
        public const uint									      CSI_GET_NAS_STATUS           = (CSI | SIF_ARCHIVE | SIS_GET_NAS_STATUS);
        /// <summary>
        /// Archive requests carry 0x8802 in the upper half; CSI_GET_NAS_STATUS is 0x8802017A and
        /// CSI_GET_NAS_CONFIG is 0x8802017B.
        /// </summary>
        public const uint                                         CSI_GET_NAS_CONFIG           = (CSI | SIF_ARCHIVE | SIS_GET_NAS_CONFIG);
        public const uint                                         CSI_SET_NAS_CONFIG           = (CSI | SIF_ARCHIVE | SIS_SET_NAS_CONFIG);
        public const uint                                         CSI_ADD_NAS                  = (CSI | SIF_ARCHIVE | SIS_ADD_NAS);
        public const uint                                         CSI_DELETE_NAS               = (CSI | SIF_ARCHIVE | SIS_DELETE_NAS);
        public const uint                                         CSI_SET_NAS_ONLINE           = (CSI | SIF_ARCHIVE | SIS_SET_NAS_ONLINE);
        public const uint                                         CSI_ABORT_NAS_IMPORT         = (CSI | SIF_ARCHIVE | SIS_ABORT_NAS_IMPORT);
        public const uint                                         CSI_GET_NAS_RULES            = (CSI | SIF_ARCHIVE | SIS_GET_NAS_RULES);
        public const uint                                         CSI_ADD_NAS_RULE             = (CSI | SIF_ARCHIVE | SIS_ADD_NAS_RULE);
        public const uint                                         CSI_DELETE_NAS_RULE          = (CSI | SIF_ARCHIVE | SIS_DELETE_NAS_RULE);
        public const uint                                         CSI_UPDATE_NAS_RULE          = (CSI | SIF_ARCHIVE | SIS_UPDATE_NAS_RULE);

        /// <summary>
        /// The compression query is in SIF_ARCHIVE (0x88020189), while the compression-licensing
        /// query is in SIF_CONFIGURATION.
        /// </summary>
        public const uint                                         CSI_GET_NAS_COMPRESSION      = (CSI | SIF_ARCHIVE | SIS_GET_NAS_COMPRESSION);

        /// <summary>
        /// Each RSI NAS ID below shares its SIS code with the CSI NAS ID in the same position above
        /// and differs only in the direction nibble. RSI_NAS_STATUS is 0x9802017A and
        /// RSI_UPDATE_NAS_RULE is 0x98020184.
        /// </summary>
        public const uint                                         RSI_NAS_STATUS           = (RSI | SIF_ARCHIVE | SIS_GET_NAS_STATUS);
        public const uint                                         RSI_NAS_CONFIG           = (RSI | SIF_ARCHIVE | SIS_GET_NAS_CONFIG);
        public const uint                                         RSI_NAS_CONFIG_SET       = (RSI | SIF_ARCHIVE | SIS_SET_NAS_CONFIG);
        public const uint                                         RSI_ADD_NAS              = (RSI | SIF_ARCHIVE | SIS_ADD_NAS);
        public const uint                                         RSI_DELETE_NAS           = (RSI | SIF_ARCHIVE | SIS_DELETE_NAS);
        public const uint                                         RSI_SET_NAS_ONLINE       = (RSI | SIF_ARCHIVE | SIS_SET_NAS_ONLINE);
        public const uint                                         RSI_ABORT_NAS_IMPORT     = (RSI | SIF_ARCHIVE | SIS_ABORT_NAS_IMPORT);
        public const uint                                         RSI_NAS_RULES            = (RSI | SIF_ARCHIVE | SIS_GET_NAS_RULES);
        public const uint                                         RSI_ADD_NAS_RULE         = (RSI | SIF_ARCHIVE | SIS_ADD_NAS_RULE);
        public const uint                                         RSI_DELETE_NAS_RULE      = (RSI | SIF_ARCHIVE | SIS_DELETE_NAS_RULE);
        public const uint                                         RSI_UPDATE_NAS_RULE      = (RSI | SIF_ARCHIVE | SIS_UPDATE_NAS_RULE);

        public const uint                                         RSI_NAS_COMPRESSION      = (RSI | SIF_ARCHIVE | SIS_GET_NAS_COMPRESSION);

        /// <summary>
        /// SIS_STATUS and SIS_SETTINGS are reused here inside SIF_ARCHIVE. CSI_GET_ARCHIVE_STATUS
        /// is 0x88020102, distinct from the recorder and search status requests only through the
        /// segment bits.
        /// </summary>
        public const uint									       CSI_GET_ARCHIVE_STATUS = (CSI | SIF_ARCHIVE | SIS_STATUS);	// Get the status of a drive
        public const uint									       CSI_GET_ARCHIVE_SETTINGS = (CSI | SIF_ARCHIVE | SIS_SETTINGS);	// Get general settings for the media
        /// <summary>
        /// Unload and load requests share their archive segment and command code with the media
        /// events. CSI_UNLOAD_DRIVE is 0x88020104 and ESI_MEDIA_UNLOADED is 0xA8020104, so only the
        /// direction nibble separates a request from the event.
        /// </summary>
        public const uint									       CSI_UNLOAD_DRIVE = (CSI | SIF_ARCHIVE | SIS_UNLOAD);
        public const uint									       CSI_LOAD_DRIVE = (CSI | SIF_ARCHIVE | SIS_LOAD);
        /// <summary>
        /// The settings set request uses SIS_SET_SETTINGS (0x116), not SIS_SETTINGS (0x103), so
        /// reading and writing settings are separate IDs.
        /// </summary>
        public const uint									       CSI_SET_ARCHIVE_SETTINGS = (CSI | SIF_ARCHIVE | SIS_SET_SETTINGS);
        public const uint									       CSI_GET_ARCHIVE_MEDIA_LIST = (CSI | SIF_ARCHIVE | SIS_MEDIA_LIST);
        public const uint                                         CSI_GET_MEDIA_SECURITY = (CSI | SIF_ARCHIVE | SIS_MEDIA_SECURITY);
        public const uint                                         CSI_SET_MEDIA_SECURITY = (CSI | SIF_ARCHIVE | SIS_SET_MEDIA_SECURITY);
        /// <summary>
        /// The archive-state requests, 0x8802015F and 0x88020160, have RSI counterparts named
        /// VALIDATED_ below.
        /// </summary>
        public const uint                                         CSI_SET_ARCHIVE_STATE_CALL = (CSI | SIF_ARCHIVE | SIS_SET_ARCHIVE_STATE_CALL);
        public const uint                                         CSI_SET_ARCHIVE_STATE_DEVICE = (CSI | SIF_ARCHIVE | SIS_SET_ARCHIVE_STATE_DEVICE);
     
        public const uint									       RSI_ARCHIVE_STATUS = (RSI | SIF_ARCHIVE | SIS_STATUS);	// Get the status of a drive
        public const uint									       RSI_ARCHIVE_SETTINGS = (RSI | SIF_ARCHIVE | SIS_SETTINGS);	// Get general settings for the media
        public const uint									       RSI_UNLOAD_DRIVE = (RSI | SIF_ARCHIVE | SIS_UNLOAD);
        public const uint									       RSI_LOAD_DRIVE = (RSI | SIF_ARCHIVE | SIS_LOAD);
        public const uint									       RSI_VALIDATED_ARCHIVE_SETTINGS = (RSI | SIF_ARCHIVE | SIS_SET_SETTINGS);
        public const uint									       RSI_ARCHIVE_MEDIA_LIST = (RSI | SIF_ARCHIVE | SIS_MEDIA_LIST);
        public const uint                                         RSI_MEDIA_SECURITY = (RSI | SIF_ARCHIVE | SIS_MEDIA_SECURITY);
        public const uint                                         RSI_VALIDATED_MEDIA_SECURITY = (RSI | SIF_ARCHIVE | SIS_SET_MEDIA_SECURITY);
        public const uint                                         RSI_VALIDATED_ARCHIVE_STATE_CALL = (RSI | SIF_ARCHIVE | SIS_SET_ARCHIVE_STATE_CALL);
        public const uint                                         RSI_VALIDATED_ARCHIVE_STATE_DEVICE = (RSI | SIF_ARCHIVE | SIS_SET_ARCHIVE_STATE_DEVICE);

        /// <summary>
        /// Search requests carry 0x8803 in the upper half. The search request, its criteria, its
        /// result definition, status, continue, results and stop each have their own ID. For
        /// example, CSI_SEARCH is 0x8803010A, CSI_SEARCH_CRITERIA is 0x8803010C and
        /// CSI_SEARCH_RESULTS_DEFINITION is 0x8803010B.
        /// </summary>
        public const uint									       CSI_GET_SEARCH_RESULTS = (CSI | SIF_SEARCH | SIS_RESULTS);
        public const uint									       CSI_STOP_SEARCH = (CSI | SIF_SEARCH | SIS_STOP);
        public const uint									       CSI_GET_DB_DESCRIPTOR = (CSI | SIF_SEARCH | SIS_DB_DESCRIPTOR);
        public const uint									       CSI_SEARCH = (CSI | SIF_SEARCH | SIS_DO);
        public const uint									       CSI_SEARCH_RESULTS_DEFINITION = (CSI | SIF_SEARCH | SIS_RESULTS_DEFINITION);
        public const uint									       CSI_SEARCH_CRITERIA = (CSI | SIF_SEARCH | SIS_CRITERIA);
        public const uint									       CSI_GET_SEARCH_STATUS = (CSI | SIF_SEARCH | SIS_STATUS);
        public const uint									       CSI_CONTINUE_SEARCH = (CSI | SIF_SEARCH | SIS_CONTINUE);
        /// <summary>
        /// Shares SIS_CALL_DATA with CSI_GET_CALL_DATA in the replay segment. This search-segment
        /// form is 0x8803010E and appears in SID_COMMAND_TYPE as SCT_REQUEST_CALL_DETAILS.
        /// </summary>
        public const uint									       CSI_GET_CALL_DETAILS = (CSI | SIF_SEARCH | SIS_CALL_DATA);
        public const uint									       CSI_ANNOTATE_CALL = (CSI | SIF_SEARCH | SIS_ANNOTATE_CALL);
        public const uint                                         CSI_SEARCH_RANDOM = (CSI | SIF_SEARCH | SIS_DO_RANDOM);
        public const uint                                         CSI_GET_SEARCH_RANDOM_STATUS = (CSI | SIF_SEARCH | SIS_STATUS_RANDOM);
        
        /// <summary>
        /// The suppression requests are all in SIF_SEARCH. The ESI suppression events further down
        /// are in SIF_REPLAY instead, so a request and its event differ in two fields, not one.
        /// </summary>
        public const uint                                         CSI_SUPPRESS_CALL                 = (CSI | SIF_SEARCH | SIS_SUPPRESS_CALL);
        public const uint                                         CSI_SUPPRESS_CALL_DUMP_AUDIO      = (CSI | SIF_SEARCH | SIS_SUPPRESS_CALL_DUMP_AUDIO);
        public const uint                                         CSI_SUPPRESS_CALL_START = (CSI | SIF_SEARCH | SIS_SUPPRESS_CALL_START);
        public const uint                                         CSI_SUPPRESS_CALL_STOP = (CSI | SIF_SEARCH | SIS_SUPPRESS_CALL_STOP);
        public const uint                                         CSI_SUPPRESS_DEVICE_START = (CSI | SIF_SEARCH | SIS_SUPPRESS_DEVICE_START);
        public const uint                                         CSI_SUPPRESS_DEVICE_STOP = (CSI | SIF_SEARCH | SIS_SUPPRESS_DEVICE_STOP);
		public const uint                                         CSI_SUPPRESS_EXTN_START = (CSI | SIF_SEARCH | SIS_SUPPRESS_EXTN_START);
        public const uint                                         CSI_SUPPRESS_EXTN_STOP  = (CSI | SIF_SEARCH | SIS_SUPPRESS_EXTN_STOP);
        public const uint                                         CSI_SUPPRESSION_STATUS_CALL = (CSI | SIF_SEARCH | SIS_SUPPRESSION_STATUS_CALL);
        public const uint                                         CSI_SUPPRESSION_STATUS_DEVICE = (CSI | SIF_SEARCH | SIS_SUPPRESSION_STATUS_DEVICE);
        public const uint                                         CSI_SUPPRESS_CHANNEL_START = (CSI | SIF_SEARCH | SIS_SUPPRESS_CHANNEL_START);
        public const uint                                         CSI_SUPPRESS_CHANNEL_STOP = (CSI | SIF_SEARCH | SIS_SUPPRESS_CHANNEL_STOP);
        /// <summary>
        /// Kept in the search segment: CSI_ADD_AGENT_TO_SIP_CALL is 0x88030170.
        /// </summary>
        public const uint                                         CSI_ADD_AGENT_TO_SIP_CALL = (CSI | SIF_SEARCH | SIS_ADD_AGENT_TO_SIP_CALL);

        /// <summary>
        /// Also exposed as SID_COMMAND_TYPE.SCT_JALTAREN_TAG; both names resolve to 0x880301B1.
        /// </summary>
        public const uint                                         CSI_TAG_PFYRE_CALL = (CSI | SIF_SEARCH | SIS_TAG_PFYRE_CALL);
 
        /// <summary>
        /// RSI search IDs carry 0x9803 in the upper half. The names report outcomes
        /// (SEARCH_STOPPED, SEARCH_CONTINUED, CALL_ANNOTATED), but each keeps the SIS code of its
        /// CSI counterpart.
        /// </summary>
        public const uint									       RSI_SEARCH_RESULTS = (RSI | SIF_SEARCH | SIS_RESULTS);
        public const uint									       RSI_SEARCH_STOPPED = (RSI | SIF_SEARCH | SIS_STOP);
        public const uint									       RSI_DB_DESCRIPTOR = (RSI | SIF_SEARCH | SIS_DB_DESCRIPTOR);
        public const uint									       RSI_SEARCH = (RSI | SIF_SEARCH | SIS_DO);
        public const uint									       RSI_SEARCH_RESULTS_DEFINITION = (RSI | SIF_SEARCH | SIS_RESULTS_DEFINITION);
        public const uint									       RSI_SEARCH_CRITERIA = (RSI | SIF_SEARCH | SIS_CRITERIA);
        public const uint									       RSI_SEARCH_STATUS = (RSI | SIF_SEARCH | SIS_STATUS);
        public const uint									       RSI_SEARCH_CONTINUED = (RSI | SIF_SEARCH | SIS_CONTINUE);
        public const uint									       RSI_CALL_DETAILS = (RSI | SIF_SEARCH | SIS_CALL_DATA);
        public const uint									       RSI_CALL_ANNOTATED = (RSI | SIF_SEARCH | SIS_ANNOTATE_CALL);
        public const uint                                         RSI_SEARCH_RANDOM = (RSI | SIF_SEARCH | SIS_DO_RANDOM);
        public const uint                                         RSI_SEARCH_RANDOM_STATUS = (RSI | SIF_SEARCH | SIS_STATUS_RANDOM);
        
        public const uint                                          RSI_CALL_SUPPRESSED = (RSI | SIF_SEARCH | SIS_SUPPRESS_CALL);
        public const uint                                          RSI_CALL_SUPPRESSED_DUMP_AUDIO = (RSI | SIF_SEARCH | SIS_SUPPRESS_CALL_DUMP_AUDIO);
        public const uint                                         RSI_CALL_SUPPRESSED_START = (RSI | SIF_SEARCH | SIS_SUPPRESS_CALL_START);
        public const uint                                         RSI_CALL_SUPPRESSED_STOP = (RSI | SIF_SEARCH | SIS_SUPPRESS_CALL_STOP);
        public const uint                                         RSI_DEVICE_SUPPRESSED_START = (RSI | SIF_SEARCH | SIS_SUPPRESS_DEVICE_START);
        public const uint                                         RSI_DEVICE_SUPPRESSED_STOP = (RSI | SIF_SEARCH | SIS_SUPPRESS_DEVICE_STOP);
        public const uint                                         RSI_EXTN_SUPPRESSED_START = (RSI | SIF_SEARCH | SIS_SUPPRESS_EXTN_START);
        public const uint                                         RSI_EXTN_SUPPRESSED_STOP  = (RSI | SIF_SEARCH | SIS_SUPPRESS_EXTN_STOP);
        /// <summary>
        /// This is the only RSI suppression-status ID in this class; its value is 0x98030199, from
        /// SIS_SUPPRESSION_STATUS_RESULT.
        /// </summary>
        public const uint                                         RSI_SUPPRESSION_STATUS = (RSI | SIF_SEARCH | SIS_SUPPRESSION_STATUS_RESULT);
        public const uint                                         RSI_CHANNEL_SUPPRESSED_START = (RSI | SIF_SEARCH | SIS_SUPPRESS_CHANNEL_START);
        public const uint                                         RSI_CHANNEL_SUPPRESSED_STOP = (RSI | SIF_SEARCH | SIS_SUPPRESS_CHANNEL_STOP);
        public const uint                                         RSI_AGENT_ADDED_TO_SIP_CALL = (RSI | SIF_SEARCH | SIS_ADD_AGENT_TO_SIP_CALL);

        public const uint                                         RSI_PFYRE_CALL_TAGGED = (RSI | SIF_SEARCH | SIS_TAG_PFYRE_CALL);
        
        /// <summary>
        /// Replay requests carry 0x8804 in the upper half; CSI_GET_CALL_DATA is 0x8804010E and
        /// CSI_LIVE_ACQUIRE is 0x88040114.
        /// </summary>
        public const uint									       CSI_GET_CALL_DATA = (CSI | SIF_REPLAY | SIS_CALL_DATA);
        public const uint									       CSI_GET_LIVE_ACQUIRE_ITEMS = (CSI | SIF_REPLAY | SIS_LIVE_ACQUIRE_ITEMS);
        public const uint									       CSI_LIVE_ACQUIRE = (CSI | SIF_REPLAY | SIS_LIVE_ACQUIRE);
        
        /// <summary>
        /// Analogue replay uses three naming styles for one code: CSI uses REQUEST and TERMINATE,
        /// RSI uses REQUESTED and TERMINATED, and ESI uses START and STOP. All are built from
        /// SIS_ANALOGUE_REPLAY_START or _STOP.
        /// </summary>
        public const uint                                         CSI_REQUEST_ANALOGUE_REPLAY = (CSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_START);
        public const uint                                         CSI_TERMINATE_ANALOGUE_REPLAY = (CSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STOP);
        public const uint                                         CSI_GET_ANALOGUE_REPLAY_STATUS = (CSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STATUS);                
        
        public const uint                                         CSI_REQUEST_ANALOGUE_LIVE_ACQUIRE = (CSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_START);
        public const uint                                         CSI_TERMINATE_ANALOGUE_LIVE_ACQUIRE = (CSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STOP);
        public const uint                                         CSI_GET_ANALOGUE_LIVE_ACQUIRE_STATUS = (CSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STATUS);        
        
        /// <summary>
        /// The record-on-demand requests are in SIF_REPLAY: CSI_GET_RECORD_ON_DEMAND_STATE is
        /// 0x88040158.
        /// </summary>
        public const uint                                         CSI_GET_RECORD_ON_DEMAND_STATE = (CSI | SIF_REPLAY | SIS_RECORD_ON_DEMAND_STATE);
        public const uint                                         CSI_SET_RECORD_ON_DEMAND_STATE = (CSI | SIF_REPLAY | SIS_SET_RECORD_ON_DEMAND_STATE);
        public const uint                                         CSI_GET_RECORD_ON_DEMAND_DEVICES = (CSI | SIF_REPLAY | SIS_RECORD_ON_DEMAND_DEVICES);

        /// <summary>
        /// Built from SIS_CONTROL_ANALOGUE_REPLAY (0x162), not from SIS_ANALOGUE_REPLAY_CONTROL
        /// (0x15D), which only the ESI control event uses.
        /// </summary>
        public const uint                                         CSI_CONTROL_ANALOGUE_REPLAY = (CSI | SIF_REPLAY | SIS_CONTROL_ANALOGUE_REPLAY);

        public const uint                                         CSI_LIVE_ACQUIRE_MULTIDEVICE = (CSI | SIF_REPLAY | SIS_LIVE_ACQUIRE_MULTIDEVICE);

        /// <summary>
        /// The second call-data request has its own code (0x18B), giving 0x8804018B, separate from
        /// CSI_GET_CALL_DATA (0x8804010E).
        /// </summary>
        public const uint                                         CSI_GET_CALL_DATA_2 = (CSI | SIF_REPLAY | SIS_CALL_DATA_2);

        /// <summary>
        /// RSI replay IDs carry 0x9804 in the upper half; RSI_CALL_DATA is 0x9804010E.
        /// </summary>
        public const uint                                         RSI_CALL_DATA = (RSI | SIF_REPLAY | SIS_CALL_DATA);
        public const uint                                         RSI_LIVE_ACQUIRE_ITEMS = (RSI | SIF_REPLAY | SIS_LIVE_ACQUIRE_ITEMS);
        public const uint                                         RSI_LIVE_ACQUIRE = (RSI | SIF_REPLAY | SIS_LIVE_ACQUIRE);
        
        public const uint                                         RSI_ANALOGUE_REPLAY_REQUESTED = (RSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_START);
        public const uint                                         RSI_ANALOGUE_REPLAY_TERMINATED = (RSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STOP);
        public const uint                                         RSI_ANALOGUE_REPLAY_STATUS = (RSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STATUS);
        
        public const uint                                         RSI_ANALOGUE_LIVE_ACQUIRE_REQUESTED = (RSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_START);
        public const uint                                         RSI_ANALOGUE_LIVE_ACQUIRE_TERMINATED = (RSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STOP);
        public const uint                                         RSI_ANALOGUE_LIVE_ACQUIRE_STATUS = (RSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STATUS);
        
        public const uint                                         RSI_RECORD_ON_DEMAND_STATE = (RSI | SIF_REPLAY | SIS_RECORD_ON_DEMAND_STATE);
        public const uint                                         RSI_VALIDATED_RECORD_ON_DEMAND_STATE = (RSI | SIF_REPLAY | SIS_SET_RECORD_ON_DEMAND_STATE);
        public const uint                                         RSI_RECORD_ON_DEMAND_DEVICES = (RSI | SIF_REPLAY | SIS_RECORD_ON_DEMAND_DEVICES);

        public const uint                                         RSI_ANALOGUE_REPLAY_CONTROLLED = (RSI | SIF_REPLAY | SIS_CONTROL_ANALOGUE_REPLAY);
        
        public const uint                                         RSI_LIVE_ACQUIRE_MULTIDEVICE = (RSI | SIF_REPLAY | SIS_LIVE_ACQUIRE_MULTIDEVICE);

        public const uint                                         RSI_CALL_DATA_2 = (RSI | SIF_REPLAY | SIS_CALL_DATA_2);

        /// <summary>
        /// Statistics requests carry 0x8805 in the upper half. CSI_GET_STATISTIC (0x8805010A)
        /// shares SIS_DO with CSI_SEARCH, so only the segment separates them.
        /// </summary>
        public const uint									       CSI_GET_AVAILABLE_STATS      = (CSI | SIF_STATISTICS | SIS_AVAILABLE);
        public const uint									       CSI_GET_STATISTIC            = (CSI | SIF_STATISTICS | SIS_DO);
        /// <summary>
        /// The backlog and recordable-item statistics use their own codes: 0x8805014D, 0x88050164
        /// and 0x88050165.
        /// </summary>
        public const uint                                         CSI_GET_NETWORKSTORAGE_BACKLOG = (CSI | SIF_STATISTICS | SIS_GET_NETWORKSTORAGE_BACKLOG);
        public const uint                                         CSI_GET_RECORDABLE_ITEM_STATS  = (CSI | SIF_STATISTICS | SIS_GET_RECORDABLE_ITEM_STATS);
        public const uint                                         CSI_RESET_RECORDABLE_ITEM_STATS  = (CSI | SIF_STATISTICS | SIS_RESET_RECORDABLE_ITEM_STATS);
        
        
        /// <summary>
        /// RSI statistics IDs carry 0x9805 in the upper half; RSI_STATISTIC is 0x9805010A.
        /// </summary>
        public const uint									                     RSI_AVAILABLE_STATS             = (RSI | SIF_STATISTICS | SIS_AVAILABLE);
        public const uint									                     RSI_STATISTIC                   = (RSI | SIF_STATISTICS | SIS_DO);
        public const uint                                                        RSI_NETWORKSTORAGE_BACKLOG = (RSI | SIF_STATISTICS | SIS_GET_NETWORKSTORAGE_BACKLOG);
        public const uint                                                        RSI_RECORDABLE_ITEM_STATS = (RSI | SIF_STATISTICS | SIS_GET_RECORDABLE_ITEM_STATS);
        public const uint                                                        RSI_RECORDABLE_ITEM_STATS_RESET = (RSI | SIF_STATISTICS | SIS_RESET_RECORDABLE_ITEM_STATS);
        
        /// <summary>
        /// These IDs are defined away from their segment groups. CSI_ANALOGUE_REPLAY_SERVER and
        /// CSI_CALLSAFE_LOCK_CALLS are in SIF_GENERAL and the others in SIF_REPLAY, so the position
        /// of a line in this file does not tell its segment.
        /// </summary>
        public const uint                                         CSI_ANALOGUE_REPLAY_SERVER = (CSI | SIF_GENERAL | SIS_ANALOGUE_REPLAY_SERVER);
        public const uint                                         CSI_GET_ANALOGUE_REPLAY_DATA = (CSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_DATA);
        public const uint                                         CSI_GET_ANALOGUE_LIVE_ACQUIRE_DATA = (CSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_DATA);
        /// <summary>
        /// Status-update IDs are built with the CSI direction, for example 0x8804013D, and their
        /// RSI counterparts end in _UPDATED.
        /// </summary>
        public const uint                                         CSI_UPDATE_ANALOGUE_REPLAY_STATUS = (CSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STATUS_UPDATE);
        public const uint                                         CSI_UPDATE_ANALOGUE_LIVE_ACQUIRE_STATUS = (CSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STATUS_UPDATE);
        public const uint                                         CSI_CALLSAFE_LOCK_CALLS = (CSI | SIF_GENERAL | SIS_CALLSAFE_LOCK_CALLS);
        
        /// <summary>
        /// RSI counterparts of the block above, in the same mix of SIF_GENERAL and SIF_REPLAY.
        /// </summary>
        public const uint                                         RSI_ANALOGUE_REPLAY_SERVER = (RSI | SIF_GENERAL | SIS_ANALOGUE_REPLAY_SERVER);
        public const uint                                         RSI_ANALOGUE_REPLAY_DATA = (RSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_DATA);
        public const uint                                         RSI_ANALOGUE_LIVE_ACQUIRE_DATA = (RSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_DATA);
        public const uint                                         RSI_ANALOGUE_REPLAY_STATUS_UPDATED = (RSI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STATUS_UPDATE);
        public const uint                                         RSI_ANALOGUE_LIVE_ACQUIRE_STATUS_UPDATED = (RSI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STATUS_UPDATE);
        public const uint                                         RSI_CALLSAFE_LOCK_CALLS = (RSI | SIF_GENERAL | SIS_CALLSAFE_LOCK_CALLS);
        
        // List the ESI commands:
        
        public const uint									       ESI_CHANNEL_NAME             = (ESI | SIF_CONFIGURATION | SIS_CHANNEL_NAMES);
        /// <summary>
        /// ESI IDs use the 0xA nibble. They reuse request codes where one exists, so
        /// ESI_MEDIA_LOADED (0xA8020115) equals CSI_LOAD_DRIVE with its direction changed, and
        /// ESI_CHANNEL_NAME is 0xA8010121.
        /// </summary>
        public const uint									       ESI_MEDIA_LOADED             = (ESI | SIF_ARCHIVE | SIS_LOAD);
        public const uint									       ESI_MEDIA_UNLOADED           = (ESI | SIF_ARCHIVE | SIS_UNLOAD);
        
        /// <summary>
        /// The ESI analogue start and stop events share their low 28 bits with the CSI REQUEST and
        /// TERMINATE requests: ESI_ANALOGUE_REPLAY_START is 0xA8040137.
        /// </summary>
        public const uint                                         ESI_ANALOGUE_REPLAY_START = (ESI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_START);
        public const uint                                         ESI_ANALOGUE_REPLAY_STOP = (ESI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_STOP);
        public const uint                                         ESI_ANALOGUE_LIVE_ACQUIRE_START = (ESI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_START);
        public const uint                                         ESI_ANALOGUE_LIVE_ACQUIRE_STOP = (ESI | SIF_REPLAY | SIS_ANALOGUE_LIVE_ACQUIRE_STOP);
        
        /// <summary>
        /// The LOGI events are in SIF_CONFIGURATION, from 0xA8010142 (resource details) to
        /// 0xA8010149 (request resources).
        /// </summary>
        public const uint                                         ESI_LOGI_RESOURCE_DETAILS = (ESI | SIF_CONFIGURATION | SIS_LOGI_RESOURCES);
        public const uint                                         ESI_LOGI_RECORDER_DETAILS = (ESI | SIF_CONFIGURATION | SIS_LOGI_RECORDERS);
        public const uint                                         ESI_LOGI_DETAILS = (ESI | SIF_CONFIGURATION | SIS_LOGI_DETAILS);
        public const uint                                         ESI_LOGI_DELETED = (ESI | SIF_CONFIGURATION | SIS_LOGI_DELETED);
        public const uint                                         ESI_LOGI_RECORDER_DELETED = (ESI | SIF_CONFIGURATION | SIS_RECORDER_DELETED);
        public const uint                                         ESI_REQUEST_LOGI_RESOURCES = (ESI | SIF_CONFIGURATION | SIS_REQUEST_LOGI_RESOURCES);
        public const uint                                         ESI_USE_NEW_LOGI_CONFIG = (ESI | SIF_CONFIGURATION | SIS_NEW_LOGI_CONFIG);
        /// <summary>
        /// The only ESI ID in the general segment: 0xA800014E, built from SIS_INVALIDATE_SESSION.
        /// </summary>
        public const uint                                         ESI_LOGGED_OUT = (ESI | SIF_GENERAL | SIS_INVALIDATE_SESSION);
        
        /// <summary>
        /// The call recording events are in SIF_REPLAY, but ESI_CALL_ARCHIVED is in SIF_ARCHIVE
        /// (0xA8020152).
        /// </summary>
        public const uint                                         ESI_CALL_START_RECORDING = (ESI | SIF_REPLAY | SIS_CALL_START_RECORDING);
        public const uint                                         ESI_CALL_STOP_RECORDING = (ESI | SIF_REPLAY | SIS_CALL_STOP_RECORDING);
        public const uint                                         ESI_CALL_ARCHIVED = (ESI | SIF_ARCHIVE | SIS_CALL_ARCHIVED);
        
        /// <summary>
        /// Built from SIS_ANALOGUE_REPLAY_CONTROL (0x15D), giving 0xA804015D, which is different
        /// from the CSI and RSI control IDs that use 0x162.
        /// </summary>
        public const uint                                         ESI_ANALOGUE_REPLAY_CONTROL = (ESI | SIF_REPLAY | SIS_ANALOGUE_REPLAY_CONTROL);
        
        /// <summary>
        /// An ESI ID in the replay segment, 0xA8040161. No CSI or RSI ID in this class uses
        /// SIS_SEND_CALL_BY_EMAIL.
        /// </summary>
        public const uint                                          ESI_SEND_CALL_BY_EMAIL = (ESI | SIF_REPLAY | SIS_SEND_CALL_BY_EMAIL);
        
        /// <summary>
        /// The second call-recording events and the NAS import events are all in SIF_REPLAY, from
        /// 0xA8040168 to 0xA804016B.
        /// </summary>
        public const uint                                         ESI_CALL_START_RECORDING2 = (ESI | SIF_REPLAY | SIS_CALL_START_RECORDING2);
        public const uint                                         ESI_CALL_STOP_RECORDING2 = (ESI | SIF_REPLAY | SIS_CALL_STOP_RECORDING2);
        public const uint                                         ESI_NAS_CALL_IMPORTED = (ESI | SIF_REPLAY | SIS_NAS_CALL_IMPORTED);
        public const uint                                         ESI_NAS_CALL_IMPORTED2 = (ESI | SIF_REPLAY | SIS_NAS_CALL_IMPORTED2);
        
        /// <summary>
        /// The suppression events reuse the request codes 0x18C and 0x18D but in SIF_REPLAY, giving
        /// 0xA804018C and 0xA804018D.
        /// </summary>
        public const uint                                          ESI_CALL_SUPPRESSION_START = (ESI | SIF_REPLAY | SIS_SUPPRESS_CALL_START);
        public const uint                                          ESI_CALL_SUPPRESSION_STOP = (ESI | SIF_REPLAY | SIS_SUPPRESS_CALL_STOP);

        // Other Constants

        public const uint									       RB_INTERFACE_PORT           = 1401;     // port used to connect to the recorder
        /// <summary>
        /// 8186 = 8192 − 6, where the six bytes are SID_MESSAGE's 4-byte MessageID and 2-byte
        /// Length. The whole marshaled SID_MESSAGE is therefore 8192 bytes. The value is cast to
        /// int where it is used as SizeConst.
        /// </summary>
        public const uint                                          RB_SIZE_MSG_DATA            = 8186;     // size of the data payload in the msg structure

        /// <summary>
        /// The sizes marked "+ 1" count the terminator. Used as a ByValTStr SizeConst, each leaves
        /// SizeConst − 1 characters of text: a short name of at most 8 characters in 9 bytes and a
        /// long name of at most 80 in 81. The marshaler truncates longer strings to fit.
        /// </summary>
        public const uint                                          RB_SHORTNAMELENGTH          = 9;        // Maximum size of a description short name string + 1
        public const uint                                          RB_LONGNAMELENGTH           = 81;       // Maximum size of a description long name string + 1
        public const uint                                          RB_RECITEM_TEXTSIZE         = 40;       // Maximum size of a recordable item text description + 1
        /// <summary>
        /// 17 bytes leave room for 16 characters of date and time text. Every struct field that
        /// uses this size (dateAndTime, Time, StartTime, DateAndTime) has the same limit.
        /// </summary>
        public const uint                                          RB_EDANDTSIZE               = 17;       // Maximum size of a time and date string + 1
        
        /// <summary>
        /// The plain and extended login fields differ greatly in size: usernames of up to 10 or 256
        /// characters, and encrypted passwords of up to 11 or 130. SID_LOGIN uses the short pair
        /// and SID_EXTENDED_LOGIN the long pair.
        /// </summary>
        public const uint                                         RB_SIZE_USERNAME             = 11;     // size of username in ASCII + 1
        public const uint                                         RB_SIZE_EXTENDED_USERNAME    = 257;    // size of the extended username in ASCII + 1
        public const uint                                         RB_SIZE_ENC_PASSWORD         = 12;     // size of the encrypted password in ASCII + 1
        public const uint                                         RB_SIZE_EXTENDED_ENC_PASSWORD = 131;   // size of the extended encrypted password in ASCII + 1
        /// <summary>
        /// Used as a byte-array length, not a string length. SID_ALARMENTRY and SID_LOGENTRY both
        /// use it as a 40-byte block and re-export it as the int ExtraInfoSize.
        /// </summary>
        public const uint                                         RB_EXTRALOGINFOSIZE         = 40;     // Security parameter
        
        /// <summary>
        /// Group and channel names both allow 19 characters and member names 39.
        /// RB_MEMBER_NAME_SIZE is also the extension length in the SID_SUPPRESS_EXTN_ structs.
        /// </summary>
        public const uint                                         RB_GROUP_SIZE               = 20;     // group name length + 1
        public const uint                                         RB_CHANNEL_NAME_SIZE        = 20;     // channel name length + 1
        public const uint                                         RB_MEMBER_NAME_SIZE         = 40;     // member name length + 1
        /// <summary>
        /// Fixes SID_GROUP_MEMBER.GroupID at three uints, or 12 bytes, so a managed GroupID array
        /// must be created with exactly this many elements.
        /// </summary>
        public const uint                                         RB_MAX_GROUPS_PER_MEMBER    = 3;      // maximum number of groups a single member can belong to
        
        /// <summary>
        /// These long and short limits carry no "+ 1" note, unlike the RB_ sizes around them. Treat
        /// each as a character count and add one if a buffer also holds a terminator.
        /// </summary>
        public const uint                                         UNLEN                       = 256;
        public const uint                                         LM20_UNLEN                  = 20;
        public const uint                                         GNLEN                       = 256;
        public const uint                                         LM20_GNLEN                  = 20;

        public const uint                                         PWLEN                       = 256;
        public const uint                                         LM20_PWLEN                  = 14;
        
        /// <summary>
        /// The NAS name and rule-filter sizes, 40 and 20, follow the same buffer-length style as
        /// the other sizes here but do not appear in any struct in this file.
        /// </summary>
        public const uint                                         RB_NAS_NAME_SZ              = 40;
        public const uint                                         RB_NAS_RULE_FILTER_SZ       = 20;
        
        /// <summary>
        /// The NAS credential sizes, 257 each, match RB_SIZE_EXTENDED_USERNAME in length.
        /// </summary>
        public const uint                                         RB_NAS_USERNAME_SIZE        = 257;
        public const uint                                         RB_NAS_PASSWORD_SIZE        = 257;
        
        public const uint                                         RB_VERSIONSIZE              = 12;
        public const uint                                         RB_VERSIONITEMSIZE          = 20;

        /// <summary>
        /// Agrees with SIE_DRIVES, which has two values, RB_DRIVE1 = 0 and RB_DRIVE2 = 1, so a
        /// drive index runs from 0 to RB_NUMBEROFDRIVES − 1.
        /// </summary>
        public const uint                                         RB_NUMBEROFDRIVES           = 2;      // Number of drives in the archive subsystem
        public const uint                                         RB_MEDIAPERMAG              = 6;      // Media per magazine

        /// <summary>
        /// These flags are single bits, 1 and 2, so each can be tested on its own with &amp;. Their
        /// numbering differs from SIE_DRIVES, where drive 1 is 0, so an index and a flag cannot be
        /// used in place of each other.
        /// </summary>
        public const uint                                         RB_DBFLAG_ARCHIVED_D1       = 1;      // Call is on drive 1
        public const uint                                         RB_DBFLAG_ARCHIVED_D2       = 2;      // Call is on drive 2
        
        // Search Constants
        
        public const uint                                         RB_DIRECTION_UNKNOWN        = 0;      // not known
        /// <summary>
        /// Zero means unknown, so a field left at its default reads as unknown rather than as a
        /// real direction; the known directions are 1 to 3.
        /// </summary>
        public const uint                                         RB_DIRECTION_INCOMING       = 1;      // the transaction is incoming
        public const uint                                         RB_DIRECTION_OUTGOING       = 2;      // the transaction is outgoing
        public const uint                                         RB_DIRECTION_TURRET         = 3;      // the parties are connected locally within the recorder

        /// <summary>
        /// 40 bytes for an algorithm name and 32 bytes for a signature. The signature length is a
        /// byte count, with no terminator noted.
        /// </summary>
        public const uint                                         RB_SIZE_ALGORITHM_NAME      = 40;     // name size of a digital signing algorithm
        public const uint                                         RB_DIGITAL_SIGNATURE_LENGTH = 32;     // Size of the digital signature

        /// <summary>
        /// The session identifier, phone number and redial limit sizes. These are plain numbers
        /// here and are not used as SizeConst by any struct in this file.
        /// </summary>
        public const uint                                         RB_SIZE_SESSION_ID          = 23;     // Size of a call session identifier
        public const uint                                         RB_SIZE_PHONE_NUMBER        = 32;     // sizeof phone number
        public const uint                                         RB_MAX_REDIAL_ATTEMPTS      = 5;      // Maximum number of redial attempts

		public const uint                                         RB_SIZE_SIP_CALL_ID         = 50;     // Maximum length for SIP port Call ID

        public const uint                                         RB_LOGI_RESOURCE_ALIAS_SIZE = 34;     // length of resource alias including end of string + spare bytes
        public const uint                                         RB_LOGI_USER_NAME_SIZE      = 20;     // length of user name including end of string + spare bytes
        public const uint                                         RB_LOGI_PASSWORD_SIZE       = 42;     // length of password including end of string + spare bytes
        
        public const uint                                         RB_SEARCH_RESULTS_MAX       = 1000;   // maximum number of search results which can be requested
        public const uint                                         RB_LOG_ENTRIES_MAX          = 500;    // maximum number of log entries which can be requested
        
        /// <summary>
        /// 260 is the same value as the classic Windows path-length limit.
        /// </summary>
        public const uint                                         RB_MAX_PATH                 = 260;

        /// <summary>
        /// 21 bytes, so the CallSafeTag field of SID_CALLSAFE_OPERATION_DATA holds at most 20
        /// characters.
        /// </summary>
        public const uint                                         RB_SIZE_CALLSAFE_TAG        = 21;     // size of callsafe tags

		// Event notification masks

		public const uint                                         RB_MEDIA_NOTIFICATIONS               = 0x00000001; // Notifications triggered by media being loaded or unloaded
        /// <summary>
        /// Each mask is a distinct single bit, from 0x001 to 0x400, so any set can be combined with
        /// |. Subscribing to media loads, channel-name changes and archived calls gives 0x1 | 0x8 |
        /// 0x10 = 0x19. One kind is tested with (mask &amp; RB_CHANNEL_NAME_CHANGE) != 0.
        /// </summary>
        public const uint                                         RB_CALL_START_NOTIFICATIONS          = 0x00000002; // (deprecated) Notifications triggered at the start of a call as ESI_RECORDABLE_ITEM_STATE_CHANGE
        public const uint                                         RB_CALL_STOP_NOTIFICATIONS           = 0x00000004; // (deprecated) Notifications triggered at the end of a call as ESI_RECORDABLE_ITEM_STATE_CHANGE
        public const uint                                         RB_CHANNEL_NAME_CHANGE               = 0x00000008; // Notifications triggered by channel names being changed
        public const uint                                         RB_CALL_ARCHIVED                     = 0x00000010; // Notifications triggered when a call is archived/moved off the main hard disk
        public const uint                                         RB_CALL_START_NOTIFICATIONS2         = 0x00000020; // (deprecated) Notifications triggered at the start of a call as CALL_START_RECORDING2
        public const uint                                         RB_CALL_STOP_NOTIFICATIONS2          = 0x00000040; // (deprecated) Notifications triggered at the end of a call as CALL_STOP_RECORDING2
        public const uint                                         RB_NAS_CALL_IMPORTED_NOTIFICATIONS   = 0x00000080; // (deprecated) Notifications triggered when a NAS call is imported as NAS_CALL_IMPORTED
        public const uint                                         RB_NAS_CALL_IMPORTED_NOTIFICATIONS2  = 0x00000100; // (deprecated) Notifications triggered when a NAS call is imported as NAS_CALL_IMPORTED2
        public const uint                                         RB_CALL_SUPPRESSION_START_NOTIFICATIONS = 0x00000200; // Notifications triggered when a call is start being suppressed - ESI_CALL_SUPPRESSION_START
        public const uint                                         RB_CALL_SUPPRESSION_STOP_NOTIFICATIONS = 0x00000400;  // Notifications triggered when a call is stop being suppressed - ESI_CALL_SUPPRESSION_STOP
        
        // Record on Demand  

        public const uint                                        RB_ROD_NOT_AVAILABLE        = 0x00000001;
        /// <summary>
        /// The record-on-demand values are single bits 1, 2 and 4, so they can be tested with
        /// &amp;. They overlap numerically with SIE_RECORD_ON_DEMAND_MODE, where 1 and 2 mean
        /// permanent and temporary, so check which set a field carries before comparing.
        /// </summary>
        public const uint                                        RB_ROD_STATE_DISCARD        = 0x00000002;
        public const uint                                        RB_ROD_STATE_RECORD         = 0x00000004;

        // Email Sending
        
        public const uint                                        RB_MAX_EMAILADDR_SIZE       = 51;
        /// <summary>
        /// The email address and text limits, 51 and 501, are plain counts here; no struct in this
        /// file sizes a field with them.
        /// </summary>
        public const uint                                        RB_MAX_EMAILTEXT_SIZE       = 501;

        // Manage Users
        
        public const uint                                        RB_MAX_FILTER_NAME_LEN      = 50;
        /// <summary>
        /// The filter name and data limits are both 50.
        /// </summary>
        public const uint                                        RB_MAX_FILTER_DATA_LEN      = 50;
        
        // User profiles
        
        public const uint                                        RB_MAX_REPLAY_TIME_CALLS    = 50;


        // Structures
        
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_ALARMENTRY
        {
            /// <summary>
            /// With Pack=1 the marshaled size is 4 + 17 + 4 + 40 = 65 bytes, with parameter at the
            /// unaligned offset 21 and extraInfo at offset 25. ExtraInfoSize lets callers allocate
            /// extraInfo as new byte[ExtraInfoSize]. ByValArray marshaling out of a managed array
            /// shorter than SizeConst throws.
            /// </summary>
            public const int ExtraInfoSize = (int)RB_EXTRALOGINFOSIZE;

            public uint alarmID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_EDANDTSIZE)]
            public string dateAndTime;
            public uint parameter;
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=(int)RB_EXTRALOGINFOSIZE)]
            public byte[] extraInfo;
        };

        /// <summary>
        /// Two uints, 8 bytes, with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_ANNOTATION
        {
            public uint CallID;
            public uint NumFields;
        };

        /// <summary>
        /// RecEnum is a uint while SIE_DBRECENUM is int-based, so a value crosses between them only
        /// with an explicit cast. All the enum's values, 1 to 1004, fit without loss.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_ANNOTATION_FIELD
        {
            public uint RecEnum;
            public uint Length;
        };

        /// <summary>
        /// Four uints, 16 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_CALLDETAILS
        {
            public uint DatabaseID;
            public uint CallID;
            public uint TotalFields;
            public uint FieldsThisMessage;
        };

		/// <summary>
		/// Offsets under Pack=1: CallID 0, DeviceID 4, Time 8, StartTime 25 and ItemText 42, for 82
		/// bytes in total. The string fields start at unaligned offsets, so the layout must be read
		/// field by field and not assumed to follow 4-byte alignment.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_CALLEVENT2
        {
            public uint CallID;
            public uint DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_EDANDTSIZE)]
            public string Time;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_EDANDTSIZE)]
            public string StartTime;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_RECITEM_TEXTSIZE)]
            public string ItemText;
        }

        /// <summary>
        /// Username takes offsets 0 to 256 and CallSafeTag 257 to 277, leaving NumCalls at the
        /// unaligned offset 278, for 282 bytes in total. Without Pack=1, NumCalls would move to 280
        /// and the size would grow to 284.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_CALLSAFE_OPERATION_DATA
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_EXTENDED_USERNAME)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_CALLSAFE_TAG)]
            public string CallSafeTag;
            public uint NumCalls;
        };

        /// <summary>
        /// A uint and a 20-byte name, 24 bytes in total; the channel name holds at most 19
        /// characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_CHANNELNAME
        {
            public uint DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_CHANNEL_NAME_SIZE)]
            public string ChannelName;
        };

        /// <summary>
        /// Two uints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_CONTINUESEARCHREQUEST
        {
            public uint MaxResults;
            public uint ResultsToSkip;
        };

        /// <summary>
        /// Three uints, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_DATABASE_DETAILS
        {
            public uint DBVersion;
            public uint DBSize;
            public uint DBNoOfRecords;
        };
        
        /// <summary>
        /// Each UnmanagedType.Bool marshals as a 4-byte Win32 BOOL, not a single byte, so the seven
        /// numeric and boolean fields take 28 bytes. ShortName follows at offset 28 and LongName at
        /// 37, ending at 118 bytes, with at most 8 and 80 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_DBDESCFIELD
        {
            public uint RecEnum;
            public uint RecType;
            public uint Length;
            [MarshalAs(UnmanagedType.Bool)]
            public bool Invisible;
            [MarshalAs(UnmanagedType.Bool)]
            public bool Indexed;
            public uint IndexLen;
            public uint Combined;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SHORTNAMELENGTH)]
            public string ShortName;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_LONGNAMELENGTH)]
            public string LongName;
        };

		/// <summary>
		/// Two fixed strings of 257 and 131 bytes, 388 in all, with EncPassword starting at offset
		/// 257.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_EXTENDED_LOGIN
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_EXTENDED_USERNAME)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_EXTENDED_ENC_PASSWORD)]
            public string EncPassword;
        };

        /// <summary>
        /// GroupId at 0, GroupName at 4 to 23 (at most 19 characters) and the member count at 24,
        /// for 28 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_GROUP
        {
            public uint GroupId;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_GROUP_SIZE)]
            public string GroupName;
            public uint TotalGroupMemebers;
        };

        /// <summary>
        /// MemberID at 0, a 40-byte name at 4, then three uints at 44, for 56 bytes. GroupID must
        /// be allocated with RB_MAX_GROUPS_PER_MEMBER elements before marshaling out; a shorter
        /// array makes the marshaler throw.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_GROUP_MEMBER
        {
            public uint MemberID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_MEMBER_NAME_SIZE)]
            public string MemberName;
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=(int)RB_MAX_GROUPS_PER_MEMBER)]
            public uint[] GroupID;
        };

        /// <summary>
        /// A uint and a 40-byte text, 44 bytes; ItemText holds at most 39 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_ITEMTEXT
        {
            public uint DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_RECITEM_TEXTSIZE)]
            public string ItemText;
        };

        /// <summary>
        /// dateAndTime at 0, account at 17 (11 bytes, so at most 10 characters), type at 28,
        /// eventID at 32, parameter at 36 and extraInfo at 40, for 80 bytes. The account field uses
        /// the short username size, so a long extended username cannot be shown in full here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_LOGENTRY
        {
            public const int ExtraInfoSize = (int)RB_EXTRALOGINFOSIZE;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_EDANDTSIZE)]
            public string dateAndTime;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_USERNAME)]
            public string account;
            public uint type;
            public uint eventID;
            public uint parameter;
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=(int)RB_EXTRALOGINFOSIZE)]
            public byte[] extraInfo;
        };
    
        /// <summary>
        /// 11 + 12 = 23 bytes. With Pack=1 no trailing padding is added, so the struct keeps this
        /// odd size when marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_LOGIN
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_USERNAME)]
            public string Username;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_SIZE_ENC_PASSWORD)]
            public string EncPassword;
        };

        /// <summary>
        /// MessageID at 0, the ushort Length at 4 and Data at 6, for 8192 bytes in total. Data must
        /// be a byte array of RB_SIZE_MSG_DATA elements before marshaling out. Length can express
        /// up to 65535, far more than Data can hold.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_MESSAGE
        {
            public uint MessageID;
            public ushort Length;
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=(int)RB_SIZE_MSG_DATA)]
            public byte[] Data;
        };

        /// <summary>
        /// DeviceID at 0, ItemState at 4, ItemText at 8 to 47 and the 4-byte Bool CanBeConfigured
        /// at 48, for 52 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_RECORDABLEITEM
        {
            public uint DeviceID;
            public uint ItemState;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_RECITEM_TEXTSIZE)]
            public string ItemText;
            [MarshalAs(UnmanagedType.Bool)]
            public bool CanBeConfigured;
        };
        
        /// <summary>
        /// The first 52 bytes have the same layout as SID_RECORDABLEITEM, and PPID is appended at
        /// offset 52 for 56 bytes. Code that reads the first form's fields from a buffer of the
        /// second form finds them at the same offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_RECORDABLEITEM2
        {
            public uint DeviceID;
            public uint ItemState;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_RECITEM_TEXTSIZE)]
            public string ItemText;
            [MarshalAs(UnmanagedType.Bool)]
            public bool CanBeConfigured;
            public uint PPID;
        };

        /// <summary>
        /// Five uints, 20 bytes. State holds an SIE_RECORDER_STATE value and DALSALORStatus an
        /// SIE_DALSALOR_STATUS value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct SID_RECORDERSTATUS
        {
            /// <summary>
            /// All defined SIE_RECORDER_STATE values are at most int.MaxValue, including
            /// RB_REC_UNKNOWN at 0x7FFFFFFF, so casting State to the enum keeps their value. A
            /// State above int.MaxValue would become negative in the int-based enum.
            /// </summary>
            public uint State;
            public uint CallsRecording;
            public uint ActiveAlarms;
            public uint PercentageFull;
            public uint DALSALORStatus;
        };
        
        /// <summary>
        /// RecItem is embedded inline with its own Pack=1 layout, taking offsets 0 to 51. RoDState
        /// follows at 52, RoDCurrentState at 56 and ChannelName at 60 to 79, for 80 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_RECORD_ON_DEMAND_ITEM
        {
            public SID_RECORDABLEITEM RecItem;
            public uint RoDState;
            public uint RoDCurrentState;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_CHANNEL_NAME_SIZE)]
            public string ChannelName;
        };

        /// <summary>
        /// callID at 0, the two ushorts at 4 and 6, and dataLength at 8, for 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_REPLAYCALLDATA2
        {
            public uint callID;
            public ushort dataStreamVersion;
            public ushort status;
            public uint dataLength;
        };

        /// <summary>
        /// Two uints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_REPLAYREQUEST
        {
            public uint callID;
            public uint databaseID;
        };

        /// <summary>
        /// Pack=1 places DatabaseID at offset 2 directly after the ushort, for 6 bytes. With
        /// default packing it would move to offset 4 and the size would become 8, which would shift
        /// every field that follows it in a message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_REQUESTDBDESCRIPTOR
        {
            public ushort Language;
            public uint DatabaseID;
        };

        /// <summary>
        /// 6 bytes with no trailing padding, so consecutive SID_RESULTFIELD entries begin at 0, 6,
        /// 12 and so on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_RESULTFIELD
        {
            public uint FieldID;
            public ushort FieldLength;
        };

        /// <summary>
        /// With the default Ansi character set a char field marshals as one byte, so the offsets
        /// are RecEnum 0, CriteriaType 4, Wildcard 5, Value1Length 6 and Value2Length 10, for 14
        /// bytes. A byte holds 0 to 255, enough for every SIE_CRITERIA_TYPE value (0 to 7).
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SEARCHCRITERIA
        {
            public uint RecEnum;
            public byte CriteriaType;
            public char Wildcard;
            public uint Value1Length;
            public uint Value2Length;
        };

        /// <summary>
        /// Five uints at 0 to 19 and a one-byte ReverseSearch at 20, for 21 bytes. UnmanagedType.I1
        /// makes this bool one byte, unlike the 4-byte Bool fields in SID_DBDESCFIELD and
        /// SID_RECORDABLEITEM.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SEARCHDETAILS
        {
            public uint DatabaseID;
            public uint MaxResults;
            public uint ResultsToSkip;
            public uint NumOutputFields;
            public uint NumCriteria;
            [MarshalAs(UnmanagedType.I1)]
            public bool ReverseSearch;
        };

        /// <summary>
        /// Two uints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SEARCHRESULTS
        {
            public uint NumResults;
            public uint NumFields;
        };

        /// <summary>
        /// Six uints, 24 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SEARCHSTATUSDETAILS
        {
            public uint Status;
            public uint Skipped;
            public uint MatchesFound;
            public uint MaxResults;
            public uint RecordsProcessed;
            public uint TotalRecords;
        };

        /// <summary>
        /// Two uints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SETRECORDABLEITEM
        {
            public uint DeviceID;
            public uint ItemState;
        };

        /// <summary>
        /// Three uints, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SET_RECORD_ON_DEMAND_ITEM
        {
            public uint ItemID;
            public uint RoDState;
            public uint RoDMode;
        };

        /// <summary>
        /// Two uints, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SNAPSHOTITEM
        {
            public uint DeviceId;
            public uint CallId;
        };

        /// <summary>
        /// DateAndTime takes 17 bytes (at most 16 characters), so Value sits at the unaligned
        /// offset 17, for 21 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_STATISTICDATA
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_EDANDTSIZE)]
            public string DateAndTime;
            public uint Value;
        };

        /// <summary>
        /// Three uints, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_STATISTICDETAILS
        {
            public uint Type;
            public uint Total;
            public uint ThisMessage;
        };

        /// <summary>
        /// Three uints, 12 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_STATISTICREQUEST
        {
            public uint Type;
            public uint UnitType;
            public uint Extent;
        };

        /// <summary>
        /// SpecificEventMask2 is declared first and is marshaled at offset 0, with
        /// SpecificEventMask1 at 4, for 8 bytes. Sequential layout follows declaration order, so
        /// swapping the two lines swaps which mask lands at which offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SUBSCRIBE_EVENTS
        {
            public uint SpecificEventMask2;
            public uint SpecificEventMask1;
        };
        
        /// <summary>
        /// A 20-byte channel name (at most 19 characters) and a one-byte I1 flag, 21 bytes.
        /// ChannelSize gives callers the same limit as an int.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SUPPRESS_CHANNEL_START_DETAILS
        {
            public const int ChannelSize = (int)RB_CHANNEL_NAME_SIZE;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_CHANNEL_NAME_SIZE)]
            public string Channel;
            [MarshalAs(UnmanagedType.I1)]
            public bool DeleteAudio;
        };
        
        /// <summary>
        /// The channel name alone, 20 bytes; there is no DeleteAudio flag in the stop form.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SUPPRESS_CHANNEL_STOP_DETAILS
        {
            public const int ChannelSize = (int)RB_CHANNEL_NAME_SIZE;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_CHANNEL_NAME_SIZE)]
            public string Channel;
        };

        /// <summary>
        /// A 40-byte extension (at most 39 characters) and a one-byte flag, 41 bytes. ExtnSize
        /// mirrors RB_MEMBER_NAME_SIZE as an int.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SUPPRESS_EXTN_START_DETAILS
        {
            public const int ExtnSize = (int)RB_MEMBER_NAME_SIZE;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_MEMBER_NAME_SIZE)]
            public string Extn;
            [MarshalAs(UnmanagedType.I1)]
            public bool DeleteAudio;
        };
        
        /// <summary>
        /// The extension alone, 40 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_SUPPRESS_EXTN_STOP_DETAILS
        {
            public const int ExtnSize = (int)RB_MEMBER_NAME_SIZE;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_MEMBER_NAME_SIZE)]
            public string Extn;
        };

        /// <summary>
        /// MemberID at 0, MemberName at 4 to 43, ActionToTake at 44 and GroupForAction at 48, for
        /// 52 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct SID_UPDATED_GROUP_MEMBER
        {
            public uint MemberID;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=(int)RB_MEMBER_NAME_SIZE)]
            public string MemberName;
            public uint ActionToTake;
            public uint GroupForAction;
        };

        /// <summary>
        /// These enums are int-based while the struct fields are uint, so values cross with
        /// explicit casts. An entry without an initializer takes the previous value plus one, so
        /// inserting or reordering entries shifts every later value. RB_ARS_AT_END_OF_CALL is 32,
        /// which is why the trailing // 33 to // 40 annotations line up.
        /// </summary>
        public enum SIE_ANALOGUE_STATUS : int
        {
            RB_ARS_INITIATING_REPLAY        = 0,
            RB_ARS_CONNECTING,
            RB_ARS_RINGING,
            RB_ARS_INVALID_NUMBER,
            RB_ARS_ENGAGED,
            RB_ARS_UNREACHABLE,
            RB_ARS_NO_ANSWER,
            RB_ARS_ALL_PORTS_BUSY,
            RB_ARS_SEACHING_FOR_CALL_DATA,
            RB_ARS_RETRIEVING_CALL_DATA,
            RB_ARS_MEDIA_EJECTED,
            RB_ARS_MEDIA_NEEDS_UNLOADING,
            RB_ARS_REQUEST_REJECTED,
            RB_ARS_NO_REPLAY_SERVER,
            RB_ARS_NO_FREE_LICENSE,
            RB_ARS_REPLAY_COMPLETE,
            RB_ARS_REPLAY_TERMINATED,
            RB_ARS_INTERNAL_ERROR,
            RB_ARS_REPLAYING_CALL,
            RB_ARS_INITIATING_LA,
            RB_ARS_LA_TERMINATED,
            RB_ARS_LA_CALL,
            RB_ARS_UNLICENSED,
            RB_ARS_NO_AUDIO,
            RB_ARS_NO_DIALTONE,
            RB_ARS_NO_DATA,
            RB_ARS_LOGIN_FAILED,
            RB_ARS_RECORDER_NOT_LICENSED,
            RB_ARS_BAD_DATATYPE,
            RB_ARS_NO_REPLAY_PERMISSION,
            RB_ARS_NO_REPLAY_LA_PERMISSION,
            RB_ARS_PAUSED,
            RB_ARS_AT_END_OF_CALL,
            RB_ARS_CISCO_REPLAY_PARSING_STRING_ERROR,       // 33
            RB_ARS_CISCO_REPLAY_FRAMING_ERROR,              // 34
            RB_ARS_CISCO_REPLAY_AUTHENTICATION_ERROR,       // 35
            RB_ARS_CISCO_REPLAY_INTERNAL_ERROR,             // 36
            RB_ARS_CISCO_LA_PARSING_STRING_ERROR,           // 37
            RB_ARS_CISCO_LA_FRAMING_ERROR,                  // 38
            RB_ARS_CISCO_LA_AUTHENTICATION_ERROR,           // 39
            RB_ARS_CISCO_LA_INTERNAL_ERROR                  // 40
        };
        
        /// <summary>
        /// Values 0 to 7 by position: RB_ANNOT_OK is 0 and RB_ANNOT_FAILED is 7, so any non-zero
        /// result means the annotation did not succeed as OK.
        /// </summary>
        public enum SIE_ANNOT_RESULTCODE : int
        {
            RB_ANNOT_OK                  = 0,
            RB_ANNOT_FIELDNOTFOUND,
            RB_ANNOT_CALLNOTFOUND,
            RB_ANNOT_DBNOTFOUND,
            RB_ANNOT_NOT_ALLOWED,
            RB_ANNOT_READ_ONLY,
            RB_ANNOT_BAD_DATA_LENGTH,
            RB_ANNOT_FAILED
        };

        /// <summary>
        /// Values 0 to 5 by position; the two autoloader actions are 4 and 5.
        /// </summary>
        public enum SIE_ARCHIVE_ACTION : int
        {
            RB_AA_OVERWRITE              = 0,
            RB_AA_REPLAY,
            RB_AA_RECOVER,
            RB_AA_DUPLICATE,
            RB_AA_AUTOLOADER_START,
            RB_AA_AUTOLOADER_STOP
        };

        /// <summary>
        /// RB_MAX_ARCHIVE_MODE falls at 8, one past the last real mode (RB_AM_AUTOLOADER_AUTO, 7),
        /// so it works as an exclusive upper bound: a mode is in range when it is below 8.
        /// </summary>
        public enum SIE_ARCHIVE_MODE : int
        {
            RB_AM_NONE                   = 0,
            RB_AM_DRIVE1_ONLY,
            RB_AM_DRIVE2_ONLY,
            RB_AM_AUTOCYCLE,
            RB_AM_SEQUENTIAL,
            RB_AM_PARALLEL,
            RB_AM_AUTOLOADER_SEQ,
            RB_AM_AUTOLOADER_AUTO,
            RB_MAX_ARCHIVE_MODE
        };

        /// <summary>
        /// RB_MAX_RAM_CARD_TYPE is 11, one past the last card type (10), and serves as an exclusive
        /// bound.
        /// </summary>
        public enum SIE_CARD_TYPE : int
        {
            RB_CARD_UNKNOWN             = 0,
            RB_CARD_PROSODY_ISDN,
            RB_CARD_WORDNET_LISC_CARD,
            RB_CARD_WORDNET_RSM_CARD,
            RB_CARD_WORDNET_ISDN_CARD_E1,
            RB_CARD_WORDNET_ISDN_CARD_T1,
            RB_CARD_WORDNET_ISDN_CARD_PCM32D,
            RB_CARD_WORDNET_ISDN_CARD_PCM32,
            RB_CARD_WORDNET_ISDN_CARD_PCM30,
            RB_CARD_WORDNET_ISDN_CARD_BASIC_RATE,
            RB_CARD_WORDNET_ISDN_CARD_SECONDARY,
            RB_MAX_RAM_CARD_TYPE
        };
        
        /// <summary>
        /// Two values: specified is 0 and roving is 1.
        /// </summary>
        public enum SIE_CHANNELMODE : int
        {
            RB_CM_SPECIFIED             = 0,
            RB_CM_ROVING
        };

        /// <summary>
        /// RB_CRITERIA_INVALID is 0, so a zeroed criteria type reads as invalid. The valid kinds
        /// run from 1 (specific) to 7 (range not).
        /// </summary>
        public enum SIE_CRITERIA_TYPE : int
        {
            RB_CRITERIA_INVALID         = 0,
            RB_CRITERIA_SPECIFIC,
            RB_CRITERIA_RANGE,
            RB_CRITERIA_ANY_OF,
            RB_CRITERIA_ALL_OF,
            RB_CRITERIA_SPECIFIC_OR,
            RB_CRITERIA_SPECIFIC_NOT,
            RB_CRITERIA_RANGE_NOT
        };

        /// <summary>
        /// Values 0 to 6 by position; each _EX form is three above its base form, for example
        /// RB_DSV_BASIC 1 and RB_DSV_BASIC_EX 4.
        /// </summary>
        public enum SIE_DATA_STREAM_VERSION : int
        {
            RB_DSV_ORIGINAL             = 0,
            RB_DSV_BASIC,
            RB_DSV_CTI,
            RB_DSV_TIME,
            RB_DSV_BASIC_EX,
            RB_DSV_CTI_EX,
            RB_DSV_TIME_EX
        };

        /// <summary>
        /// Starts at 1, so 0 names no field. The values run contiguously from 1 to 238, then jump
        /// to 1000 to 1004 for the extra annotation texts. A lookup indexed by value would need
        /// 1005 slots, so a dictionary fits this range better than an array.
        /// </summary>
        public enum SIE_DBRECENUM : int
        {
            RB_DBRE_Start_DateTime                  =       1, /*  WaveData          */ 
            RB_DBRE_CallID                          =       2, /*  WaveData          */ 
            RB_DBRE_PP_ID                           =       3, /*  WaveData          */ 
            RB_DBRE_First_Frame                     =       4, /*  WaveData          */ 
            RB_DBRE_Last_Frame                      =       5, /*  WaveData          */ 
            RB_DBRE_Call_Flags                      =       6, /*  WaveData          */ 
            RB_DBRE_Device_ID                       =       7, /*  WaveData          */ 
            RB_DBRE_Calling_Name                    =       8, /*  WaveData          */ 
            RB_DBRE_Called_Name                     =       9, /*  WaveData          */ 
            RB_DBRE_Calling_IP_Address              =      10, /*  WaveData          */ 
            RB_DBRE_Called_IP_Address               =      11, /*  WaveData          */ 
            RB_DBRE_Calling_MAC                     =      12, /*  WaveData          */ 
            RB_DBRE_Called_MAC                      =      13, /*  WaveData          */ 
            RB_DBRE_End_DateTime                    =      14, /*  WaveData          */ 
            RB_DBRE_MaxParties                      =      15, /*  WaveData          */ 
            RB_DBRE_Calling_Digits                  =      16, /*  WaveData          */ 
            RB_DBRE_Called_Digits                   =      17, /*  WaveData          */ 
            RB_DBRE_Duration                        =      18, /*  WaveData          */ 
            RB_DBRE_Extension                       =      19, /*  WaveData          */ 
            RB_DBRE_OtherParty                      =      20, /*  WaveData          */ 
            RB_DBRE_Direction                       =      21, /*  WaveData          */ 
            RB_DBRE_Trunk                           =      22, /*  WaveData          */ 
            RB_DBRE_Agent_Group                     =      23, /*  WaveData          */ 
            RB_DBRE_Channel_Name                    =      24, /*  WaveData          */ 
            RB_DBRE_Correlation_Number              =      25, /*  WaveData          */ 
            RB_DBRE_LogicalChannel                  =      26, /*  WaveData          */ 
            RB_DBRE_RamID                           =      27, /*  WaveData          */ 
            RB_DBRE_CardID                          =      28, /*  WaveData          */ 
            RB_DBRE_PhysicalChannel                 =      29, /*  WaveData          */ 
            RB_DBRE_RingTime                        =      30, /*  WaveData          */ 
            RB_DBRE_Partner_CallID                  =      31, /*  WaveData          */ 
            RB_DBRE_AlgorithmType                   =      32, /*  WaveData          */ 
            RB_DBRE_CallerID                        =      33, /*  WaveData          */ 
            RB_DBRE_DialledDigits                   =      34, /*  WaveData          */ 
            RB_DBRE_CallerNumber                    =      35, /*  WaveData          */ 
            RB_DBRE_CallerName                      =      36, /*  WaveData          */ 
            RB_DBRE_CalledNumber                    =      37, /*  WaveData          */ 
            RB_DBRE_CalledName                      =      38, /*  WaveData          */ 
            RB_DBRE_Description                     =      39, /*  WaveData          */ 
            RB_DBRE_TransRef                        =      40, /*  WaveData          */ 
            RB_DBRE_UserFlags                       =      41, /*  WaveData          */ 
            RB_DBRE_AParty                          =      42, /*  WaveData          */ 
            RB_DBRE_BParty                          =      43, /*  WaveData          */ 
            RB_DBRE_ChannelNameA                    =      44, /*  Professionalpromptdata    */ 
            RB_DBRE_ChannelNameB                    =      45, /*  Professionalpromptdata    */ 
            RB_DBRE_ChannelNumber                   =      46, /*  Professionalpromptdata    */ 
            RB_DBRE_CallReference                   =      47, /*  Professionalpromptdata    */ 
            RB_DBRE_ConditionCode                   =      48, /*  Professionalpromptdata    */ 
            RB_DBRE_LinkID                          =      49, /*  Professionalpromptdata    */ 
            RB_DBRE_CallHandle                      =      50, /*  Professionalpromptdata    */ 
            RB_DBRE_OrigCallHandle                  =      51, /*  Professionalpromptdata    */ 
            RB_DBRE_CallGUID                        =      52, /*  Professionalpromptdata    */ 
            RB_DBRE_ExpiryDate                      =      53, /*  Professionalpromptdata    */ 
            RB_DBRE_Category                        =      54, /*  Professionalpromptdata    */ 
            RB_DBRE_SubCategory                     =      55, /*  Professionalpromptdata    */ 
            RB_DBRE_CallType                        =      56, /*  Professionalpromptdata    */ 
            RB_DBRE_EventStatus                     =      57, /*  Professionalpromptdata    */ 
            RB_DBRE_APartyType                      =      58, /*  Professionalpromptdata    */ 
            RB_DBRE_BPartyType                      =      59, /*  Professionalpromptdata    */ 
            RB_DBRE_ChannelID                       =      60, /*  Professionalpromptdata    */ 
            RB_DBRE_CallHandle1                     =      61, /*  Professionalpromptdata    */ 
            RB_DBRE_CallHandle2                     =      62, /*  Professionalpromptdata    */ 
            RB_DBRE_CallHandle3                     =      63, /*  Professionalpromptdata    */ 
            RB_DBRE_AudioEncoding                   =      64, /*  Professionalpromptdata    */ 
            RB_DBRE_EncryptionState                 =      65, /*  Professionalpromptdata    */ 
            RB_DBRE_SecureKey                       =      66, /*  Professionalpromptdata    */ 
            RB_DBRE_RcvMode                         =      67, /*  Professionalpromptdata    */ 
            RB_DBRE_UnitID                          =      68, /*  Professionalpromptdata    */ 
            RB_DBRE_UnitAlias                       =      69, /*  Professionalpromptdata    */ 
            RB_DBRE_ResourceID                      =      70, /*  Professionalpromptdata    */ 
            RB_DBRE_ResourceAlias                   =      71, /*  Professionalpromptdata    */ 
            RB_DBRE_UserID                          =      72, /*  Professionalpromptdata    */ 
            RB_DBRE_UserAlias                       =      73, /*  Professionalpromptdata    */ 
            RB_DBRE_ConsoleUnitID                   =      74, /*  Professionalpromptdata    */ 
            RB_DBRE_ConsoleUnitAlias                =      75, /*  Professionalpromptdata    */ 
            RB_DBRE_ConsoleUserID                   =      76, /*  Professionalpromptdata    */ 
            RB_DBRE_ConsoleUserAlias                =      77, /*  Professionalpromptdata    */ 
            RB_DBRE_ZoneID                          =      78, /*  Professionalpromptdata    */ 
            RB_DBRE_ZoneAlias                       =      79, /*  Professionalpromptdata    */ 
            RB_DBRE_SiteID                          =      80, /*  Professionalpromptdata    */ 
            RB_DBRE_SiteAlias                       =      81, /*  Professionalpromptdata    */ 
            RB_DBRE_TalkChannelType                 =      82, /*  Professionalpromptdata    */ 
            RB_DBRE_AudioAvailable                  =      83, /*  Professionalpromptdata    */ 
            RB_DBRE_Frequency                       =      84, /*  Professionalpromptdata    */ 
            RB_DBRE_PLCode                          =      85, /*  Professionalpromptdata    */ 
            RB_DBRE_CallDurationTruncated           =      86, /*  Professionalpromptdata    */ 
            RB_DBRE_NAS_FirstFrame                  =      87, /*  Professionalpromptdata    */ 
            RB_DBRE_NAS_LastFrame                   =      88, /*  Professionalpromptdata    */ 
            RB_DBRE_EndOfCallReason                 =      89, /*  Professionalpromptdata    */ 
            RB_DBRE_AudioDestCondition              =      90, /*  Professionalpromptdata    */ 
            RB_DBRE_CallShedStatus                  =      91, /*  Professionalpromptdata    */ 
            RB_DBRE_CallerSubAddress                =      92, /*  Professionalpromptdata    */ 
            RB_DBRE_CalledSubAddress                =      93, /*  Professionalpromptdata    */ 
            RB_DBRE_BaudRate                        =      94, /*  Professionalpromptdata    */ 
            RB_DBRE_AnnotationRef                   =      95, /*  Professionalpromptdata    */ 
            RB_DBRE_AnnotationText                  =      96, /*  Professionalpromptdata    */ 
            RB_DBRE_CallPriority                    =      97, /*  Professionalpromptdata    */ 
            RB_DBRE_CommunicationType               =      98, /*  Professionalpromptdata    */ 
            RB_DBRE_SimplexDuplex                   =      99, /*  Professionalpromptdata    */ 
            RB_DBRE_AIEncryptionType                =     100,
            RB_DBRE_EncryptionFlag                  =     101,
            RB_DBRE_CallingSSI                      =     102,
            RB_DBRE_CallingESN                      =     103,
            RB_DBRE_CalledPartyType                 =     104,
            RB_DBRE_CalledSSI                       =     105,
            RB_DBRE_CalledESN                       =     106,
            RB_DBRE_TDPCallKey                      =     107,
            RB_DBRE_VoIPSourceIP                    =     108,
            RB_DBRE_VoIPSourcePort                  =     109,
            RB_DBRE_VoIPDestinationIP               =     110,
            RB_DBRE_VoIPDestinationPort             =     111,
            RB_DBRE_Recorded_IP_Address             =     112,
            RB_DBRE_Console                         =     113,
            RB_DBRE_DeviceReference                 =     114,
            RB_DBRE_LineID                          =     115,
            RB_DBRE_LineText                        =     116,
            RB_DBRE_DigitalSignature                =     117,
            RB_DBRE_SIPToAddress                    =     118,
            RB_DBRE_SIPFromAddress                  =     119,
            RB_DBRE_ExtensionName                   =     120,
            RB_DBRE_OtherPartyName                  =     121,
            RB_DBRE_SegmentID                       =     122,
            RB_DBRE_NAS_ID                          =     123,
            RB_DBRE_NAS_CallID                      =     124,
            RB_DBRE_AgentID                         =     125,
            RB_DBRE_AgentName                       =     126,
            RB_DBRE_CallIdentification              =     127,
            RB_DBRE_TerminalID                      =     128,
            RB_DBRE_RadioChannelID                  =     129,
            RB_DBRE_TalkGroup                       =     130,
            RB_DBRE_ITSI                            =     131,
            RB_DBRE_SubscriberAlias                 =     132,
            RB_DBRE_TransferredTo                   =     133,
            RB_DBRE_SIPCallID                       =     134,
            RB_DBRE_SIPUserAgent                    =     135,
            RB_DBRE_SIPCcHandle                     =     136,
            RB_DBRE_SIPCallMode                     =     137,
            RB_DBRE_SIPCallingPartyFirstName        =     138,
            RB_DBRE_SIPCallingPartyLastName         =     139,
            RB_DBRE_SIPCalledPartyFirstName         =     140,
            RB_DBRE_SIPCalledPartyLastName          =     141,
            RB_DBRE_AudioID                         =     142,
            RB_DBRE_CampaignName                    =     143,
            RB_DBRE_QueueName                       =     144,
            RB_DBRE_TurretMAC                       =     145,
            RB_DBRE_FromID                          =     146,
            RB_DBRE_ToID                            =     147,
            RB_DBRE_SpkBusCallID                    =     148,
            RB_DBRE_ConferenceID                    =     149,
            RB_DBRE_Emergency                       =     150,
            RB_DBRE_HandsetSpeakerInfo              =     151,
            RB_DBRE_StationID                       =     152,
            RB_DBRE_TraderID                        =     153,
            RB_DBRE_LineLAC                         =     154,
            RB_DBRE_TraderName                      =     155,
            RB_DBRE_LineName                        =     156,
            RB_DBRE_Outcome                         =     157,
            RB_DBRE_AccountID                       =     158,
            RB_DBRE_AccountName                     =     159,
            RB_DBRE_List                            =     160,
            RB_DBRE_PostCode                        =     161,
            RB_DBRE_CallVisionID                    =     162,
            RB_DBRE_NAS_DigitalSignature            =     163,
            RB_DBRE_Escalation                      =     164,
            RB_DBRE_MotorolaCallType                =     165,
            RB_DBRE_Community                       =     166,
            RB_DBRE_NPA                             =     167,
            RB_DBRE_MainNPA                         =     168,
            RB_DBRE_XCord                           =     169,
            RB_DBRE_YCord                           =     170,
            RB_DBRE_ZCord                           =     171,
            RB_DBRE_HouseNum                        =     172,
            RB_DBRE_HouseSuff                       =     173,
            RB_DBRE_PrefixDir                       =     174,
            RB_DBRE_StreetName                      =     175,
            RB_DBRE_StreetSuff                      =     176,
            RB_DBRE_TrailingDir                     =     177,
            RB_DBRE_State                           =     178,
            RB_DBRE_ExtraInfo                       =     179,
            RB_DBRE_COS                             =     180,
            RB_DBRE_TOS                             =     181,
            RB_DBRE_Exchange                        =     182,
            RB_DBRE_ESN                             =     183,
            RB_DBRE_MainNum                         =     184,
            RB_DBRE_OrderNum                        =     185,
            RB_DBRE_NenaID                          =     186,
            RB_DBRE_CountyID                        =     187,
            RB_DBRE_AIPID                           =     188,
            RB_DBRE_SourceID                        =     189,
            RB_DBRE_Misc                            =     190,
            RB_DBRE_CallCode                        =     191,
            RB_DBRE_Comments                        =     192,
            RB_DBRE_CellID                          =     193,
            RB_DBRE_SecID                           =     194,
            RB_DBRE_TARCode                         =     195,
            RB_DBRE_Reserved                        =     196,
            RB_DBRE_ALT                             =     197,
            RB_DBRE_NenaReserved                    =     198,
            RB_DBRE_DPID                            =     199,
            RB_DBRE_Reserved2                       =     200,
            RB_DBRE_CallSafe_NAS_ID                 =     201,
            RB_DBRE_CallSafe_NAS_FirstFrame         =     202,
            RB_DBRE_CallSafe_NAS_LastFrame          =     203,
            RB_DBRE_CallSafe_State                  =     204,
            RB_DBRE_CallSafe_Tag                    =     205,
            RB_DBRE_CallSafe_DigitalSignature       =     206,
            RB_DBRE_Network                         =     207,
            RB_DBRE_NetworkID                       =     208,
            RB_DBRE_BBID                            =     209,
            RB_DBRE_GenesysCallID                   =     210,
            RB_DBRE_HoldTime                        =     211,
            RB_DBRE_ParkTime                        =     212,
            RB_DBRE_Calling_Number                  =     213,
            RB_DBRE_Answering_Number                =     214,
            RB_DBRE_Answering_Name                  =     215,
            RB_DBRE_Connected_Time                  =     216,
            RB_DBRE_CTI_Call                        =     217,
            RB_DBRE_SMS_Text                        =     218,
            RB_DBRE_RTP_Channel                     =     219,
            RB_DBRE_Suppressed_Call                 =     220,
            RB_DBRE_External_CallID                 =     221,
            RB_DBRE_Pivot                           =     222,
            RB_DBRE_Owner                           =     223,
            RB_DBRE_DDI                             =     224,
            RB_DBRE_AnsweredBy                      =     225,
            RB_DBRE_ApplicationID                   =     226,
            RB_DBRE_EADS_CallID                     =     227,
            RB_DBRE_QM_EvaluatedBy                  =     228,
            RB_DBRE_QM_EvaluationCount               =     229,
            RB_DBRE_QM_EvaluationScore              =     230,
            RB_DBRE_ScreenRecording_ID              =     231,
            RB_DBRE_ScreenRecording_Extra           =     232,
            RB_DBRE_AudioStatus                     =     233,
            RB_DBRE_Nexidia_CallID                  =     234,
            RB_DBRE_Nexidia_Score                   =     235,
            RB_DBRE_PNorrinix_CallID                    =     236,
            RB_DBRE_PNorrinix_SegmentID                 =     237,
            RB_DBRE_OrganisationID                  =     238,
            RB_DBRE_AnnotationText2                 =    1000,
            RB_DBRE_AnnotationText3                 =    1001,
            RB_DBRE_AnnotationText4                 =    1002,
            RB_DBRE_AnnotationText5                 =    1003,
            RB_DBRE_AnnotationText6                 =    1004,
        };
        
        /// <summary>
        /// Three basic types, 1 to 3, then extended types from 1001 to 1013. The gap means a range
        /// check of 1 to 13 misses the extended types.
        /// </summary>
        public enum SIE_DBRECTYPE : int
        {
            RB_DBRT_Text                =        1,
            RB_DBRT_Number              =        2,
            RB_DBRT_DateTime            =        3,
            RB_DBRT_ULONG               =     1001,
            RB_DBRT_Bool                =     1002,
            RB_DBRT_MilliSeconds        =     1003,
            RB_DBRT_Direction           =     1004,
            RB_DBRT_AI_Encryption       =     1005,
            RB_DBRT_PartyType           =     1006,
            RB_DBRT_CommunicationType   =     1007,
            RB_DBRT_EncryptionFlag      =     1008,
            RB_DBRT_SimplexDuplex       =     1009,
            RB_DBRT_MotorolaCallType    =     1010,
            RB_DBRT_AudioAvailable      =     1011,
            RB_DBRT_EndOfCallReason     =     1012,
            RB_DBRT_CallSafeState       =     1013,
        };

        /// <summary>
        /// Explicit 0 to 2: the main database and the two archive drives. These numbers match
        /// RB_DBFLAG_ARCHIVED_D1 and _D2 for the drives but not SIE_DRIVES.
        /// </summary>
        public enum SIE_DBTOSEARCH : int
        {
            RB_DBTS_MAIN_DB             = 0,
            RB_DBTS_ARCHIVE_DRIVE_1     = 1,
            RB_DBTS_ARCHIVE_DRIVE_2     = 2
        };
        
        /// <summary>
        /// Two values: none is 0 and WS3 is 1.
        /// </summary>
        public enum SIE_DETAILED_CONFIGURATION : int
        {
            RB_RI_NO_EXTRA_CONFIGURATION           = 0,
            RB_RI_WS3           = 1,
        };
        
        /// <summary>
        /// Zero-based drive indexes, 0 and 1.
        /// </summary>
        public enum SIE_DRIVES : int
        {
            RB_DRIVE1                   = 0,
            RB_DRIVE2
        };

        /// <summary>
        /// Every value from 0 to 26 is explicit, so reordering lines does not change any number.
        /// RB_MAX_DRIVE_STATE is 27, one past the last state.
        /// </summary>
        public enum SIE_DRIVESTATE : int
        {
            RB_DS_NO_DRIVE              =  0,
            RB_DS_NO_MEDIA              =  1,
            RB_DS_LOADING               =  2,
            RB_DS_UNLOADING             =  3,
            RB_DS_LOADED                =  4,
            RB_DS_LOADED_UNKNOWN        =  5,
            RB_DS_LOADED_FOR_REPLAY     =  6,
            RB_DS_ARCHIVING             =  7,
            RB_DS_STANDBY               =  8,
            RB_DS_REPLAYING             =  9,
            RB_DS_NEEDS_UNLOAD          = 10,
            RB_DS_NEEDS_EJECT           = 11,
            RB_DS_SHUTDOWN              = 12,
            RB_DS_CLEANING              = 13,
            RB_DS_LOADED_RECOVER        = 14,
            RB_DS_LOADED_NO_DB          = 15,
            RB_DS_LOADED_REPLAY_RECOVER = 16,
            RB_DS_LOADED_RECOVER_ONLY   = 17,
            RB_DS_RECOVERING            = 18,
            RB_DS_DUPLICATION_SOURCE    = 19,
            RB_DS_DUPLICATION_DEST      = 20,
            RB_DS_LOADED_DUPLICATE      = 21,
            RB_DS_LOADED_REPLAY_ONLY    = 22,
            RB_DS_COMMS_FAILED          = 23,
            RB_DS_BAD_FIRMWARE          = 24,
            RB_DS_FORMAT_RECOVERY       = 25,
            RB_DS_ARCHIVE_BUFFERING     = 26,
            RB_MAX_DRIVE_STATE          = 27
        };
        
        /// <summary>
        /// Explicit values 0 to 18, with RB_MAX_DRIVE_TYPE 19 as the exclusive bound.
        /// </summary>
        public enum SIE_DRIVE_TYPE : int
        {
            RB_DT_NO_TYPE               = 0,
            RB_DT_DDS_TAPE              = 1,
            RB_DT_DVD_RAM               = 2,
            RB_DT_VXA_TAPE              = 3,
            RB_DT_VXA_AUTOLOADER        = 4,
            RB_DT_VXA_2_TAPE            = 5,
            RB_DT_DVD_RW                = 6,
            RB_DT_DVD_RAM_RW            = 7,
            RB_DT_VXA_172_TAPE          = 8,
            RB_DT_VXA_320_TAPE          = 9,
            RB_DT_DDS_DAT72_TAPE        = 10,
            RB_DT_DDS_DAT160_TAPE       = 11,
            RB_DT_AIT_TAPE              = 12,
            RB_DT_AIT_2_TAPE            = 13,
            RB_DT_AIT_2TURBO_TAPE       = 14,
            RB_DT_AIT_3_TAPE            = 15,
            RB_DT_DDS_DAT320_TAPE       = 16,
            RB_DT_REMOVABLE_DISK        = 17,
            RB_DT_RDX_DISK              = 18,
            RB_MAX_DRIVE_TYPE           = 19
        };
        
        /// <summary>
        /// Values 0 to 8 by position; 0 is the unknown error, so there is no success value in this
        /// set.
        /// </summary>
        public enum SIE_ERROR_CODE : int
        {
            RB_EC_UNKNOWN_ERROR                         = 0,
            RB_EC_INTERNAL_COMMUNICATIONS_ERROR,
            RB_EC_UNEXPECTED_CRITERIA,
            RB_EC_UNEXPECTED_RESULTS_DEFINITION,
            RB_EC_NO_SEARCH_DEFINED,
            RB_EC_SEARCH_STILL_RUNNING,
            RB_EC_RECORDER_SHUTTING_DOWN,
            RB_EC_NOT_LOGI_RECORDER,
            RB_EC_NOT_LOGI_MASTER_RECORDER
        };

        /// <summary>
        /// Values 0 to 3 by position: add, delete, add to group and remove from group.
        /// </summary>
        public enum SIE_GROUP_MEMBER_ACTION : int
        {
            RB_GMA_ADD                  = 0,
            RB_GMA_DELETE,
            RB_GMA_ADD_TO_GROUP,
            RB_GMA_REMOVE_FROM_GROUP
        };

        /// <summary>
        /// Each non-zero value is a distinct single bit (1, 2, 4, 8, 16, 32, 128, 256), so a
        /// combined value can be tested bit by bit with &amp;. RB_GRC_OK is 0 and must be tested
        /// with equality. 64 is not assigned.
        /// </summary>
        public enum SIE_GROUP_RESULTCODE : int
        {
            RB_GRC_OK                   = 0,
            RB_GRC_DUPLICATION          = 1,
            RB_GRC_DOES_NOT_EXIST       = 2,
            RB_GRC_UNKNOWN              = 4,
            RB_GRC_CHAR_RESERVED        = 8,
            RB_GRC_BLANK                = 16,
            RB_GRC_MAXIMUM_GROUPS       = 32,
            RB_GRC_CHANNEL_LINK_BROKEN  = 128,
            RB_GRC_COMMS                = 256
        };

        /// <summary>
        /// RB_LICENSE_ERROR is 0, so a zeroed result reads as an error. Success has two values, 1
        /// and 2 (OK and OK_RESTART), and a check must accept both.
        /// </summary>
        public enum SIE_LICENSE_RESULTCODE : int
        {
            RB_LICENSE_ERROR            = 0,
            RB_LICENSE_OK,
            RB_LICENSE_OK_RESTART
        };

        /// <summary>
        /// Values 0 to 9 by position; RB_LAS_IN_PROGRESS is 0 and RB_LAS_COMPLETE is 1.
        /// </summary>
        public enum SIE_LIVE_ACQUIRE_STATUS : int
        {
            RB_LAS_IN_PROGRESS          = 0,
            RB_LAS_COMPLETE,
            RB_LAS_ITEM_NOT_AVAILABLE,
            RB_LAS_NOT_LICENSED,
            RB_LAS_LOGIN_EXPIRED,
            RB_LAS_NO_PERMISSION,
            RB_LAS_TRANSFER_ABORTED,
            RB_LAS_RECORDER_NOT_LICENSED,
            RB_LAS_WAITING_FOR_DATA,
            RB_LAS_TOO_MANY_ITEMS
        };

        /// <summary>
        /// Values 0 to 5 by position; RB_LOAD_NO_ERROR is 0.
        /// </summary>
        public enum SIE_LOAD_DRIVE_RESULT : int
        {
            RB_LOAD_NO_ERROR            = 0,
            RB_LOAD_UNLICENSED,
            RB_LOAD_INVALID_STATE,
            RB_LOAD_BAD_VERSION,
            RB_LOAD_INVALID_ARCHIVE_MODE,
            RB_LOAD_LOCK_FAILED                 // A lock on the files directory could not be taken.... maybe because of antivirus
        };

        /// <summary>
        /// Starts at 1, so RB_MAX_RESOURCETYPE is 2 and 0 is not a resource type.
        /// </summary>
        public enum SIE_LOGIRESOURCETYPE : int
        {
            RB_GROUPCALL                = 1,
            RB_MAX_RESOURCETYPE
        };

         /// <summary>
         /// Starts at 1: add 1, delete 2, update 3 and reload 4.
         /// </summary>
         public enum SIE_LOGIRESOURCE_ACTION : int
        {
            RB_ADD                      = 1,
            RB_DELETE,
            RB_UPDATE,
            RB_RELOAD
        };
       
        /// <summary>
        /// Explicit values 0 to 4; RB_LOGI_ERROR is 0 and login success is 1.
        /// </summary>
        public enum SIE_LOGISTATUS : int
        {
            RB_LOGI_ERROR               = 0,
            RB_LOGI_LOGIN_OK            = 1,
            RB_LOGI_INVALIDACCOUNT      = 2,
            RB_LOGI_NEW_SERVER          = 3,
            RB_LOGI_DISCONNECTED        = 4
        };

        /// <summary>
        /// Explicit values 0 to 11, with RB_LOGI_NOERROR at 0.
        /// </summary>
        public enum SIE_LOGI_RESULTCODE : int
        {
            RB_LOGI_NOERROR                   = 0,
            RB_LOGI_SERVER_UNDEFINED          = 1,
            RB_LOGI_RESOURCETYPE_UNDEFINED    = 2,
            RB_LOGI_ACTION_UNDEFINED          = 3,
            RB_LOGI_COMM_ERROR                = 4,
            RB_LOGI_STATUS_UNDEFINED          = 5,
            RB_LOGI_UNDEFINED_ERROR           = 6,
            RB_LOGI_SERVER_NOT_LOGGED_IN      = 7,
            RB_LOGI_SERVER_ALREADY_EXISTS     = 8,
            RB_LOGI_NO_SERVER_OR_ADDRESS      = 9,
            RB_LOGI_RESOURCE_DOWNLOAD_FAILED  = 10,
            RB_LOGI_WAITING_FOR_MORE_DATA     = 11
        };
        
        /// <summary>
        /// RB_LT_ALL is 0, the four specific types are 1 to 4, and RB_MAX_LOG_TYPE is 5.
        /// </summary>
        public enum SIE_LOG_TYPE : int
        {
            RB_LT_ALL                   = 0,
            RB_LT_FAULT,
            RB_LT_CONFIGURATION,
            RB_LT_USER,
            RB_LT_ALERT,
            RB_MAX_LOG_TYPE
        };
        
        /// <summary>
        /// Values 0 to 5 by position; RB_USER_OK is 0.
        /// </summary>
        public enum SIE_MANAGE_USERS_RESULTCODE : int
        {
            RB_USER_OK                  = 0,
            RB_USER_USERNOTFOUND,
            RB_USER_USERALREADYEXISTS,
            RB_USER_USERTOCOPYNOTFOUND,
            RB_USER_USERTOCOPYTOEXISTSALREADY,
            RB_USER_FAILED
        };

        /// <summary>
        /// Explicit values 0 to 2.
        /// </summary>
        public enum SIE_MEDIA_MANAGEMENT_PERMISSION : int
        {
            RB_MEDIA_MANAGEMENT_NONE                = 0,
            RB_MEDIA_MANAGEMENT_FULL                = 1,
            RB_MEDIA_MANAGEMENT_REMOVE_MEDIA        = 2
        };

        /// <summary>
        /// Values 1 to 14 equal a number of months, for example RB_MS_SIX_MONTHS is 6. 0 is
        /// always-ask and 15 is never-overwrite, so only 1 to 14 can be read as months.
        /// </summary>
        public enum SIE_MEDIA_SECURITY : int
        {
            RB_MS_ALWAYS_ASK            = 0,
            RB_MS_ONE_MONTH,
            RB_MS_TWO_MONTHS,
            RB_MS_THREE_MONTHS,
            RB_MS_FOUR_MONTHS,
            RB_MS_FIVE_MONTHS,
            RB_MS_SIX_MONTHS,
            RB_MS_SEVEN_MONTHS,
            RB_MS_EIGHT_MONTHS,
            RB_MS_NINE_MONTHS,
            RB_MS_TEN_MONTHS,
            RB_MS_ELEVEN_MONTHS,
            RB_MS_TWELVE_MONTHS,
            RB_MS_THIRTEEN_MONTHS,
            RB_MS_FOURTEEN_MONTHS,
            RB_MS_NEVER_OVERWRITE
        };
        
        /// <summary>
        /// Values by position from RB_MT_NONE 0 to RB_MT_RDX 27. RB_MAX_MEDIA_TYPE is 28 and serves
        /// as the exclusive bound.
        /// </summary>
        public enum SIE_MEDIA_TYPE : int
        {
            RB_MT_NONE                  = 0,
            RB_MT_DDS,
            RB_MT_DDS_60,
            RB_MT_DDS_90,
            RB_MT_DDS_120,
            RB_MT_DDS_125,
            RB_MT_DDS_150,
            RB_MT_VXA,
            RB_MT_VXA_V6,
            RB_MT_VXA_V10,
            RB_MT_VXA_V17,
            RB_MT_DVD_RAM,
            RB_MT_DVD_RAM_2,
            RB_MT_DVD_RAM_3,
            RB_MT_DVD_RAM_4,
            RB_MT_VXA_V23,
            RB_MT_DVD_RW,
            RB_MT_DVD_RW_47,
            RB_MT_DDS_DAT72,
            RB_MT_DDS_DAT160,
            RB_MT_AIT_TAITE,
            RB_MT_AIT_SDX1,
            RB_MT_AIT_TAIT1,
            RB_MT_AIT_SDX2,
            RB_MT_AIT_TAIT2,
            RB_MT_AIT_SDX3,
            RB_MT_DDS_DAT320,
            RB_MT_RDX,
            RB_MAX_MEDIA_TYPE
        };
        
        /// <summary>
        /// Values 0 to 22 by position; only RB_NCR_SUCCESS (0) is success.
        /// </summary>
        public enum SIE_NASCONFIGRESULT : int
        {
            RB_NCR_SUCCESS              = 0,
            RB_NCR_NOT_LICENCED,
            RB_NCR_INVALID_PATH,
            RB_NCR_INVALID_ACCOUNT,
            RB_NCR_INVALID_SIZE,
            RB_NCR_NO_NAS_FOUND,
            RB_NCR_NAS_ALREADY_PRESENT,
            RB_NCR_RECORDER_COMMS_ERROR,
            RB_NCR_INVALID_ADD_MODE,
            RB_NCR_DEL_IMPT_ALREADY_ACTIVE,
            RB_NCR_PATH_NOT_FOUND,
            RB_NCR_NAS_ALREADY_IN_USE,
            RB_NCR_WRONG_NAS_FOUND,
            RB_NCR_UNSUPPORTED_VERSION,
            RB_NCR_INVALID_UPDATE_MODE,
            RB_NCR_INVALID_RULE,
            RB_NCR_RULE_ALREADY_ACTIVE,
            RB_NCR_RULE_FIXED_WRITE_STARTED,
            RB_NCR_CREATE_RULES_DISABLED,
            RB_NCR_NO_RULE_FOUND,
            RB_NCR_RULE_ALREADY_EXISTS,
            RB_NCR_INVALID_RULE_FILTER,
            RB_NCR_INVALID_SCHEDULE
        };

        /// <summary>
        /// Explicit values: none 0, create 1 and inspect 2.
        /// </summary>
        public enum SIE_NAS_ACTION : int
        {
            RB_NA_NONE                  = 0,
            RB_NA_CREATE                = 1,
            RB_NA_INSPECT               = 2
        };

        /// <summary>
        /// Explicit modes 0 to 6, with RB_NM_MAX_MODE falling at 7 as the exclusive bound.
        /// </summary>
        public enum SIE_NAS_MODE : int
        {
            RB_NM_REPLAY_ONLY           = 0,
            RB_NM_NETWORK_ARCHIVE       = 1,
            RB_NM_CALLSTORE_EXTN        = 2,
            RB_NM_REPLAY_UPDATE         = 3,
            RB_NM_INFO_ONLY             = 4,
            RB_NM_NETWORK_ARCH_BACKUP   = 5,
            RB_NM_CALLSTORE_EXTN_BACKUP = 6,
            RB_NM_MAX_MODE
        };

        /// <summary>
        /// Starts at 1, so RB_MAX_PERMISSION is 8. A table indexed by permission needs 8 slots with
        /// slot 0 unused. The trailing comma after the last entry is allowed in C#.
        /// </summary>
        public enum SIE_PERMISSION : int
        {
            RB_CONFIGURE_SYSTEM         = 1,
            RB_USER_MANAGEMENT          = 2,
            RB_MEDIA_MANAGEMENT         = 3,
            RB_ANNOTATION               = 4,
            RB_REPLAY                   = 5,
            RB_LIVE_ACQUIRE             = 6,
            RB_NO_REPLAY_EXPORT         = 7,
            RB_MAX_PERMISSION,
        };

        /// <summary>
        /// Explicit values with a gap between 9 and 13; 10 to 12 are not assigned here.
        /// </summary>
        public enum SIE_PPIDS : int
        {
            RB_PP_NOT_USED              = 0,
            RB_PP_H323_TEST             = 1,
            RB_PP_NBX                   = 2,
            RB_PP_RAM                   = 3,
            RB_PP_SIP                   = 4,
            RB_PP_WXP                   = 5,
            RB_PP_CISCO                 = 6,
            RB_PP_AVAYA                 = 7,
            RB_PP_LOGI                  = 8,
            RB_PP_MTD                   = 9,
            RB_PP_VOIP                  = 13,
            RB_PP_RADAR_SERIAL          = 14
        };

        /// <summary>
        /// Explicit values 0 to 17, then RB_PPDT_NO_AUTH at 101.
        /// </summary>
        public enum SIE_PP_DATATYPE : int
        {
            RB_PPDT_NOT_USED            = 0,
            RB_PPDT_RTP                 = 1,
            RB_PPDT_ULAW                = 2,
            RB_PPDT_NBX_ADPCM           = 3,
            RB_PPDT_NBX_VOICEMAIL       = 4,
            RB_PPDT_RRL_GSM             = 5,
            RB_PPDT_ALAW                = 6,
            RB_PPDT_LOGI                = 7,
            RB_PPDT_RRL_ADPCM16         = 8,
            RB_PPDT_RRL_ADPCM32         = 9,
            RB_PPDT_MS_GSM              = 10,
            RB_PPDT_G729a               = 11,
            RB_PPDT_RADAR               = 12,
            RB_PPDT_SWAY_ADPCM          = 13,
            RB_PPDT_G7231               = 14,
            RB_PPDT_GSM                 = 15,
            RB_PPDT_NC_GSM              = 16,
            RB_PPDT_MOTOROLA            = 17,
            RB_PPDT_NO_AUTH             = 101
        };

        /// <summary>
        /// Two values: unknown 0 and WS3 1.
        /// </summary>
        public enum SIE_RAM_TYPE : int
        {
            RB_RT_UNKNOWN               = 0,
            RB_RT_WS3_RAM               = 1,
        };

        /// <summary>
        /// Values 0 to 5 by position; the three RADAR states are 3 to 5.
        /// </summary>
        public enum SIE_RECORDABLE_ITEM_STATE : int
        {
            RB_RI_NOT_RECORDED          = 0,
            RB_RI_DELETE_ITEM,
            RB_RI_RECORDED,
            RB_RI_RADAR_NOT_RECORDED,
            RB_RI_RADAR_IN_ERROR,
            RB_RI_RADAR_RECORDED
        };

        /// <summary>
        /// Values 0 to 11 by position: RB_RIS_UNDEFINED_ERROR is 0 and RB_RIS_OK is 1.
        /// </summary>
        public enum SIE_RECORDABLE_ITEM_STATUS : int
        {
            RB_RIS_UNDEFINED_ERROR      = 0,
            RB_RIS_OK,
            RB_RIS_NO_RECORDED_ITEMS_SELECTED,
            RB_RIS_NO_UNRECORDED_ITEMS_SELECTED,
            RB_RIS_NO_ITEMS_TO_DELETE,
            RB_RIS_ITEM_TO_DELETE_IS_RECORDED,
            RB_RIS_TOO_MANY_RECORDED_ITEMS,
            RB_RIS_UNEXPECTED_ACTION,
            RB_RIS_WAITING_FOR_MORE_ITEMS,
            RB_RIS_CANNOT_CHANGE_MODE_TOO_MANY_RECORDED_ITEMS,
            RB_RIS_CANNOT_CHANGE_MODE_NORTEL_PP_LICENSED,
            RB_RIS_RECORDER_COMMS_ERROR
        };

        /// <summary>
        /// RB_REC_UNKNOWN is listed first with the explicit value int.MaxValue, and RB_REC_STARTUP
        /// resets the count to 0, so RECORDING is 1 and NAS_RECOVERY is 10. Removing the "= 0"
        /// would make STARTUP int.MaxValue + 1, which the compiler rejects as out of range.
        /// </summary>
        public enum SIE_RECORDER_STATE : int
        {
            RB_REC_UNKNOWN              = 2147483647,
            RB_REC_STARTUP              = 0,
            RB_REC_RECORDING,
            RB_REC_PANIC,
            RB_REC_BROKEN,
            RB_REC_REC_NOT_LICENSED,
            RB_REC_REPLAY_ONLY,
            RB_REC_NO_CALLSTORE,
            RB_REC_STANDBY,
            RB_REC_RESUME_AVAILABLE,
            RB_REC_SLAVE_RESUMING_STANDBY,
            RB_REC_NAS_RECOVERY
        };
        
        /// <summary>
        /// Starts at 1: permanent is 1 and temporary is 2.
        /// </summary>
        public enum SIE_RECORD_ON_DEMAND_MODE : int
        {
            RB_ROD_PERMANENT            = 1,
            RB_ROD_TEMPORARY            = 2
        };

        /// <summary>
        /// Starts at 1: pause 1, play 2, skip forwards 3, skip backwards 4 and restart 5.
        /// </summary>
        public enum SIE_REPLAY_ACTION : int
        {
            RB_PAUSE                    = 1,
            RB_PLAY,
            RB_SKIP_FORWARDS,
            RB_SKIP_BACKWARDS,
            RB_SKIP_RESTART,
        };

        /// <summary>
        /// Explicit values 0 and 1.
        /// </summary>
        public enum SIE_REPLAY_AUTH_SIG_TYPE : int
        {
            RB_SIG_STANDARD             = 0,
            RB_SIG_NAS_COMPRESS  = 1,
        };

        /// <summary>
        /// Explicit values 1 and 2.
        /// </summary>
        public enum SIE_REPLAY_EXT_DATA_TYPES : int
        {
            RB_RDT_AUTHENTICATION           = 1,
            RB_RDT_AUTHENTICATION_2         = 2
        };

        /// <summary>
        /// A single value, 1.
        /// </summary>
        public enum SIE_REPLAY_INFO_TYPE : int
        {
            RB_RIT_MICROPHONE           = 1
        };

        /// <summary>
        /// Values 0 to 2 by position: none, all and specific.
        /// </summary>
        public enum SIE_REPLAY_PERMISSION : int
        {
            RB_REPLAY_NONE              = 0,
            RB_REPLAY_ALL,
            RB_REPLAY_SPECIFIC
        };

        /// <summary>
        /// The implicit values run from 0 to 10 (RB_RS_WAITING_FOR_DATA is 10), so the explicit 11
        /// and 12 continue the sequence without overlap.
        /// </summary>
        public enum SIE_REPLAY_STATUS : int
        {
            RB_RS_IN_PROGRESS           = 0,
            RB_RS_REPLAY_COMPLETE,
            RB_RS_CALL_NOT_AVAILABLE,
            RB_RS_NOT_LICENSED,
            RB_RS_LOGIN_EXPIRED,
            RB_RS_NO_PERMISSION,
            RB_RS_REPLAY_QUEUED,
            RB_RS_TOO_MANY_REQUESTS,
            RB_RS_TRANSFER_ABORTED,
            RB_RS_RECORDER_NOT_LICENSED,
            RB_RS_WAITING_FOR_DATA,
            SIE_REPLAY_STATUS_PREVIOUS  = 11,
            SIE_REPLAY_STATUS_ERROR     = 12,
        };

        /// <summary>
        /// RB_UNDEFINED_ERROR is 0 and RB_OK is 1, so success is 1, not 0.
        /// </summary>
        public enum SIE_ROD_RESULTCODE : int
        {
            RB_UNDEFINED_ERROR          = 0,
            RB_OK,
            RB_UNEXPECTED_ACTION,
            RB_NOT_AVAILABLE,
            RB_NOT_LICENSED,
            RB_NO_PERMISSION,
            RB_RECORDER_COMMS_ERROR
        };

        /// <summary>
        /// RB_RTP_LICENSED is 0, so here a zeroed value means licensed, the opposite of
        /// SIE_LICENSE_RESULTCODE, where 0 is an error.
        /// </summary>
        public enum SIE_RTP_STATUS : int
        {
            RB_RTP_LICENSED             = 0,
            RB_RTP_NOT_LICENSED
        };

        /// <summary>
        /// The implicit values run from 0 to 7 (RB_SS_COMMS_ERROR is 7), so the explicit 8 and 9
        /// follow on without overlap.
        /// </summary>
        public enum SIE_SEARCH_STATUS : int
        {
            RB_SS_IN_PROGRESS           = 0,
            RB_SS_SEARCH_COMPLETE,
            RB_SS_WAITING_CRITERIA,
            RB_SS_WAITING_RESULT_DEF,
            RB_SS_SEARCH_STARTING,
            RB_SS_CRITERIA_FAILED,
            RB_SS_DATABASE_FAILED,
            RB_SS_COMMS_ERROR,
            SIE_SS_SETTINGUP            = 8,
            SIE_SS_READING_RESULTS      = 9,
        };

        /// <summary>
        /// Values 0 to 3 by position; RB_FILTER_OK is 0.
        /// </summary>
        public enum SIE_SECURITY_FILTER_RESULTCODE : int
        {
            RB_FILTER_OK                = 0,
            RB_FILTER_FILTERNOTFOUND,
            RB_FILTER_FILTERALREADYEXISTS,
            RB_FILTER_FAILED
        };

        /// <summary>
        /// Values 0 to 3 by position; RB_ARCH_OK is 0.
        /// </summary>
        public enum SIE_SET_ARCHIVE_RESULTCODE : int
        {
            RB_ARCH_OK                  = 0,
            RB_ARCH_ROD_NOT_LICENSED,
            RB_ARCH_NO_PERMISSION,
            RB_ARCH_FAILED
        };

        /// <summary>
        /// Explicit values 0 to 4; RB_CRES_NO_ERROR is 0.
        /// </summary>
        public enum SIE_SET_CALLSTORE_RESULT : int
        {
            RB_CRES_NO_ERROR            = 0,
            RB_CRES_NO_CHANGE           = 1,
            RB_CRES_MAX_CAPACITY_ONLY   = 2,
            RB_CRES_NAS_CONNECT_FAILED  = 3,
            RB_CRES_NAS_CAPACITY_FAILED = 4
        };

        /// <summary>
        /// RB_CNR_GROUP_LINK_BROKEN is 128, the same value as RB_GRC_CHANNEL_LINK_BROKEN in
        /// SIE_GROUP_RESULTCODE.
        /// </summary>
        public enum SIE_SET_CHANNEL_NAME_RESULT : int
        {
            RB_CNR_OK                   = 0,
            RB_CNR_NO_PERMISSION        = 1,
            RB_CNR_INVALID_DEVICE_ID    = 2,
            RB_CNR_GROUP_LINK_BROKEN    = 128
        };

        /// <summary>
        /// Shutdown is 0 and restart is 1.
        /// </summary>
        public enum SIE_SHUTDOWNMODE : int
        {
            RB_SHUTDOWN                 = 0,
            RB_RESTART
        };

        /// <summary>
        /// Values 0 to 19 by position, so RB_NUMBER_OF_STATS falls at 20 and can size an array
        /// indexed by statistic type.
        /// </summary>
        public enum SIE_STATISTIC_TYPE : int
        {
            RB_ST_CALLS_RECORDED        = 0,
            RB_ST_PACKETS_CAPTURED,
            RB_ST_PACKETS_PROCESSED,
            RB_ST_UNARCHIVED_DATA,
            RB_ST_CALLS_DELETED,
            RB_ST_REJECTED_REPLAYS,
            RB_ST_REJECTED_CALLS,
            RB_ST_DATA_ARCHIVED,
            RB_ST_NO_ACCESS_CALLS,
            RB_ST_OLD_CALLS_DELETED,
            RB_ST_CALLS_COMPRESSED,
            RB_ST_NO_DSP_TO_COMPRESS,
            RB_ST_ROD_DISCARDED,
            RB_ST_PREVENT_ARCHIVE_CALLS,
            RB_ST_PACKETS_DROPPED,
            RB_ST_NAS_BACKLOG,
            RB_ST_DATA_TO_NAS,
            RB_ST_BLACKLISTED_CALLS,
            RB_ST_MAX_CALLS_IN_PROGRESS,
            RB_ST_MAX_BUFFERS_IN_USE,
            RB_NUMBER_OF_STATS
        };

        /// <summary>
        /// Values 0 to 3 by position: minutes, hours, days and weeks.
        /// </summary>
        public enum SIE_UNIT_TYPE : int
        {
            RB_UT_MINUTES               = 0,
            RB_UT_HOURS,
            RB_UT_DAYS,
            RB_UT_WEEKS
        };

        /// <summary>
        /// Explicit values: disabled 0 and enabled 1.
        /// </summary>
        public enum SIE_UPSMODE : int
        {
            RB_DALSALOR_DISABLED             = 0,
            RB_DALSALOR_ENABLED              = 1
        };

        /// <summary>
        /// Values 0 to 7 by position; RB_DALSALOR_UNKNOWN_STATE is 0, so a zeroed status reads as
        /// unknown.
        /// </summary>
        public enum SIE_DALSALOR_STATUS : int
        {
            RB_DALSALOR_UNKNOWN_STATE        = 0,
            RB_DALSALOR_PORT_ERROR,
            RB_DALSALOR_OK,
            RB_DALSALOR_ON_BATTERY,
            RB_DALSALOR_BACK_TO_MAINS,
            RB_DALSALOR_LOW_BATTERY,
            RB_DALSALOR_LOST_COMM_WHILE_ON_MAINS,
            RB_DALSALOR_LOST_COMM_WHILE_ON_BATTERY
        };

        /// <summary>
        /// Disabled is 0 and enabled is 1.
        /// </summary>
        public enum SIE_USER_PERMISSION : int
        {
            RB_PERMISSION_DISABLED      = 0,
            RB_PERMISSION_ENABLED
        };

        /// <summary>
        /// Explicit values 0 to 25; RB_WS3_OK is 0.
        /// </summary>
        public enum SIE_WS3_RESULTCODE : int
        {
            RB_WS3_OK                               = 0,
            RB_WS3_UNDEFINED_ERROR                  = 1,
            RB_WS3_TYPE_NOT_SUPPORTED               = 2,
            RB_WS3_RAM_COMMS_PROBLEM                = 3,
            RB_WS3_NO_CONNECTED_RAM                 = 4,
            RB_WS3_IXVIRA_COMMS_FAILIURE               = 5,
            RB_WS3_PHYSICAL_CHANNEL_NOT_FOUND       = 6,
            RB_WS3_ACTIVITY_THRESHOLD_INVALID       = 7,
            RB_WS3_HOOK_THRESHOLD_INVALID           = 8,
            RB_WS3_ACTIVITY_ALARM_INVALID           = 9,
            RB_WS3_NO_ACTIVITY_ALARM_INVALID        = 10,
            RB_WS3_INVALID_RING_HANG                = 11,
            RB_WS3_INVALID_ACTIVITY_HANG            = 12,
            RB_WS3_INVALID_CLOCK_SELECT             = 13,
            RB_WS3_CARD_ADDR_IN_USE                 = 14,
            RB_WS3_DSP1_ALGO_FAILED                 = 15,
            RB_WS3_DSP2_ALGO_FAILED                 = 16,
            RB_WS3_SIG_ALGO_FAILED                  = 17,
            RB_WS3_SET_CARD_FAILED                  = 18,
            RB_WS3_WRONG_CARD_TYPE                  = 19,
            RB_WS3_BAD_FRAME_FORMAT                 = 20,
            RB_WS3_INVALID_CHANNEL_NAME             = 21,
            RB_WS3_INVALID_WARN_TONE                = 22,
            RB_WS3_INVALID_BASE_CHANNEL             = 23,
            RB_WS3_CARD_UNAVAILABLE                 = 24,
            RB_WS3_BAD_SECONDARY_ADDRESS            = 25
        };


        /// <summary>
        /// The command IDs that RaiHelper puts in SID_MESSAGE.MessageID: each is the CSI constant
        /// above for the same command.
        /// </summary>
        public static class SID_COMMAND_TYPE
        {
            /// <summary>
            /// Each SCT_ value is a const taken from a CSI_ constant, so changing a SIS_ or SIF_
            /// number above changes the matching SCT_ value with it. The nested class is static, so
            /// its values are reached as RBSI.SID_COMMAND_TYPE.SCT_LOGIN.
            /// </summary>
            public const uint SCT_LOGIN = CSI_LOGIN;
            public const uint SCT_LOGIN_SILENT = CSI_SILENT_LOGIN;
            public const uint SCT_EXTENDED_LOGIN = CSI_EXTENDED_LOGIN;
            public const uint SCT_EXTENDED_LOGIN_SILENT = CSI_EXTENDED_SILENT_LOGIN;
            public const uint SCT_LOGOUT = CSI_LOGOUT;
            /// <summary>
            /// The one entry composed inline rather than copied from a CSI_ constant: CSI |
            /// SIF_GENERAL | SIS_RECORDER_ID = 0x880001B7.
            /// </summary>
            public const uint SCT_GET_RECORDER_ID = (CSI | SIF_GENERAL | SIS_RECORDER_ID);
            public const uint SCT_GET_RECORDER_STATUS = CSI_GET_RECORDER_STATUS;
            public const uint SCT_SUBSCRIBE_EVENTS = CSI_SUBSCRIBE_EVENTS;
            public const uint SCT_KEEP_ALIVE = CSI_KEEP_ALIVE;
            public const uint SCT_GET_RECORDING_SNAPSHOT = CSI_GET_RECORDING_SNAPSHOT;
            public const uint SCT_SET_ALARM = CSI_SET_ALARM;
            public const uint SCT_CLEAR_ALARM = CSI_CLEAR_ALARM;
            public const uint SCT_ADD_LOG = CSI_ADD_EVENT_LOG;
            public const uint SCT_GET_DATABASE_DETAILS = CSI_GET_DATABASE_DETAILS;
            public const uint SCT_GET_RECORDABLE_ITEMS = CSI_GET_RECORDABLE_ITEMS;
            public const uint SCT_SET_RECORDABLE_ITEMS = CSI_SET_RECORDABLE_ITEMS;
            public const uint SCT_GET_GROUPS = CSI_GET_GROUPS;
            public const uint SCT_SET_GROUPS = CSI_SET_GROUPS;
            public const uint SCT_GET_CHANNEL_NAMES = CSI_GET_CHANNEL_NAMES;
            public const uint SCT_SET_CHANNEL_NAMES = CSI_SET_CHANNEL_NAMES;
            public const uint SCT_GET_GROUP_MEMBERS = CSI_GET_GROUP_MEMBERS;
            public const uint SCT_SET_GROUP_MEMBERS = CSI_SET_GROUP_MEMBERS;
            public const uint SCT_GROUP_FROM_CHANNEL_NAMES = CSI_ADD_GROUP_MEMBERS_FROM_CHANNEL_NAMES;
            /// <summary>
            /// The search entries below are the SIF_SEARCH CSI IDs, 0x88030107 to 0x880301B1, in a
            /// different order from the CSI list above.
            /// </summary>
            public const uint SCT_GET_SEARCH_RESULTS = CSI_GET_SEARCH_RESULTS;
            public const uint SCT_STOP_SEARCH = CSI_STOP_SEARCH;
            public const uint SCT_REQUEST_DBDESCRIPTOR = CSI_GET_DB_DESCRIPTOR;
            public const uint SCT_START_SEARCH = CSI_SEARCH;
            public const uint SCT_SEARCH_RESULTS_DEF = CSI_SEARCH_RESULTS_DEFINITION;
            public const uint SCT_SEARCH_CRITERIA = CSI_SEARCH_CRITERIA;
            public const uint SCT_GET_SEARCH_STATUS = CSI_GET_SEARCH_STATUS;
            public const uint SCT_CONTINUE_SEARCH = CSI_CONTINUE_SEARCH;
            public const uint SCT_REQUEST_CALL_DETAILS = CSI_GET_CALL_DETAILS;
            public const uint SCT_ANNOTATE_CALL = CSI_ANNOTATE_CALL;
            public const uint SCT_SUPPRESS_CALL_START = CSI_SUPPRESS_CALL_START;
            public const uint SCT_SUPPRESS_CALL_STOP = CSI_SUPPRESS_CALL_STOP;
            public const uint SCT_SUPPRESS_DEVICE_START = CSI_SUPPRESS_DEVICE_START;
            public const uint SCT_SUPPRESS_DEVICE_STOP = CSI_SUPPRESS_DEVICE_STOP;
            public const uint SCT_SUPPRESS_EXTN_START = CSI_SUPPRESS_EXTN_START;
            public const uint SCT_SUPPRESS_EXTN_STOP = CSI_SUPPRESS_EXTN_STOP;
            public const uint SCT_SUPPRESS_CHANNEL_START = CSI_SUPPRESS_CHANNEL_START;
            public const uint SCT_SUPPRESS_CHANNEL_STOP = CSI_SUPPRESS_CHANNEL_STOP;
            /// <summary>
            /// Has the same value as CSI_TAG_PFYRE_CALL, 0x880301B1, under a different name.
            /// </summary>
            public const uint SCT_JALTAREN_TAG = CSI_TAG_PFYRE_CALL;
            /// <summary>
            /// The replay-segment call-data request, 0x8804010E. SCT_REQUEST_CALL_DETAILS above is
            /// the search-segment form, 0x8803010E.
            /// </summary>
            public const uint SCT_REQUEST_CALL_DATA = CSI_GET_CALL_DATA;
            public const uint SCT_GET_LIVE_ACQUIRE_ITEMS = CSI_GET_LIVE_ACQUIRE_ITEMS;
            public const uint SCT_GET_RECORD_ON_DEMAND_STATE = CSI_GET_RECORD_ON_DEMAND_STATE;
            public const uint SCT_SET_RECORD_ON_DEMAND_STATE = CSI_SET_RECORD_ON_DEMAND_STATE;
            public const uint SCT_GET_RECORD_ON_DEMAND_DEVICE_LIST = CSI_GET_RECORD_ON_DEMAND_DEVICES;
            /// <summary>
            /// The statistics request, 0x8805010A, which shares its command code with
            /// SCT_START_SEARCH (0x8803010A).
            /// </summary>
            public const uint SCT_GET_STATISTIC = CSI_GET_STATISTIC;
            public const uint SCT_CALLSAFE_LOCK = CSI_CALLSAFE_LOCK_CALLS;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace BrariTo.CTI
{
    public static partial class CTICmds
    {
        #region Constants

		/// The default port upon which CTI servers connect to other applications.
		public const int    CTICMD_DEFAULT_PORT         = 6475;

		/// Duration for which datagram servers (CTIEngine) should wait between packets.
        public const int    CTICMD_TIMEOUT				= 30;

		/// For convenience while I sort out the problems with UDP messages.
		public const int    CTICMD_MAX_SZ				= 8192;

		/// Constant for the CTI_CHAN_NAME_SZ.
		public const int	CTI_CHAN_NAME_SZ     		= 20;

		/// Constant for the CTI_EXTN_NAME_SZ.
		public const int    CTI_EXTN_NAME_SZ     		= 30;

		/// Constant for the CTI_TURRET_MAC_SZ.
		public const int	CTI_TURRET_MAC_SZ    		= 18;

		/// Constant for the CTI_EDANDT_SZ.
		public const int	CTI_EDANDT_SZ        		= 17;

		/// Constants for the CTCONNECT CTI Server header/message.
		public const int	CTI_RECITEMTEXT_SZ   		= 40;

        /// Constants for the CTCONNECT CTI Server header/message.
        public const int    CTI_VERSIONITEMSIZE         = 20;

        /// Constants for the CTCONNECT CTI Server header/message.
        public const int    CTI_VERSIONSIZE             = 12;

        /// Constants for the Motorola CTI Server.
        public const int	CTI_TURRET_MAX_CALLS		= 16;

        /// Constant for the Maximum Agent ID Size.
        public const int    CTI_MAX_AGENT_ID_SIZE       = 50;

        /// Constant for the Maximum Resource Alias Size.
        public const int    CTI_MAX_RESOURCE_ALIAS_SIZE = 50;

        /// Constant for the CTI_EXTRA_INFO_SZ
        public const int    CTI_EXTRA_INFO_SZ            = 150;

		/// Constant for the CTI_MAX_ANI_ALI_SIZE
		public const int	CTI_MAX_ANI_ALI_SIZE         = 512;

        /// Constant for the MAX_OPENTRADE_RTP_PORTS
        public const int    MAX_OPENTRADE_RTP_PORTS      = 1000;

		/// Constant for the RTP Channel Name length.
		public const int    RTP_CHANNEL_SIZE		= 21;

		/// Active device types used by RMTSRV_REG_ACTIVE_EXTN.
		public const uint   MSG_SOFTPHONE           = 1;
		/// <summary>
		/// The device-type codes are plain uints sent in RMTSRV_REG_ACTIVE_EXTN.ActiveDeviceType
		/// rather than an enum, so nothing stops an out-of-range value from being sent.
		/// </summary>
		public const uint   MSG_LOCAL_IP_PHONE      = 2;
		public const uint   MSG_LOCAL_ANALOG_PHONE  = 3;
		public const uint   MSG_REMOTE_IP_PHONE     = 4;
		public const uint   MSG_REMOTE_ANALOG_PHONE = 5;
		public const uint   MSG_ICP                 = 6;
		public const uint   MSG_ANALOG_AUDIO        = 7;
		public const uint   MSG_NEW_CONFIG          = 8;

        #endregion

        #region Sizes

        /// The maximum size of the data following a command header.
        public static readonly int CTICMD_DATA_MAX_SZ = CTICMD_MAX_SZ - Marshal.SizeOf(typeof(CTICMD_HEADER));

        /// <summary>
        /// The header is 8 bytes: the uint-backed command code followed by the Int32 length. With
        /// Pack = 1 there is no padding, so CTICMD_DATA_MAX_SZ works out as 8192 - 8 = 8184 bytes
        /// of payload per message.
        /// </summary>
        public static readonly int CTICMD_HEADER_SZ = Marshal.SizeOf(typeof(CTICMD_HEADER));
        /// <summary>
        /// Every size below comes from Marshal.SizeOf, so it reflects the MarshalAs attributes and
        /// Pack = 1, not the managed field sizes. Reorder a field or change a SizeConst and the
        /// wire size changes for both ends of the link.
        /// </summary>
        public static readonly int CTICMD_SERVER_ID_SZ = Marshal.SizeOf(typeof(CTICMD_SERVER_ID));
        public static readonly int CTICMD_SERVER_ID_EX_SZ = Marshal.SizeOf(typeof(CTICMD_SERVER_ID_EX));
        public static readonly int CTICMD_ALIVE_SZ = Marshal.SizeOf(typeof(CTICMD_ALIVE));
        public static readonly int CTICMD_STATUS_SZ = Marshal.SizeOf(typeof(CTICMD_STATUS));
        /// <summary>
        /// Two 150-byte extra-info blocks plus seven UInt32 fields give 328 bytes.
        /// </summary>
        public static readonly int CTICMD_ALARM_EVENT_SZ = Marshal.SizeOf(typeof(CTICMD_ALARM_EVENT));
        public static readonly int CTICMD_ALI_DETAILS_SZ = Marshal.SizeOf(typeof(CTICMD_ALI_DETAILS));
        /// <summary>
        /// Packed as 4 + 8 + 4 = 16 bytes. Without Pack = 1 the UInt64 would be aligned to offset 8
        /// and the size would grow.
        /// </summary>
        public static readonly int CTICMD_CALL_DETAILS_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS));
        public static readonly int CTICMD_CALL_DETAILS_DEVICE_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS_DEVICE));
        public static readonly int CTICMD_CALL_DETAILS_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS_EXTN));
        public static readonly int CTICMD_CALL_DETAILS_EXTN_ID_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS_EXTN_ID));
        /// <summary>
        /// SizeOf works on this type even though it is private, because the type is nested in this
        /// class.
        /// </summary>
        public static readonly int CTICMD_ANNOTATE_CALLS_BY_CISCO_CALL_ID_SZ = Marshal.SizeOf(typeof(CTICMD_ANNOTATE_CALLS_BY_CISCO_CALL_ID));
        public static readonly int CTICMD_MOTOROLA_CALL_DETAILS_SZ = Marshal.SizeOf(typeof(CTICMD_MOTOROLA_CALL_DETAILS));
        public static readonly int CTICMD_GENERIC_CALL_SZ = Marshal.SizeOf(typeof(CTICMD_GENERIC_CALL));
        public static readonly int CTICMD_DBFIELD_SZ = Marshal.SizeOf(typeof(CTICMD_DBFIELD));
        /// <summary>
        /// Works out as 4 + 18 + 4 + 4 + 1 + 1 + 4 * 4 + 16 * 4 + 16 * 4 + 4 = 180 bytes, with both
        /// call arrays fixed at CTI_TURRET_MAX_CALLS entries.
        /// </summary>
        public static readonly int CTICMD_CALL_TURRET_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_TURRET));
        public static readonly int CTICMD_MOTOROLA_RESOURCES_SZ = Marshal.SizeOf(typeof(CTICMD_MOTOROLA_RESOURCES));
        public static readonly int CTICMD_CALL_SZ = Marshal.SizeOf(typeof(CTICMD_CALL));
        public static readonly int CTICMD_CALL_DEVICE_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DEVICE));
        public static readonly int CTICMD_CALL_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_EXTN));
        public static readonly int CTICMD_CALL_EXTN_ID_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_EXTN_ID));
        public static readonly int CTICMD_MOTOROLA_CALL_SZ = Marshal.SizeOf(typeof(CTICMD_MOTOROLA_CALL));
        public static readonly int CTICMD_CHANNEL_NAME_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME));
        public static readonly int CTICMD_CHANNEL_NAME_DEVICE_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME_DEVICE));
        public static readonly int CTICMD_CHANNEL_NAME_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME_EXTN));
        public static readonly int CTICMD_CHANNEL_NAME_EXTN_WITH_MODE_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME_EXTN_WITH_MODE));
        public static readonly int CTICMD_CHANNEL_NAME_EXTN_ID_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME_EXTN_ID));
        public static readonly int CTICMD_HEADER_CTIONLY_SZ = Marshal.SizeOf(typeof(CTICMD_HEADER_CTIONLY));
        /// <summary>
        /// Includes the 2-byte CTIOnly header, so this is 2 + 4 * 4 = 18 bytes, and the fields
        /// after the header start at odd offsets.
        /// </summary>
        public static readonly int CTICMD_CALL_DETAILS_CTIONLY_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS_CTIONLY));
        public static readonly int CTICMD_CALL_CTIONLY_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_CTIONLY));
        public static readonly int CTICMD_CALL_DETAILS_CTIONLY_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_DETAILS_CTIONLY_EXTN));
        public static readonly int CTICMD_CALL_CTIONLY_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_CTIONLY_EXTN));
        public static readonly int CTICMD_CHANNEL_NAME_CALLVISION_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CHANNEL_NAME_CALLVISION_EXTN));
        public static readonly int CTICMD_CALLVISION_UPDATE_SZ = Marshal.SizeOf(typeof(CTICMD_CALLVISION_UPDATE));
        public static readonly int CTICMD_TIME_RANGE_UPDATE_SZ = Marshal.SizeOf(typeof(CTICMD_TIME_RANGE_UPDATE));
        public static readonly int CTICMD_TIME_RANGE_UPDATE_MOBILE_SZ = Marshal.SizeOf(typeof(CTICMD_TIME_RANGE_UPDATE_MOBILE));
        public static readonly int CTICMD_CREATE_NON_AUDIO_CALL_SZ = Marshal.SizeOf(typeof(CTICMD_CREATE_NON_AUDIO_CALL));
        public static readonly int CTICMD_CALL_SUPPRESS_AGENT_ID_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_SUPPRESS_AGENT_ID));
        public static readonly int RMTSRV_REG_PACKET_SZ = Marshal.SizeOf(typeof(RMTSRV_REG_PACKET));
        public static readonly int RMTSRV_REG_PACKET2_SZ = Marshal.SizeOf(typeof(RMTSRV_REG_PACKET2));
        public static readonly int RMTSRV_REG_RTP_RAM_PACKET_SZ = Marshal.SizeOf(typeof(RMTSRV_REG_RTP_RAM_PACKET));
        public static readonly int RMTSRV_REG_ACTIVE_EXTN_SZ = Marshal.SizeOf(typeof(RMTSRV_REG_ACTIVE_EXTN));
        public static readonly int CTICMD_CALL_SUPPRESS_EXTN_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_SUPPRESS_EXTN));
        public static readonly int CTICMD_CALL_SUPPRESS_LOGICAL_CHANNEL_SZ = Marshal.SizeOf(typeof(CTICMD_CALL_SUPPRESS_LOGICAL_CHANNEL));
        public static readonly int CTICMD_GENERIC_REQUIRED_DB_FIELDS_SZ = Marshal.SizeOf(typeof(CTICMD_GENERIC_REQUIRED_DB_FIELDS));
        public static readonly int CTICMD_ACTIVE_STATE_CHANGED_SZ = Marshal.SizeOf(typeof(CTICMD_ACTIVE_STATE_CHANGED));
        public static readonly int CTICMD_READY_SZ = Marshal.SizeOf(typeof(CTICMD_READY));
        public static readonly int CTICMD_REQUEST_CHAN_NAMES_SZ = Marshal.SizeOf(typeof(CTICMD_REQUEST_CHAN_NAMES));
        public static readonly int CTICMD_CONFIG_EXTENSIONS_SZ = Marshal.SizeOf(typeof(CTICMD_CONFIG_EXTENSIONS));
        public static readonly int CTICMD_CONFIG_RESOURCE_ASSIGNMENTS_SZ = Marshal.SizeOf(typeof(CTICMD_CONFIG_RESOURCE_ASSIGNMENTS));
        public static readonly int CTICMD_CLEAR_RESOURCE_ASSIGNMENTS_SZ = Marshal.SizeOf(typeof(CTICMD_CLEAR_RESOURCE_ASSIGNMENTS));
        public static readonly int CTICMD_LICENSE_INFO_SZ = Marshal.SizeOf(typeof(CTICMD_LICENSE_INFO));
        public static readonly int CTICMD_RECORDABLE_ITEM_INFO_SZ = Marshal.SizeOf(typeof(CTICMD_RECORDABLE_ITEM_INFO));
        public static readonly int CTICMD_REQUEST_MOTOROLA_RESOURCES_SZ = Marshal.SizeOf(typeof(CTICMD_REQUEST_MOTOROLA_RESOURCES));
        public static readonly int CTICMD_UPDATE_RESULT_SZ = Marshal.SizeOf(typeof(CTICMD_UPDATE_RESULT));
        public static readonly int CTICMD_RTP_RAM_READY_SZ = Marshal.SizeOf(typeof(CTICMD_RTP_RAM_READY));
        public static readonly int CTICMD_RTP_CHANNEL_OPEN_SZ = Marshal.SizeOf(typeof(CTICMD_RTP_CHANNEL_OPEN));
        public static readonly int CTICMD_RTP_CHANNEL_CLOSE_SZ = Marshal.SizeOf(typeof(CTICMD_RTP_CHANNEL_CLOSE));
        public static readonly int CTICMD_RTP_CLEAR_CHANNELS_SZ = Marshal.SizeOf(typeof(CTICMD_RTP_CLEAR_CHANNELS));
        public static readonly int CTICMD_PORT_SZ = Marshal.SizeOf(typeof(CTICMD_PORT));
        public static readonly int CTICMD_PORT_CHANGE_SZ = Marshal.SizeOf(typeof(CTICMD_PORT_CHANGE));
        public static readonly int CTICMD_CLEAR_PORTS_SZ = Marshal.SizeOf(typeof(CTICMD_CLEAR_PORTS));
        public static readonly int CTICMD_CRITICAL_ALARMS_SZ = Marshal.SizeOf(typeof(CTICMD_CRITICAL_ALARMS));
        public static readonly int CTICMD_RECORDER_SHUTDOWN_SZ = Marshal.SizeOf(typeof(CTICMD_RECORDER_SHUTDOWN));
        public static readonly int CTICMD_CHANGE_ACTIVE_STATE_SZ = Marshal.SizeOf(typeof(CTICMD_CHANGE_ACTIVE_STATE));
        public static readonly int CTICMD_RECSTATUS_SZ = Marshal.SizeOf(typeof(CTICMD_RECSTATUS));
        public static readonly int INTCMD_END_ALL_CTIONLY_CALLS_SZ = Marshal.SizeOf(typeof(INTCMD_END_ALL_CTIONLY_CALLS));
        public static readonly int INTCMD_END_ALL_CALLVISION_CALLS_SZ = Marshal.SizeOf(typeof(INTCMD_END_ALL_CALLVISION_CALLS));
        public static readonly int INTCMD_END_ALL_MOTOROLA_CALLS_SZ = Marshal.SizeOf(typeof(INTCMD_END_ALL_MOTOROLA_CALLS));
        public static readonly int INTCMD_END_ALL_GENERIC_CTI_CALLS_SZ = Marshal.SizeOf(typeof(INTCMD_END_ALL_GENERIC_CTI_CALLS));

        #endregion Sizes

        #region Enumerations

        /// The type of command issued/received by a CTI server.
        //
        public enum CTI_COMMAND_TYPE : uint
        {
            /// Server ID.
            CTI_SERVER_ID = 1,

            /// Processor alive.
            CTI_ALIVE,

            /// Processor status.
            CTI_STATUS,

            /// The start of a new call has been detected.
            CTI_CALL_START,

            /// The end of a call has been detected.
            CTI_CALL_END,

            /// The channel name for a call.
            CTI_CHANNEL_NAME,

            /// Call details.
            CTI_CALL_DETAILS,

			/// The start of a new call has been detected.
			CTI_CALL_START_DEVICE,

			/// The end of a call has been detected.
			CTI_CALL_END_DEVICE,

			/// The channel name for a call.
			CTI_CHANNEL_NAME_DEVICE,

			/// Call details.
			CTI_CALL_DETAILS_DEVICE,

            /// The start of a new call has been detected.
            CTI_CALL_START_EXTN,

            /// The end of a call has been detected.
            CTI_CALL_END_EXTN,

            /// The channel name for a call.
            CTI_CHANNEL_NAME_EXTN,

            /// Call details.
            CTI_CALL_DETAILS_EXTN,

            /// Call segment start.
            CTI_SEGMENT_CALL_START,

            /// Call segment end.
            CTI_SEGMENT_CALL_END,

            /// Call segment details.
            CTI_SEGMENT_CALL_DETAILS,

			/// The start of a new call has been detected.
			CTI_CTIONLY_CALL_START,

			/// The end of a call has been detected.
			CTI_CTIONLY_CALL_END,

			/// Call details.
			CTI_CTIONLY_CALL_DETAILS,

			/// The start of a new call has been detected.
			CTI_CALL_START_EXTN_ID,

			/// The end of a call has been detected.
			CTI_CALL_END_EXTN_ID,

			/// The channel name for a call.
			CTI_CHANNEL_NAME_EXTN_ID,

			/// Call details.
			CTI_CALL_DETAILS_EXTN_ID,

            /// Recording status request, from VRM or interceptor.
            CTI_RECSTATUS_REQUEST,

            /// Ask recorder to record call.
            CTI_CALL_RECORD,

			/// Ask recorder to record call, from start only?
			CTI_CALL_RECORD_START,

			/// Ask recorder to record call, from point only
			CTI_CALL_RECORD_END,

			/// Used by the value added servers to update the last call on an extension as
			/// it performed some short of internal processing.
			CTI_LASTCALL_UPDATE_EXTN_ID,
			
			// Used by the value added servers to suppress audio on an extension
			CTI_CALL_SUPPRESS_EXTN_ID,

			/// The start of a new call has been detected. CTIOnly Server.
			CTI_CALL_START_CTIONLY,

			/// The end of a call has been detected. CTIOnly Server.
			CTI_CALL_END_CTIONLY,

			/// Call details. CTIOnly Server.
			CTI_CALL_DETAILS_CTIONLY,

			/// The start of a new call on an extension has been detected. CTIOnly Server.
			CTI_CALL_START_CTIONLY_EXTN,

			/// The end of a call on an extension has been detected. CTIOnly Server.
			CTI_CALL_END_CTIONLY_EXTN,

			/// Call details of a call on an extension. CTIOnly Server.
			CTI_CALL_DETAILS_CTIONLY_EXTN,

            /// Channel Name at Extension level. CallVision server.
            CTI_CHANNEL_NAME_CALLVISION_EXTN,

            /// Update Call Vision call. Use with Call Vision Data Recorder.
            CTI_CALLVISION_UPDATE,

			/// Used by the value added servers to suppress audio on calls involving an agent
			CTI_CALL_SUPPRESS_AGENT_ID,

			/// The start of a new call has been detected. Motorola CTI Server
			CTI_CALL_START_TURRET_EXTN,

			/// Call details of a call on an extension. Motorola CTI Server
			CTI_CALL_DETAILS_TURRET_EXTN,

			/// The end of a call has been detected. Motorola CTI Server
			CTI_CALL_END_TURRET_EXTN,

			/// Motorola Resources Packet.
			CTI_MOTOROLA_RESOURCES,

			/// Request for Motorola Resources.
			CTI_REQUEST_MOTOROLA_RESOURCES,

			/// The start of a new call has been detected. Motorola CTI Server
			CTI_MOTOROLA_CALL_START,

			/// The end of a call has been detected. Motorola CTI Server
			CTI_MOTOROLA_CALL_END,

			/// Call details of a call on an extension. Motorola CTI Server
			CTI_MOTOROLA_CALL_DETAILS,

            /// Barger Alarm Details for Add or Update.
            CTI_ALARM_ADD,

            /// Barger Alarm Details to clear existing alarm.
            CTI_ALARM_CLEAR,

            /// ANI/ALI Data being sent from the CTI Server.
            CTI_ALI_DATA,

            /// ANI/ALI DB Information being sent by the CTI Server.
            CTI_ALI_DB,

            /// ANI/ALI DB Database Update.
            CTI_TIME_RANGE_UPDATE,

			/// Used by the value added servers to suppress audio on an extension
			CTI_CALL_SUPPRESS_EXTN,

			/// Used by the value added servers to suppress audio on an extension
			CTI_CALL_SUPPRESS_LOGICAL_CHANNEL,

			/// Update the DB Details associated with the last call associated with an extension.
			CTI_LASTCALL_UPDATE_CHANNEL,

			/// Update the DB Details associated with the last call associated with an extension.
			CTI_LASTCALL_UPDATE_EXTN,

			/// The start of a new call has been detected.
			CTI_GENERIC_CALL_START_DEVICE,

			/// The details of a call have been updated.
			CTI_GENERIC_CALL_UPDATE_DEVICE,

			/// The end of a call has been detected.
			CTI_GENERIC_CALL_END_DEVICE,

			/// The start of a new call has been detected.
			CTI_GENERIC_CALL_START_LOGICAL_CHANNEL,

			/// The details of a call have been updated.
			CTI_GENERIC_CALL_UPDATE_LOGICAL_CHANNEL,

			/// The end of a call has been detected.
			CTI_GENERIC_CALL_END_LOGICAL_CHANNEL,

			/// A request from the CTI Engine for the Generic CTI Server to declare its 
			/// Required DB Fields, to be searched by its associated option.
			CTI_GENERIC_REQUIRED_DB_FIELDS,

			/// A call has been updated.
			CTI_GENERIC_CALL_UPDATE,

			/// An SMS call has started.
			CTI_SMS_CALL_START,

			/// An SMS call has ended.
			CTI_SMS_CALL_END,

			/// The details of an SMS call have been updated.
			CTI_SMS_CALL_UPDATE,

			/// The call data for an SMS call.
			CTI_SMS_CALL_DATA,

        	/// Channel Name at Extension level. CallVision server.
			CTI_CHANNEL_EXTENSION,

			/// When the Recorder receives this CMD, it will respond with CTI_MAX_SEGMENT_LENGTH_RESPONSE, 
			/// which contains the value (in ms) of the max length of a call Segment. Optional for now, only 
			/// used by Siemens Trading TR171 as an efficiency improvement for InformantXT.
			CTI_MAX_SEGMENT_LENGTH,

			/// This CMD is used by the CTI Engine to request a search in the recording database
			/// for those records matching MIN FROM < x < MAX FROM and MIN TO < y < MAX TO.
			CTI_TIME_RANGE_UPDATE_MOBILE,

			/// Suppress recording on a specific device
			CTI_CALL_SUPPRESS_DEVICE,

			// Suppress recording using call style chanel naming (approximation of DN)
			CTI_CALL_SUPPRESS_CHANNEL_NAME,

			/// Update channel name to most recent. Used by EADS servers for presentation which is inconsistent
			CTI_LASTCALL_UPDATE_CHANNEL_NAME,

			/// Create an audioless call on a device, used by Siemens Trading to create calls for electronic orders on the bus
			/// Response is CTI_UPDATE_RESULT
			CTI_CREATE_EMPTY_AUDIO_CALL,

			/// A netcentrex call has changed. Part of a chain
			CTI_NETCENTREX_UPDATE_PIVOT,

			/// An SMS call, all stages.
			CTI_CREATE_SMS,

			/// <summary>
			/// This member and CTI_CHANNEL_NAME_EXTN_WITH_MODE take their values from the position
			/// they occupy in the sequence. Every member of this first block is numbered implicitly
			/// from CTI_SERVER_ID = 1, so inserting or removing an entry renumbers everything after
			/// it and breaks peers built against the old numbering. New commands belong at the end
			/// of a block.
			/// </summary>
			CTI_SERVER_ID_EX,

			/// Active state change. Present in CTI_SERVER_ID_EX
			CTI_ACTIVE_STATE_CHANGED,
			
			///Annotate calls with a set of database fields, given a cisco call id
			CTI_ANNOTATE_CALLS_BY_CISCO_CALL_ID,


			/// <summary>
			/// This is the last implicitly numbered command before the explicit jump to 0x10000000.
			/// The block can grow by appending here without colliding with the recorder-side range.
			/// </summary>
			CTI_CHANNEL_NAME_EXTN_WITH_MODE,


            /// What we're all waiting for?
            //
            CTI_READY = 0x10000000,

            /// Request the server's channel names.
            //
            CTI_REQUEST_CHAN_NAMES,

            /// Configure the server with its extensions.
            //
            CTI_CONFIG_EXTENSIONS,

            /// Tells the CTI server of it's licensing status.
            //
            CTI_LICENSE_INFO,

            /// Configure the server with its resource assignments.
            //
            CTI_CONFIG_RESOURCE_ASSIGNMENTS,
                
            /// Clear the server's resource assignments.
            //
            CTI_CLEAR_RESOURCE_ASSIGNMENTS,

            /// Update Result. ie could not find call.
            CTI_UPDATE_RESULT,

            /// RTP RAM Ready.
            CTI_RTP_RAM_READY,

            /// Open an RTP Channel.
            CTI_RTP_CHANNEL_OPEN,

            /// Close an RTP Channel.
            CTI_RTP_CHANNEL_CLOSE,

            /// Clear RTP Channel List.
            CTI_RTP_CLEAR_CHANNELS,

            /// Notification of Critical Operational Alarms.
            CTI_CRITICAL_ALARMS,

            /// Tells the CTI Server to shutdown and optionally restart.
            CTI_RECORDER_SHUTDOWN,

            /// The channel name for a call.
            CTI_CHANNEL_EXTENSION_RESPONSE,

            /// Responds to CTI_MAX_SEGMENT_LENGTH
            CTI_MAX_SEGMENT_LENGTH_RESPONSE,

            /// Used to report Recordable items to the User Interface.
            CTI_RECORDABLE_ITEM_INFO,

            /// Request Recordable Items.
            CTI_REQUEST_EXTENDED_INFO,

			/// Change the active state? NiceCore Planner only.
			CTI_CHANGE_ACTIVE_STATE,

			/// The CTI Only Server declaring a new device exists and should be recorded.
			CTI_REGISTER_CTI_ONLY_DEVICE,


            /// Start of the Intra Recorder Commands.
            //
            RMT_SRV_FORWARDED_PACKET = 0x20000000,

            /// Register as a Remote Server Device.
            RMT_SRV_REGISTER_PACKET,

            /// Register as a Remote Server Device.
            RMT_SRV_REGISTER_PACKET2,

			/// Register as an active recording extension.
			RMT_SRV_REGISTER_ACTIVE_EXTN,

            /// Register as a Remote Server Device with a list of RTP RAM Ports.
            RMT_SRV_REGISTER_RTP_RAM_PACKET,

            /// The CTI servers recording an ALI Calldown will send this to break the call at the end of the ring.
            //
            INT_END_ALL_CTIONLY_CALLS = 0x30000000,

            /// The CTI servers recording an ALI Calldown will send this to break the call at the end of the ring.
            //
            INT_END_ALL_CALLVISION_CALLS,

            /// The CTI servers recording an ALI Calldown will send this to break the call at the end of the ring.
            //
            INT_END_ALL_MOTOROLA_CALLS,

			/// The CTI servers recording an ALI Calldown will send this to break the call at the end of the ring.
			//
			INT_END_ALL_GENERIC_CTI_CALLS,
		}

		// The values found in this emun describe the features which are supported 
		// by the CTI Servers. Controlled by the CTI_SERVER_ID_EX command.
		[Flags]
		public enum CTI_SUPPORTED_FEATURES : uint // Bitfield
		{
			/// <summary>
			/// Zero means no optional features. It is the value a server without extended
			/// identification reports, so test individual bits against it instead of comparing for
			/// equality.
			/// </summary>
			CSF_NONE = 0,						// Old style server/no features
			/// <summary>
			/// A server that sets this bit can take part in CTI_ACTIVE_STATE_CHANGED and
			/// CTI_CHANGE_ACTIVE_STATE.
			/// </summary>
			CSF_ACTIVITY_STATES = ( 1 ) << 0,	// Support On/Off
		}

		/// The active state of a CTI server.
		//
		public enum CTI_ACTIVE_STATE : uint
		{
			CAS_INACTIVE = 0,
			CAS_ACTIVE = 1,
		}

		/// Whether audio suppression starts or ends.
		//
		public enum CTI_SUPPRESSION_ACTION : uint
		{
			CSA_Start_Suppression = 1,
			CSA_End_Suppression = 2,
		}

        /// Telephone Log Types that the CTI Processor Applications can support.
        //
		public enum CTI_SERVER_TYPE : uint  // The Servers number must match the option name, don't change existing numbers.
		{
			/// <summary>
			/// These numbers are sent on the wire in CTICMD_SERVER_ID.ServerType, so each existing
			/// value must stay fixed. New types go before MAX_SERVER_TYPE.
			/// </summary>
			SERVER_GENERIC		= 0,
			SERVER_ITSLINK		= 1,
			SERVER_ELDERIX		= 2,
			SERVER_ETRADEAL		= 3,
			SERVER_VIVISTA		= 4,
			SERVER_CTCONNECT	= 5,
			SERVER_ROSTRVM		= 6,
			SERVER_SPEAKERBUS	= 7,
			SERVER_CALLVISION	= 8,
			SERVER_TAPI			= 9,
			SERVER_SOLIDUS		= 10,
			SERVER_IPC			= 11,
			SERVER_DS2000LCR	= 12,
			SERVER_WSC			= 13,
			SERVER_PSAP			= 14,
			SERVER_MOTOROLA		= 15,
			SERVER_EKISA		= 16,
			SERVER_VOSCREENREC	= 17,
			SERVER_APDCORTEX	= 18,
			SERVER_CTIENGINE	= 19,
			SERVER_ALCATEL		= 20,
			SERVER_OPENTRADE	= 21,
			SERVER_GENESYS		= 22,
			SERVER_TRANSLINK	= 23,
			SERVER_SIEMENSGENSS2 = 24,
			SERVER_MDC1200		= 25,
			SERVER_CMI			= 26,
			SERVER_QMR			= 27,
			SERVER_AVAYA		= 28,
			SERVER_EADS			= 29,
			SERVER_AVAYA_ACTIVE	= 30,
			SERVER_AASTRA		= 31,
			SERVER_IPTRADE		= 32,
			SERVER_SIEMENS_TRADING = 33,
			SERVER_ID_EX		= 34,
			SERVER_BT_UNIFIED_TRADING = 35,
			SERVER_CISCO_ICM			= 36,
			/// <summary>
			/// Because this is implicitly one past the last type (37 here), it can serve as an
			/// exclusive upper bound. It moves whenever a type is appended.
			/// </summary>
			MAX_SERVER_TYPE
		}

        /// Valid CTI Server Status Values.
        //
        public enum CTI_SERVER_STATUS : int
        {
            /// Status undefined.
            CSS_UNDEFINED = 0,

			/// No connection to CTI Server.
			CSS_CONNECT_LOST = 1,

			/// <summary>
			/// The 0x1000000x values form a separate range from the 0–3 connection states, so a
			/// received status can be classified by range.
			/// </summary>
			CSS_CONNECT_OK = 2,

            /// Connection to CT Server possible, but 3rdparty (Enigma) not present.
            CSS_3RDPARTY_CONNECT_LOST = 3,

            /// No messages from CTI Server.
            CSS_NO_MESSAGES = 0x10000000,

            /// Messages from CTI Server.
            CSS_MESSAGES_RETURNED = 0x10000001,

            /// Clock Drift Too High: Calls could appear in future on VRM
            CSS_CLOCK_DRIFT_HI = 0x10000002,

            /// Clock Drift Too Low: Calls could appear in past on VRM
            CSS_CLOCK_DRIFT_LO = 0x10000003,
            
        }

        /// Update codes to allow processor to report success.
        //
        public enum CTI_RESULT_CODE : uint
        {
            /// Update completed OK.
            CSC_OK = 0,

            /// Database error, processor may be uncertain of cause.
            CSC_BAD_CMD_DATA,

            /// Unknown field, processor has ignored request.
            CSC_UNKNOWN_DB_FIELD,

            /// Call not found, processor has ignore request.
            CSC_CALL_NOT_FOUND,
            
            /// Call does not require updating.
            CSC_ALREADY_UPDATED,

            /// Failed to update call.
            CSC_UPDATE_FAILED,

            /// Multiple calls found.
            CSC_MULTIPLE_CALLS_FOUND,
        }

        #endregion Enumerations
      
        #region Structures

		/// <summary>
        /// Command header.
        /// Precedes the data of every command sent to or received from a CTI server.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct CTICMD_HEADER
        {
            /// <summary>
            /// The command code is the uint enum and takes 4 bytes. Length is signed, so a receiver
            /// has to reject negative lengths and lengths above CTICMD_DATA_MAX_SZ before using it
            /// to size a buffer.
            /// </summary>
            public CTI_COMMAND_TYPE Command;
            public Int32 Length;
            
            /// <summary>
            /// Length is the byte count of the data that follows this header, not counting the
            /// header itself. This matches how CTICMD_DATA_MAX_SZ is derived.
            /// </summary>
            public CTICMD_HEADER(CTI_COMMAND_TYPE command, Int32 length)
            {
                Command = command;
                Length = length;
            }
        }

        /// <summary>
        /// An extension configured on a CT server.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_EXTN_DATA
        {
            /// <summary>
            /// ByValTStr with SizeConst 30 occupies exactly 30 bytes, and marshalling keeps room
            /// for the terminator. That leaves at most 29 ANSI characters; longer strings are
            /// truncated.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
            public string Extension;
            /// <summary>
            /// I1 makes each bool a single byte. Without it the default marshalling is a 4-byte
            /// BOOL and the layout would shift.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool Enabled;
            [MarshalAs(UnmanagedType.I1)]
            public bool Hidden;

            /// <summary>
            /// The optional parameters allow a zero-argument-style call, giving an empty, disabled,
            /// visible extension.
            /// </summary>
            public CTICMD_EXTN_DATA(string extension = "", bool enabled = false, bool hidden = false)
            {
                Extension = extension;
                Enabled = enabled;
                Hidden = hidden;
            }
        }

        /// <summary>
        /// Command used to get CTI Server ID.
        /// Returned on connection.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_SERVER_ID
		{
			public CTI_SERVER_TYPE	ServerType;			// Log Server Type.

			/// <summary>
			/// 20 and 12 equal CTI_VERSIONITEMSIZE and CTI_VERSIONSIZE. Changing one without the
			/// other alters the 36-byte identification message.
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 20 )]
			public string			Item;	 			// Free form data.

			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 12 )]
			public string			Version;   			// Version -> V4.8.0
		}

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_SERVER_ID_EX
        {
            /// <summary>
            /// The extended ID is the plain server ID followed by a 4-byte feature mask, 40 bytes
            /// in total, so a receiver can read the first 36 bytes the same way for both forms.
            /// </summary>
            public CTICMD_SERVER_ID Parent;
            public CTI_SUPPORTED_FEATURES SupportedFeatures;	// A bitfield representing what the CTI
																// processor is capable of.
        }

		#region CTI Status Structure

		/// <summary>
		/// With this command RBPCTI2 server sends his current status
		/// </summary>
		/// 
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_STATUS
		{
			public CTI_SERVER_STATUS Status;
		}

		#endregion CTI Status Structure

        /// <summary>
        /// Structure to pass role changed state
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_ACTIVE_STATE_CHANGED
        {
            /// <summary>
            /// Sent as a 4-byte uint, with 0 for inactive and 1 for active.
            /// </summary>
            public CTI_ACTIVE_STATE NewState;   //The new state the dictative is changing to
        }

        /// <summary>
        /// Start of a Call. (Logical Channel or Extension)
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CALL
        {
            /// <summary>
            /// A single-byte flag. The whole structure is one byte.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public Boolean      CTIFlag;
        }

        /// <summary>
        /// Call Details (General Command).
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CALL_DETAILS
        {
            public UInt32   LogicalChannel;
            /// <summary>
            /// The call ID is 64-bit here but 32-bit in the CTIOnly and update-result structures,
            /// so IDs passed between these messages must fit in 32 bits.
            /// </summary>
            public UInt64   CTICallID;
            public UInt32   NumDBFields;
        }

		/// <summary>
		/// CTIOnly Call Details (General Command).
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DETAILS_CTIONLY
		{
			/// <summary>
			/// Embedding the 2-byte CTIOnly header first means every field that follows sits at an
			/// unaligned offset. Readers must use the same Pack = 1 layout.
			/// </summary>
			public CTICMD_HEADER_CTIONLY CTIOnlyHeader;
			public UInt32	DeviceID;		// Device Typically External Extension
			public UInt32	LogicalChannel; // Channel
			/// <summary>
			/// A value of zero is not a valid call ID for this message.
			/// </summary>
			public UInt32	CTICallID;		// Unique call ID. Should never be 0
			public UInt32	NumDBFields;    // Number of DB fields in the packet.
		}

		/// <summary>
		/// CTIOnly Call.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_CTIONLY
		{
			public CTICMD_CALL_DETAILS_CTIONLY Details;
		}

		/// <summary>
		/// CTIOnly Call Details (General Command).
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DETAILS_CTIONLY_EXTN
		{
			public CTICMD_HEADER_CTIONLY CTIOnlyHeader;
			public UInt32	DeviceID;		// The DeviceID from the configuration file
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ )]
			public string	Extension;		// The 'number'. A unique call identifier.
			public UInt32	CTICallID;		// Unique call ID. Should never be 0
			public UInt32	NumDBFields;    // Number of DB fields in the packet.
		}

		/// <summary>
		/// CTIOnly Call on an extension.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_CTIONLY_EXTN
		{
			public CTICMD_CALL_DETAILS_CTIONLY_EXTN Details;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ )]
			public string	OtherParty;
		}

		/// <summary>
		/// Call Details Header pritaining to an extension.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DETAILS_EXTN
		{
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ )]
			public string	Extension;
			/// <summary>
			/// NumDBFields counts the database-field records that follow this fixed part. The
			/// fields are not included in the structure size.
			/// </summary>
			public UInt32   NumDBFields;
		}

		/// <summary>
		/// Call Details Header pritaining to an extension.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DETAILS_EXTN_ID
		{
			/// <summary>
			/// This variant identifies the extension by a numeric ID instead of the 30-byte name
			/// used by CTICMD_CALL_DETAILS_EXTN.
			/// </summary>
			public UInt32	Extension;
			public UInt32	LogicalChannel;
			public UInt64	CTICallID;
			public UInt32   NumDBFields;
		}

		/// <summary>
		/// Call Details (General Command).
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DETAILS_DEVICE
		{
			public UInt32	DeviceID;		// Device Typically External Extension
			public UInt32	NumDBFields;    // Number of DB fields in the packet.
		}

        /// <summary>
        /// Generic Call (including Generic Device, Generic LogChan, Generic Extension.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_GENERIC_CALL
        {
			public UInt32	DeviceRef;			// Device Typically External Extension
            public UInt32   CTIServerID;        
            public UInt64   CTICallID;
            public UInt32   NumDBFields;
        }

		/// <summary>
		/// Generic Required DB Fields Command. Send only by CTI Engine, searched by CTI Server
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_GENERIC_REQUIRED_DB_FIELDS
		{
			public UInt32 NumDBFields;
		}

		/// <summary>
		/// Call Details (General Command).
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_DEVICE
		{
			public CTICMD_CALL_DETAILS_DEVICE    Details;
		}

		/// <summary>
		/// Call Details pertaining to an Extension.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_EXTN
		{
			public CTICMD_CALL_DETAILS_EXTN Details;
			/// <summary>
			/// The segment fields follow the nested details, so the DB field count sits before them
			/// inside Details, not at the end of the structure.
			/// </summary>
			public UInt32					CTISegmentID;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ )]
			public string					PrevExtn;
			/// <summary>
			/// Single byte. It marks that this start begins a new segment of an existing call.
			/// </summary>
			[MarshalAs( UnmanagedType.I1 )]
			public Boolean					SegmentReset; 
			// Used to indicate that the call start pertains to a new segment.
		}

		/// <summary>
		/// Call Details pertaining to extensions.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_EXTN_ID
		{
			public CTICMD_CALL_DETAILS_EXTN_ID Details;
		}

        /// Version 3 Channel Name command.
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CHANNEL_NAME
        {
            public UInt32     LogicalChannel;
			
            /// <summary>
            /// Channel names take 20 bytes, leaving 19 usable characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ)]
            public string     ChannelName;
        }

		/// Version 3 Channel Name command.
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CHANNEL_NAME_DEVICE
		{
			public UInt32     DeviceID;	// Device Typically External Extension
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ)]
			public string     ChannelName;
		}

		/// Version 3 Channel Name command.
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CHANNEL_NAME_EXTN
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string     Extension;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string     LiteralExtensionNo;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ)]
			public string     ChannelName;
		}

		/// Version 3 Channel Name command.
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CHANNEL_NAME_EXTN_WITH_MODE
		{
            /// <summary>
            /// The mode is sent as a raw UInt32 ahead of the same fields that
            /// CTICMD_CHANNEL_NAME_EXTN carries.
            /// </summary>
            public UInt32	ChannelNameUpdateMode;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string     Extension;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string     LiteralExtensionNo;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ)]
			public string     ChannelName;
		}

        /// Version 3 Channel Name command.
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CHANNEL_NAME_EXTN_ID
        {
            public UInt32   Extension;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ)]
			public string   ChannelName;
        }

        /// <summary>
        /// A command used by the RBPRMTSRVR server to allow multiple CT servers to connect
        /// to the RBPCTI2 server and have their output processed as though it came from a
        /// single server. All packets sent by the RBPCTI2 server (except CTI_ALIVE since 
        /// it is something of a keep alive command) are enveloped by this command and sent
        /// to the remote server processing the pack.  The remote server then "unpacketizes"
        /// the packet inspects it to determine what to do with it.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct RMTSRV_REG_PACKET
        {
            /// <summary>
            /// Explicit U4 matches the field type, so this is 4 bytes. The structure totals 34
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 PPID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
            public string Phone;
        }

        /// <summary>
        /// A command used by the RBPRMTSRVR server to allow multiple CT servers to connect
        /// to the RBPCTI2 server and have their output processed as though it came from a
        /// single server.  The RMTSRV_REG_PACKET2 command was designed specifically for the
        /// RBPRMTSRVR server and its multi-server connections mode of operation.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RMTSRV_REG_PACKET2
        {
            public UInt32 PPID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
            public string Phone;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string DisplayText;
        }

		/// <summary>
		/// A command used by the RBPRMTSRVR server to allow multiple CT servers to connect
		/// to the RBPCTI2 server and have their output processed as though it came from a
		/// single server.  The RMTSRV_REG_ACTIVE_EXTN command was designed specifically for the
		/// RBPRMTSRVR server and its multi-server connections mode of operation. It contains activity
		/// information allowing it to present an subset of the list of active calls to the calling serverw.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RMTSRV_REG_ACTIVE_EXTN
		{
			/// <summary>
			/// Fields are ordered PPID, phone, then device type; the intended wire layout is 4 + 30
			/// + 4 bytes.
			/// </summary>
			public UInt32 PPID;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ)]
			public string Phone;

			/// <summary>
			/// Holds one of the MSG_* device-type constants defined above.
			/// </summary>
			public UInt32 ActiveDeviceType;	// MSG_REMOTE_IP_PHONE, MSG_REMOTE_ANALOG_PHONE, etc.
		}

		/// <summary>
		/// A command used by the RBPRMTSRVR server to allow multiple CT servers to connect
		/// to the RBPCTI2 server and have their output processed as though it came from a
		/// single server.  The RMTSRV_REG_RTP_RAM_PACKET command was designed specifically for the
		/// RBPRMTSRVR server and its multi-server connections mode of operation.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RMTSRV_REG_RTP_RAM_PACKET
		{
			public UInt32			    CTIServerID;
            /// <summary>
            /// Counts devices, not ports.
            /// </summary>
            public uint                 NumDevices;       // The number of DEVICES, not ports, 
		}


		/// <summary>
		/// Call Details (General Command).
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_TURRET
		{
			/// <summary>
			/// The IP is a packed 4-byte value. The MAC string is 18 bytes, leaving 17 usable
			/// characters.
			/// </summary>
			public UInt32	TurretIP;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_TURRET_MAC_SZ )]
			public string	TurretMAC;
			public UInt32	CallID;
			public UInt32	ConfID;
			[MarshalAs( UnmanagedType.I1 )]
			public Boolean	RecordRTP;
			[MarshalAs( UnmanagedType.I1 )]
			public Boolean	LockCallDirection;
			public UInt32 	EventFamily;
			public UInt32 	CallEventType;
			public UInt32 	ConfEventType;
			/// <summary>
			/// Only the first NumAssociatedCalls entries of RecPort and AssociatedCallID are
			/// meaningful. Each array is always marshalled at its full 16 entries, and both arrays
			/// must hold exactly 16 elements when marshalled out.
			/// </summary>
			public UInt32	NumAssociatedCalls;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = CTI_TURRET_MAX_CALLS )]
			public UInt32[]	RecPort;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = CTI_TURRET_MAX_CALLS )]
			public Int32[]	AssociatedCallID;
			public UInt32   NumDBFields;    // Number of DB fields in the packet.

		}

		/// <summary>
		/// Header of a Motorola resources packet.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_MOTOROLA_RESOURCES
		{
			// The resources follow on in a variable length array, code expects know how to cast this header class onto worksheets full of resources.
			public UInt32			NumResources;			// The number of resources that follow.
		}

		/// <summary>
		/// A single Motorola resource.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_MOTOROLA_RESOURCE_INFO
		{
			/// <summary>
			/// Each resource record is 4 + 4 + 50 = 58 bytes and follows the NumResources header
			/// with no padding.
			/// </summary>
			public UInt32			ResourceType;
			public UInt32			ResourceID;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_MAX_RESOURCE_ALIAS_SIZE )]
			public string			Alias;
		}

        /// <summary>
        /// Seven 4-byte identifiers followed by the DB field count: 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_MOTOROLA_CALL_DETAILS
        {
            public UInt32	AIS_ID;
            public UInt32	DeviceID;
            public UInt32	CallType;
            public UInt32	CallHandleTarget;
            public UInt32	CallHandle1;
            public UInt32	CallHandle2;
            public UInt32	CallHandle3;
            public UInt32   NumDBFields;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_MOTOROLA_CALL
        {
            public CTICMD_MOTOROLA_CALL_DETAILS Details;
        }

        /// <summary>
        /// A command used by the Solidus ALCATEL CTI processor to setup details for
        /// a RBPBARGER server.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_ALARM_EVENT
        {
            public UInt32 AlarmID;
            public UInt32 AlarmParam;
            public UInt32 NumAlarmStrings;

            /// <summary>
            /// A fixed 150-byte block, always sent whole. The array must have exactly 150 elements
            /// when marshalled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CTICmds.CTI_EXTRA_INFO_SZ)]
            public Byte[] AlarmExtraInfo;

            public UInt32 EventID;
            public UInt32 EventType;
            public UInt32 EventParam;
            public UInt32 NumEventStrings;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CTICmds.CTI_EXTRA_INFO_SZ)]
            public Byte[] EventExtraInfo;
        }

		/// <summary>
		/// Changed to support extended ALI database integration.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_ALI_DETAILS
		{
			/// <summary>
			/// Counts the database fields that follow, like NumDBFields elsewhere.
			/// </summary>
			public UInt32			NoDBFields;
		}

		/// Version 3 Database Field Types.
		//
		/// Database Field Description structure.
		/// This structure is used by both the Full and Descriptive Database Field information commands.

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_DBDESCFIELD
		{
			public UInt32   RecEnum;
			public UInt32   RecType;
			public UInt32   Length;
			/// <summary>
			/// These use UnmanagedType.Bool, so each takes 4 bytes, unlike the I1 flags in other
			/// structures. The record is 28 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public Boolean  Invisible;
			[MarshalAs(UnmanagedType.Bool)]
			public Boolean  Indexed;
			public UInt32   IndexLen;
			public UInt32   Combined;
		}

		/// <summary>
		/// Database field header, followed by Length bytes of data.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_DBFIELD
		{
			/// <summary>
			/// Each field header is 8 bytes and is followed immediately by Length bytes of data.
			/// The next header starts at 8 + Length past this one, so a reader must stay within the
			/// enclosing message length.
			/// </summary>
			public UInt32   DBEnum;
			public UInt32   Length;
		}

		/// <summary>
		/// The struct sent by the CTISvrALIUDP to update the ALI databvase.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_ANIALI_DBFIELD
		{
			/// <summary>
			/// A 4-byte enum and a 4-byte state: 8 bytes per entry.
			/// </summary>
			[MarshalAs(UnmanagedType.U4)]
			public uint DBEnum;
			[MarshalAs(UnmanagedType.U4)]
			public uint State;
		}

		/// <summary>
		/// Struct sent by a CTI Server to the RBPCTI7 Server to annotate calls with a set fo database fields
		/// The database fields will have the format ID(4 bytes)|LENGTH(2 bytes)|DATA(LENGTH bytes)
		/// The total number of bytes will be NumberOfDBFields bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct CTICMD_ANNOTATE_CALLS_BY_CISCO_CALL_ID
		{
			/// <summary>
			/// The 64-bit Cisco call ID is followed by the byte count of the fields that follow.
			/// That field is a byte total, not a record count.
			/// </summary>
			public UInt64 CiscoCallID;
			// The total size of the database fields following this header.
			public UInt32 NumberOfDBFields;
		}

        /// <summary>
        /// A command to used the CTI Servers and the EKISA+ RBPLMSVR CTI server to advise the
        /// CTI Engine of their status.  This info is then presented to the user via the 
        /// RBPMFCTRL application.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RECORDABLE_ITEM_INFO
        {
            public UInt32    ItemID;

            /// <summary>
            /// RECORDABLE_ITEM_STATE and DETAILED_CONFIGURATION are marshalled at their underlying
            /// enum size. Changing either one's underlying type changes this layout.
            /// </summary>
            public RECORDABLE_ITEM_STATE ItemState;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_RECITEMTEXT_SZ)]
            public string    ItemText;

            public DETAILED_CONFIGURATION ulCanBeConfigured;

            public UInt32    ulPPID;		// The Logical PPID, as used by Navigator.
        }

        /// <summary>
        /// RTP Channel Open Command.
        /// 
        /// A command issued by the RAM Protocol Handler to advise the RAM RTP Source 
        /// of the open channels and start listening on them.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RTP_CHANNEL_OPEN
        {
            /// <summary>
            /// Channel names take 21 bytes, so 20 usable characters, followed by two 16-bit ports.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RTP_CHANNEL_SIZE)]
            public String	Channel;
            /// <summary>
            /// Ports are UInt16 here but UInt32 in CTICMD_PORT and CTICMD_PORT_CHANGE.
            /// </summary>
            public UInt16	LocalPartyPort;
            public UInt16	RemotePartyPort;
        }

        /// <summary>
        /// RTP Channel Close Command.
        /// 
        /// A command issued by the RAM Protocol Handler to advise the RAM RTP Source
        /// of the CT Server server connection lost, so the ports that are no longer used, 
        /// no longer have RTP referred to them or Dummy RTP generated for them.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RTP_CHANNEL_CLOSE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RTP_CHANNEL_SIZE)]
            public String Channel;
        }

        /// <summary>
        /// An RTP port.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_PORT
        {
            public UInt32   RTPPort;
        }

        /// <summary>
        /// A change of RTP port.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_PORT_CHANGE
        {
            public UInt32   OldPort;
            public UInt32   NewPort;
        }

        /// <summary>
        /// Tells the CTI server of its licensing status.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_LICENSE_INFO
        {
            /// <summary>
            /// A nonzero value is the licensed case when it is read as a flag.
            /// </summary>
            public UInt32   Licensed;
            
            public UInt32   LicenseInfo1;
            
            public UInt32   LicenseInfo2;
        }

        /// <summary>
        /// Configures the CT server with its extensions.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CONFIG_EXTENSIONS
        {
            /// <summary>
            /// The CTICMD_EXTN_DATA records follow, 32 bytes each (30 + 1 + 1).
            /// </summary>
            public UInt32   NumExtns;
        }

		/// <summary>
		/// Header for the resource assignments configured on the CT server.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CONFIG_RESOURCE_ASSIGNMENTS
		{
			/// <summary>
			/// The CTICMD_RESOURCE_ASSIGNMENT records follow, 17 bytes each (4 * 4 + 1).
			/// </summary>
			public UInt32   NumAssignments;
		}

		/// <summary>
		/// NSS2 Packet.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_RESOURCE_ASSIGNMENT
		{
			public UInt32	ResourceType;
			public UInt32	ResourceID;
			public UInt32	DeviceID;
            public UInt32   RecordState;
			[MarshalAs(UnmanagedType.I1)]
			public bool		bCritical;
		}

		/// <summary>
		/// Command used to report to CT servers that they have been or have not been updated from a search.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_UPDATE_RESULT
		{
			/// <summary>
			/// A 32-bit call ID followed by a CTI_RESULT_CODE, where zero means success.
			/// </summary>
			public UInt32   CTICallID;
			public CTI_RESULT_CODE ResultCode;
		}

		/// <summary>
		/// Creates a call without audio on a device.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CREATE_NON_AUDIO_CALL
		{
			/// <summary>
			/// NumberOfDatabaseFields records follow. The reply is CTI_UPDATE_RESULT.
			/// </summary>
			public UInt32   CTICallID;
			public UInt32   DeviceID;
			public UInt32   NumberOfDatabaseFields;
		}

		/// <summary>
		/// Tells the CTI Server to terminate and optionally restart.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_RECORDER_SHUTDOWN
		{
			/// <summary>
			/// A single byte. Nonzero asks for a restart after shutdown.
			/// </summary>
			[MarshalAs(UnmanagedType.I1)]
			public bool	Restart;
		}

		/// <summary>
		/// Tells all CT Servers if there are alarms.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CRITICAL_ALARMS
		{
			[MarshalAs(UnmanagedType.I1)]
			public bool	AlarmsActive;
		}

        /// <summary>
        /// Tells all CT Servers if there are alarms.
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RECSTATUS
        {
            [MarshalAs(UnmanagedType.I1)]
            public bool	CriticalAlarmActive;
            [MarshalAs(UnmanagedType.I1)]
            public bool	AlertAlarmActive;
        }

		/// <summary>
		/// Tells the CT Server not to record a specified channel.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_SUPPRESS_EXTN
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTICmds.CTI_EXTN_NAME_SZ)] 
			public string Extn;		// The extension
			/// <summary>
			/// Use 1 to start suppression and 2 to end it. Zero is not a defined action.
			/// </summary>
			public CTI_SUPPRESSION_ACTION Action;		// Start or kill audio
			public UInt32 DeleteAudio;	// There used to be a DeleteRecordings flag, but we no longer use it after SignalBase.
		}

		/// <summary>
		/// Tells the CT Server not to record a specified channel.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_SUPPRESS_LOGICAL_CHANNEL
		{
			public UInt32 LogicalChannel;	// The LC
			public CTI_SUPPRESSION_ACTION Action;		// Start or kill audio
			public UInt32 DeleteAudio;			// There used to be a DeleteRecordings flag, but we no longer use it after SignalBase.
		}

		/// <summary>
		/// Tells the CT Server not to record a specified channel.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALL_SUPPRESS_AGENT_ID
		{
			/// <summary>
			/// Agent IDs take 50 bytes, so 49 usable characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = CTI_MAX_AGENT_ID_SIZE )]
			public string AgentID;		// The extension
			public CTI_SUPPRESSION_ACTION Action;		// Start or kill audio
			public UInt32 DeleteAudio;	// There used to be a DeleteRecordings flag, but we no longer use it after SignalBase.
		}

        /// <summary>
        /// Change ItegrationState
        /// </summary>
        //
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CHANGE_ACTIVE_STATE
        {
            public CTI_ACTIVE_STATE NewState;   //The new state the dictative is changing to
        }

		#region New Structures

		/// <summary>
		/// The CTI Header used by the CTI Only Server.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_HEADER_CTIONLY
		{
			/// <summary>
			/// Only 2 bytes, unlike the 4-byte CTI_SERVER_TYPE, so a type value must fit in 16 bits
			/// when sent here.
			/// </summary>
			public UInt16 ServerType;
		}

		/// <summary>
		/// Declares a new device that should be recorded.
		/// </summary>
		//
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_REGISTER_CTI_ONLY_DEVICE
		{
			/// <summary>
			/// 2 + 40 = 42 bytes, with the text limited to 39 characters.
			/// </summary>
			public CTICMD_HEADER_CTIONLY CTIOnlyHeader;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_RECITEMTEXT_SZ )]
			public string	ItemText;		// Context
		}

		#endregion New Structures

        #region CD Segmentation

        /// <summary>
        /// Segmentation Source Commands.
        /// </summary>
        //
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct INTCMD_END_ALL_GENERIC_CTI_CALLS
		{
			/// <summary>
			/// Identifies which server's calls to end.
			/// </summary>
			public UInt32 ctiServerID;
		}

		/// <summary>
		/// This command is used to change the maximum duration of a call before segmentation.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_MAX_SEGMENT_LENGTH_RESPONSE
		{
			/// <summary>
			/// The length is expressed in milliseconds.
			/// </summary>
			public UInt32 MaxLength;
		}

		/// <summary>
		/// Updates a Call Vision call with database fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CALLVISION_UPDATE
		{
			/// <summary>
			/// A 32-bit Call Vision call ID followed by the count of DB fields that come after it.
			/// </summary>
			public UInt32 CallVisionCallID;
			public UInt32   NumDBFields;    // Number of DB fields in the packet.
		}

		/// <summary>
		/// Channel name for an extension on a Call Vision server.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_CHANNEL_NAME_CALLVISION_EXTN
		{
			public UInt32 DeviceID;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_EXTN_NAME_SZ )]
			public string	Extension;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = CTI_CHAN_NAME_SZ )]
			public string	ChannelName;
		}

		/// <summary>
		/// Each range string is 17 bytes, equal to CTI_EDANDT_SZ. Marshalling keeps room for the
		/// terminator, so at most 16 characters are sent.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_TIME_RANGE_UPDATE
		{
			public UInt32		CTICallID;
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 17 )]
			public string		StartRange;         // YYYY/MM/DD HH:MM:SS
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 17 )]
			public string		EndRange;           // YYYY/MM/DD HH:MM:SS
			/// <summary>
			/// Durations are in milliseconds.
			/// </summary>
			public	UInt32		MinDuration;        // Minumum length in ms
			public	UInt32		MaxDuration;        // Maximum length in ms
			/// <summary>
			/// The search fields come first, followed by the update fields. The two counts tell a
			/// reader where one group ends.
			/// </summary>
			public UInt32		NumSearchDBFields;    // Number of DB fields in the packet, Is the search criteria Generic DB.
			public UInt32		NumUpdateDBFields;    // Number of DB fields in the packet,   This is the updated info for the call, if it is must be deferred until the end of the call.

		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CTICMD_TIME_RANGE_UPDATE_MOBILE
		{
			public CTICMD_TIME_RANGE_UPDATE	TimeRangeUpdate;
			/// <summary>
			/// Placed after the embedded time-range structure, so the mobile form starts with the
			/// same bytes as CTICMD_TIME_RANGE_UPDATE.
			/// </summary>
			public UInt32				MaxDigits;
				
		}

		#endregion CD Segmentation
        #endregion Structures
    }
}

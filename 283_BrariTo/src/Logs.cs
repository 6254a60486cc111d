/*
 * Defines the numeric codes that identify log entries and alarms, as compile-time integer
 * constants plus two small enums. The codes fall into four log families (user, fault,
 * configuration and alert) and a separate alarm numbering. Each log family restarts at 1, so one
 * number names a different event in each family, and a code means nothing definite unless
 * something that names its family, such as a LOG_TYPE value, travels with it. Alarm codes use
 * their own scale: a lower block starting at 1, and a second block from 1001 upward placed after
 * CRITICAL_ALARMS at 1000. The numbers carry no arithmetic link between a log code and the alarm
 * constant of the same name, so any pairing has to be listed explicitly.
 */
namespace BrariTo
{
    /// <summary>
    /// The class is static, so it holds only constants and nested enums and can never be
    /// instantiated; callers reach members as Logs.NAME or Logs.LOG_TYPE.X. Because every numeric
    /// member is a const, the C# compiler copies its value into each assembly that references it.
    /// Changing a number here therefore has no effect on an already built consumer until that
    /// consumer is rebuilt.
    /// </summary>
    public static class Logs
    {
        /// <summary>
        /// Selects the log family. Its member names line up with the LOG_FAULT_, LOG_CONFIG_,
        /// LOG_USER_ and LOG_ALERT_ prefixes of the constants below, although the enum's order
        /// (fault, configuration, user, alert) differs from the order of the constant blocks (user,
        /// fault, configuration, alert). The explicit values run from 0 to 4.
        /// </summary>
        public enum LOG_TYPE
        {
            /// <summary>
            /// Because this member is zero, it is the value an uninitialised LOG_TYPE field or
            /// default(LOG_TYPE) holds. Unlike the four members that follow, it has no constant
            /// family of its own below.
            /// </summary>
            LT_ALL = 0,
            LT_FAULT = 1,
            LT_CONFIGURATION = 2,
            LT_USER = 3,
            LT_ALERT = 4,

            /// <summary>
            /// Has no explicit value, so C# gives it one more than LT_ALERT, which makes it 5. That
            /// equals the count of members before it (0 through 4), so it works as an exclusive
            /// upper bound: a loop from LT_ALL while below MAX_LOG_TYPE visits all five. A cast
            /// such as (LOG_TYPE)7 still compiles and runs without error, because enum casts do not
            /// check range, so comparing against this member is the only check the enum itself
            /// offers.
            /// </summary>
            MAX_LOG_TYPE
        };
    
        /// <summary>
        /// Describes the kind of payload an entry carries, separately from the family that LOG_TYPE
        /// gives. The values run from 0 to 2 and there is no MAX-style member, so there is no
        /// built-in bound to check against. The trailing comma after LET_TEXT is accepted by C# and
        /// adds no member.
        /// </summary>
        public enum LOG_ENTRY_TYPES
        {
            /// <summary>
            /// Zero, so default(LOG_ENTRY_TYPES) and any unset field of this type read as LET_NONE
            /// rather than as either of the two string kinds.
            /// </summary>
            LET_NONE = 0,
            LET_DATA = 1, //a string default entry
            LET_TEXT = 2, //a string default entry does not need to be translated, contains English text.

        };
        /// <summary>
        /// User-family codes start here and run from 1 to 144. They are not a dense range: 11, 38,
        /// 49, 50, 62, 72, 108 and 109 have no name in this family. The value 1 is shared with
        /// LOG_FAULT_DRIVER_FAILURE, LOG_CONFIG_USER_DELETED, LOG_ALERT_NEW_ARCHIVE_DRIVE and
        /// ALARM_ALERT_NEARLY_FULL. As a result, a C# switch that mixes case labels from two
        /// families fails to compile wherever their values collide.
        /// </summary>
        public const int LOG_USER_SYSTEM_STARTED                     = (1);
        public const int LOG_USER_SYSTEM_SHUTDOWN                    = (2);
        public const int LOG_USER_SYSTEM_UNCONTROLLED_SHUTDOWN       = (3);
        public const int LOG_USER_LOGGED_IN                          = (4);
        public const int LOG_USER_LOGGED_OUT                         = (5);
        public const int LOG_USER_SESSION_EXPIRED                    = (6);
        public const int LOG_USER_RECORDER_SHUTDOWN                  = (7);
        public const int LOG_USER_FORCED_OUT                         = (8);
        public const int LOG_USER_RECORDER_RESTART                   = (9);
        public const int LOG_USER_REPLAY_REQUEST                     = (10);
        /// <summary>
        /// The value 11 is skipped between LOG_USER_REPLAY_REQUEST (10) and this constant (12).
        /// Code that walks user codes upward from 1 therefore meets a number that has no name here.
        /// </summary>
        public const int LOG_USER_LIVE_ACQUIRE_REQUEST               = (12);
        public const int LOG_USER_RECORDER_NO_LONGER_FULL            = (13);
        public const int LOG_USER_ARCHIVE_STARTED                    = (14);
        public const int LOG_USER_ARCHIVE_RESUMED                    = (15);
        public const int LOG_USER_REPLAY_MEDIA_LOADED                = (16);
        public const int LOG_USER_ARCHIVE_MEDIA_LOADED               = (17);
        public const int LOG_USER_ARCHIVE_MEDIA_LOAD_UNK             = (18);
        public const int LOG_USER_REPLAY_QUEUE_FULL                  = (19);
        public const int LOG_USER_CALLSTORE_ACCESS_OK                = (20);
        public const int LOG_USER_RESET_DSPS                         = (21);
        public const int LOG_USER_RAM_CONNECTED                      = (22);
        public const int LOG_USER_DALSALOR_COMM_RECOVERED                 = (23);
        public const int LOG_USER_DALSALOR_BACK_TO_MAINS                  = (24);
        public const int LOG_USER_RAM_OK                             = (25);
        public const int LOG_USER_WEMULATOR_OK                       = (26);
        public const int LOG_USER_TIMEOUT_SET                        = (27);
        public const int LOG_USER_LOAD_REQUESTED                     = (28);
        public const int LOG_USER_WEMULATOR_CONNECTED                = (29);
        public const int LOG_USER_DRIVE_CLEANED                      = (30);
        public const int LOG_USER_RBINTERFACE_OK                     = (31);
        public const int LOG_USER_ALARM_ADDED                        = (32);
        public const int LOG_USER_ALARM_CLEARED                      = (33);
        public const int LOG_USER_RECOVER_MEDIA_LOADED               = (34);
        public const int LOG_USER_LOAD_REPLAY                        = (35);
        public const int LOG_USER_LOAD_ARCHIVE                       = (36);
        public const int LOG_USER_LICENSING_OK                       = (37);
        /// <summary>
        /// The value 38 has no user-family name; numbering jumps from LOG_USER_LICENSING_OK at 37
        /// to this constant at 39.
        /// </summary>
        public const int LOG_USER_RCOVERED_SNTP_SYNC                 = (39);
        public const int LOG_USER_DUPLICATION_MEDIA_LOADED           = (40);
        public const int LOG_USER_MEDIA_DUPLICATION_STARTED          = (41);
        /// <summary>
        /// This is 42, well away from the plain LOG_USER_REPLAY_REQUEST at 10. The analogue and
        /// non-analogue forms of a request therefore cannot be told apart by a fixed offset.
        /// </summary>
        public const int LOG_USER_ANALOGUE_REPLAY_REQUEST            = (42);
        public const int LOG_USER_ANALOGUE_LIVE_ACQUIRE_REQUEST      = (43);
        public const int LOG_USER_RESUMED_STANDBY                    = (44);
        public const int LOG_USER_RESUMING_STANDBY                   = (45);
        public const int LOG_USER_PARALLEL_MASTER_CONNECTED          = (46);
        public const int LOG_USER_PARALLEL_SLAVE_CONNECTED           = (47);
        public const int LOG_USER_PARALLEL_SLAVE_OK                  = (48);
        /// <summary>
        /// The values 49 and 50 are unnamed in the user family; numbering resumes at 51 after
        /// LOG_USER_PARALLEL_SLAVE_OK at 48.
        /// </summary>
        public const int LOG_USER_FLEXLM_OK                          = (51);
        public const int LOG_USER_FLEXLM_CONNECTED                   = (52);
        /// <summary>
        /// The bus codes come in master/slave pairs, with the master value odd and the slave value
        /// one higher: 53/54 connected, 55/56 OK, 57/58 reconfigured. This is a property of these
        /// literal values, not something the compiler keeps.
        /// </summary>
        public const int LOG_USER_BUS_CONNECTED_TO_MASTER            = (53);
        public const int LOG_USER_BUS_CONNECTED_TO_SLAVE             = (54);
        public const int LOG_USER_BUS_MASTER_OK                      = (55);
        public const int LOG_USER_BUS_SLAVE_OK                       = (56);
        public const int LOG_USER_BUS_MASTER_RECONFIGURED            = (57);
        public const int LOG_USER_BUS_SLAVE_RECONFIGURED             = (58);
        public const int LOG_USER_ARCHIVE_MEDIA_LOAD_BLANK           = (59);
        public const int LOG_USER_DOWNLOADS_EMPTIED                  = (60);
        public const int LOG_USER_LINK_OK                            = (61);
        /// <summary>
        /// The value 62 is skipped; LOG_USER_LINK_OK is 61 and this slot-loaded code is 63.
        /// </summary>
        public const int LOG_USER_AUTOLOADER_SLOT_LOADED             = (63);
        public const int LOG_USER_AUTOLOADER_UNCONTROLLED_STOP       = (64);
        public const int LOG_USER_PASSWORD_CHANGED                   = (65);
        public const int LOG_USER_LANGUAGE_CHANGED                   = (66);
        public const int LOG_USER_SEARCH_DIRECTION_CHANGED           = (67); //not used
        public const int LOG_USER_SAVE_SEARCH_CRITERIA               = (68);
        public const int LOG_USER_FORGET_SEARCH_CRITERIA             = (69);
        public const int LOG_USER_REPLAY_TO_LAN_SETTINGS             = (70);
        public const int LOG_USER_REPLAY_TO_PHONE_SETTINGS           = (71);
        /// <summary>
        /// The value 72 has no user-family name. The LOGI server and recorder codes that follow
        /// occupy 73 to 78, with the server codes (73 to 75) coming before the recorder codes (77,
        /// 78) and the disconnect code at 76 between them.
        /// </summary>
        public const int LOG_USER_LOGI_SERVER_NOT_FOUND              = (73);
        public const int LOG_USER_LOGI_SERVER_NO_CHANGES             = (74);
        public const int LOG_USER_LOGI_SERVER_AUTHENTICATION_OK      = (75);
        public const int LOG_USER_LOGI_DISCONNECTED                  = (76);
        public const int LOG_USER_LOGI_RECORDER_NOT_FOUND            = (77);
        public const int LOG_USER_LOGI_RECORDER_NO_CHANGES           = (78);
        /// <summary>
        /// The replay-request variants are spread out rather than adjacent. The base request is 10,
        /// this one is 79, and the EXT2 and EXT3 forms are 90 and 91; the analogue forms likewise
        /// sit at 42, 80, 92 and 93. A test meant to match every variant has to list each value,
        /// since no offset or range covers them all.
        /// </summary>
        public const int LOG_USER_REPLAY_REQUEST_EXT                 = (79);
        public const int LOG_USER_ANALOGUE_REPLAY_REQUEST_EXT        = (80);
        public const int LOG_USER_NOW_SENDING_NOTIFICATIONS          = (81);
        public const int LOG_USER_VR_CHANNELS_MAPPED                 = (82);
        /// <summary>
        /// The archive eject and load codes run from 83 to 87 in the user family. They are distinct
        /// from LOG_USER_LOAD_REPLAY (35) and LOG_USER_LOAD_ARCHIVE (36) earlier, which have
        /// similar names but different numbers.
        /// </summary>
        public const int LOG_USER_ARCHIVE_EJECT                      = (83);
        public const int LOG_USER_ARCHIVE_LOAD_OVERWRITE             = (84);
        public const int LOG_USER_ARCHIVE_LOAD_DUPLICATE             = (85);
        public const int LOG_USER_ARCHIVE_LOAD_REPLAY                = (86);
        public const int LOG_USER_ARCHIVE_LOAD_RECOVER               = (87);
        public const int LOG_USER_ARCHIVE_AUTOLOADER_START           = (88);
        public const int LOG_USER_ARCHIVE_AUTOLOADER_STOP            = (89);
        public const int LOG_USER_REPLAY_REQUEST_EXT2                = (90);
        public const int LOG_USER_REPLAY_REQUEST_EXT3                = (91);
        public const int LOG_USER_ANALOGUE_REPLAY_REQUEST_EXT2       = (92);
        public const int LOG_USER_ANALOGUE_REPLAY_REQUEST_EXT3       = (93);
        public const int LOG_USER_LASTCALL_SEARCH_RESULTS            = (94);
        /// <summary>
        /// The cleared codes 95 and 96 belong to the user family. The raise codes of the same name,
        /// LOG_FAULT_LOSMF_ALARM and LOG_FAULT_LOCRC_ALARM, are 75 and 76 in the fault family. The
        /// raise and the clear of one condition therefore differ both in number and in family.
        /// </summary>
        public const int LOG_USER_LOSMF_ALARM_CLEARED                = (95);
        public const int LOG_USER_LOCRC_ALARM_CLEARED                = (96);
        /// <summary>
        /// This is 97 in the user family. The raise code of the same name is LOG_ALERT_RAI_ALARM at
        /// 109 in the alert family, and ALARM_ALERT_RAI_ALARM is 82, so the three related names
        /// carry three unrelated numbers.
        /// </summary>
        public const int LOG_USER_RAI_ALARM_CLEARED                  = (97);
        /// <summary>
        /// This is 98 here; LOG_CONFIG_BAUD_RATE_CHANGED is 186, LOG_ALERT_BAUD_RATE_ERROR is 114
        /// and ALARM_ALERT_BAUD_RATE_ERROR is 87.
        /// </summary>
        public const int LOG_USER_BAUD_RATE_OK                       = (98);
        public const int LOG_USER_DATA_NOW_RECEIVED                  = (99);
        public const int LOG_USER_ANNOTCONF_CHANGE                   = (100);
        public const int LOG_USER_SILENCE_ALARM_ATTEMPTED            = (101);
        public const int LOG_USER_CALLSTORE_DB_REBUILD               = (102);
        public const int LOG_USER_CALLSTORE_DB_UPDATE                = (103);
        /// <summary>
        /// This is a separate code from LOG_USER_LOGGED_IN at 4. A filter on 4 does not match
        /// entries written with 104, and a filter on 104 does not match entries written with 4.
        /// </summary>
        public const int LOG_USER_LOGGED_IN_2                        = (104);    //simply records that the user has logged in
        public const int LOG_USER_NGX_LOS_CLEARED                    = (105);
        public const int LOG_USER_RIC_OK                             = (106);
        public const int LOG_USER_RIC_CONNECTED                      = (107);
        /// <summary>
        /// The values 108 and 109 are unnamed in the user family; numbering resumes at 110 after
        /// LOG_USER_RIC_CONNECTED at 107.
        /// </summary>
        public const int LOG_USER_CTISERVER_EVENTS_RESUMED           = (110);
        public const int LOG_USER_FAILOVER_RECOVERED                 = (111);
        public const int LOG_USER_CALL_RECORDING_RESUMED             = (112);
        public const int LOG_USER_CTISERVER_OK                       = (113);
        public const int LOG_USER_CHANGING_SIP_REGISTRATION_MODE     = (114);
        public const int LOG_USER_REMOVING_SIP_DOMAINS               = (115);
        /// <summary>
        /// The unset code is 116 in the user family, while the set code of the same name is
        /// LOG_ALERT_RAM_DIAGS_MODE_SET at 133 in the alert family, and its alarm constant is 105.
        /// </summary>
        public const int LOG_USER_RAM_DIAGS_MODE_UNSET               = (116);
        public const int LOG_USER_NAS_CONNECT                        = (117);
        public const int LOG_USER_NAS_DISCONNECT                     = (118);
        public const int LOG_USER_NAS_FREE_SPACE_OK                  = (119);
        public const int LOG_USER_NAS_FILE_ACCESS_OK                 = (120);
        public const int LOG_USER_RESUME_STANDBY_MASTER_UPDATE       = (121);
        public const int LOG_USER_RESUME_STANDBY_SLAVE_UPDATE        = (122);
        public const int LOG_USER_CHANGE_CHANNEL_DETECTION_MODE      = (123);
        public const int LOG_USER_MLS_CONNECTED                      = (124);
        /// <summary>
        /// This is 125 here. The opposite condition by name, LOG_ALERT_NAS_NEARLY_FULL, is 164 in
        /// the alert family, and ALARM_ALERT_NAS_NEARLY_FULL is 119.
        /// </summary>
        public const int LOG_USER_NAS_NOT_NEARLY_FULL                = (125);
        public const int LOG_USER_CTI_SERVER_MESSAGES_RETURNED       = (126);
        public const int LOG_USER_CTI_SERVER_CLOCK_DRIFT_OK          = (127);
        /// <summary>
        /// The four cleared codes at 128 to 131 sit in the user family. The alert codes of matching
        /// name are LOG_ALERT_NO_CALLS 175, LOG_ALERT_CONSTANT_CALL 176, LOG_ALERT_NO_CTI_CALLS 180
        /// and LOG_ALERT_CONSTANT_CTI_CALL 181, and their alarm constants are 129, 130, 135 and
        /// 136.
        /// </summary>
        public const int LOG_USER_NO_CALLS_CLEARED                   = (128);
        public const int LOG_USER_CONSTANT_CALL_CLEARED              = (129);
        public const int LOG_USER_NO_CTI_CALLS_CLEARED               = (130);
        public const int LOG_USER_CONSTANT_CTI_CALL_CLEARED          = (131);
        /// <summary>
        /// The connect-OK codes at 132 to 135 have alert-family names ending in LOST at 182 to 185.
        /// Across the first three pairs the alert value is exactly 50 above the user value; for
        /// example 133 corresponds to 183.
        /// </summary>
        public const int LOG_USER_CENTRICITY_CTI_CONNECT_OK          = (132);
        public const int LOG_USER_CTISERVER_CONNECT_OK_2             = (133);
        public const int LOG_USER_CTISERVER_REMOTE_CONNECT_OK_2      = (134);
        public const int LOG_USER_CTISERVER_SOURCE_CONNECT_OK        = (135);
        public const int LOG_USER_NAS_CALLSAFE_ACCESS_OK             = (136);
        /// <summary>
        /// The lock and unlock requests take a suffix from 1 to 4. The values follow lock request n
        /// = 136 + n and unlock request n = 140 + n, so suffix 3 gives 139 and 143. This holds only
        /// for these literals, not for anything computed.
        /// </summary>
        public const int LOG_USER_CALLSAFE_LOCK_REQUEST_1            = (137);
        public const int LOG_USER_CALLSAFE_LOCK_REQUEST_2            = (138);
        public const int LOG_USER_CALLSAFE_LOCK_REQUEST_3            = (139);
        public const int LOG_USER_CALLSAFE_LOCK_REQUEST_4            = (140);
        public const int LOG_USER_CALLSAFE_UNLOCK_REQUEST_1          = (141);
        public const int LOG_USER_CALLSAFE_UNLOCK_REQUEST_2          = (142);
        public const int LOG_USER_CALLSAFE_UNLOCK_REQUEST_3          = (143);
        /// <summary>
        /// At 144, this is the highest value in the user family. The fault family that follows
        /// restarts at 1.
        /// </summary>
        public const int LOG_USER_CALLSAFE_UNLOCK_REQUEST_4          = (144);

        /// <summary>
        /// Fault-family codes restart at 1 and reach 120. Missing from the range are 6 to 8, 12,
        /// 25, 45 to 53, 63, 64 and 85 to 88. Many names here have an ALARM_FAULT_ or ALARM_ALERT_
        /// constant of the same suffix further down, but with another number; for example this code
        /// is 1, while ALARM_FAULT_DRIVER_FAILURE is 1004.
        /// </summary>
        public const int LOG_FAULT_DRIVER_FAILURE                    = (1);
        public const int LOG_FAULT_NO_DRIVER                         = (2);
        public const int LOG_FAULT_HA_FAILURE                        = (3);
        public const int LOG_FAULT_ARCHIVE_DRIVE_GONE                = (4);
        public const int LOG_FAULT_FAILED_TO_EJECT                   = (5);
        /// <summary>
        /// The values 6, 7 and 8 are unnamed here. This code is 9, but ALARM_FAULT_NO_SPACE_FOR_DB
        /// is 6, in the lower alarm block. Compare LOG_FAULT_DRIVER_FAILURE, whose alarm is in the
        /// block above 1000: alarms of the same prefix are split across both blocks.
        /// </summary>
        public const int LOG_FAULT_NO_SPACE_FOR_DB                   = (9);
        /// <summary>
        /// This is 10 here. ALARM_FAULT_RECORDER_FULL is 1001, the first alarm value after
        /// CRITICAL_ALARMS.
        /// </summary>
        public const int LOG_FAULT_RECORDER_FULL                     = (10);
        public const int LOG_FAULT_UNLICENSED_SYSTEM                 = (11);
        /// <summary>
        /// The value 12 is skipped; LOG_FAULT_UNLICENSED_SYSTEM is 11 and this file-write code is
        /// 13.
        /// </summary>
        public const int LOG_FAULT_FILE_WRITE                        = (13);
        public const int LOG_FAULT_MEDIA_READ                        = (14);
        public const int LOG_FAULT_MEDIA_WRITE                       = (15);
        public const int LOG_FAULT_NO_DATABASE                       = (16);
        public const int LOG_FAULT_DB_FILE_WRITE                     = (17);
        public const int LOG_FAULT_DB_FILE_READ                      = (18);
        public const int LOG_FAULT_FAILED_TO_INIT                    = (19);
        public const int LOG_FAULT_FAILED_TO_APPEND                  = (20);
        public const int LOG_FAULT_ARCHDB_ADD                        = (21);
        public const int LOG_FAULT_ARCHDB_CREATE                     = (22);
        public const int LOG_FAULT_INVALID_DRIVE                     = (23);
        public const int LOG_FAULT_NO_CALLSTORE_ACCESS               = (24); // not generated post v2.1 - shutdownstate
        //                                                                              , I beleive that this particular
        //                                                                              error is now a critcal fault
        public const int LOG_FAULT_NO_ACTIVITY_IN_MSG                = (26);
        /// <summary>
        /// The value 25 has no fault-family name. The constant just above is 26, and this one is
        /// 27.
        /// </summary>
        public const int LOG_FAULT_NO_ACTIVITY_FOR_PERIOD            = (27);
        public const int LOG_FAULT_ACTIVITY_FOR_PERIOD               = (28);
        /// <summary>
        /// This is 29 here. ALARM_FAULT_DSP_FAIL is 1011, and the alert family separately has
        /// LOG_ALERT_DSP_RESET at 81.
        /// </summary>
        public const int LOG_FAULT_DSP_FAIL                          = (29);
        public const int LOG_FAULT_RECORD_FAIL                       = (30);
        public const int LOG_FAULT_INSTALL_FAIL                      = (31);
        public const int LOG_FAULT_CARD_GONE                         = (32);
        public const int LOG_FAULT_CARD_FAILED                       = (33);
        public const int LOG_FAULT_CARD_UNMATCHED_HW                 = (34);
        public const int LOG_FAULT_ERASE_FAILED_DB                   = (35);
        public const int LOG_FAULT_ERASE_FAILED_CALL                 = (36);
        /// <summary>
        /// These three adjacent fault codes, 37, 38 and 39, land in different alarm blocks.
        /// ALARM_FAULT_DALSALOR_LOW_BATTERY is 1017 and the lost-comm alarm is 1018, but
        /// ALARM_FAULT_DALSALOR_PORT_ERROR is 20. Neighbouring log codes therefore give no hint of
        /// which alarm block a name falls in.
        /// </summary>
        public const int LOG_FAULT_DALSALOR_LOW_BATTERY                   = (37);
        public const int LOG_FAULT_DALSALOR_LOST_COMM_WHILE_ON_BATTERY    = (38);
        public const int LOG_FAULT_DALSALOR_PORT_ERROR                    = (39);
        public const int LOG_FAULT_MEDIA_FORMAT_FAILED               = (40);
        /// <summary>
        /// This is a fault-family log code (41), yet the alarm constant of the same suffix is
        /// ALARM_ALERT_JUDGING_STOPPED_ASR at 30. The FAULT or ALERT word in an alarm name does not
        /// follow the log family.
        /// </summary>
        public const int LOG_FAULT_JUDGING_STOPPED_ASR               = (41);
        /// <summary>
        /// Three adjacent faults, 42 to 44, have alarm constants in different places.
        /// ALARM_FAULT_RAM_DIED is 1019, while the WEMULATOR and RBINTERFACE alarms are
        /// ALARM_ALERT_ constants at 50 and 51.
        /// </summary>
        public const int LOG_FAULT_RAM_DIED                          = (42);
        public const int LOG_FAULT_WEMULATOR_DIED                    = (43);
        public const int LOG_FAULT_RBINTERFACE_DIED                  = (44);
        /// <summary>
        /// The values 45 to 53 are all unnamed in the fault family; this code jumps to 54. Its
        /// alarm constant is ALARM_ALERT_FLEXLM_DIED at 47.
        /// </summary>
        public const int LOG_FAULT_FLEXLM_DIED                       = (54);
        public const int LOG_FAULT_UNLICENSED_REPRODUCER             = (55);
        public const int LOG_FAULT_LINK_FAILED                       = (56);
        public const int LOG_FAULT_MOVE_MEDIA_IN                     = (57);
        public const int LOG_FAULT_MOVE_MEDIA_OUT                    = (58);
        public const int LOG_FAULT_UNWRITTEN_DB                      = (59);
        public const int LOG_FAULT_AUTOLOADER_INIT_FAILED            = (60);
        public const int LOG_FAULT_AUTOLOADER_RESUME_FAILED          = (61);
        public const int LOG_FAULT_RAM_STARTUP_ERROR                 = (62);
        /// <summary>
        /// The values 63 and 64 are skipped. This code is 65, its alarm constant
        /// ALARM_ALERT_NOT_SENDING_NOTIFICATIONS is 74, and the opposite user code
        /// LOG_USER_NOW_SENDING_NOTIFICATIONS is 81.
        /// </summary>
        public const int LOG_FAULT_NOT_SENDING_NOTIFICATIONS         = (65);
        public const int LOG_FAULT_UNMAPPED_CHANNELS                 = (66);
        public const int LOG_FAULT_DRIVE_COMMS_FAILURE               = (67);
        public const int LOG_FAULT_FATAL_DRIVE_COMMS_FAILURE         = (68);
        /// <summary>
        /// This is 69 here, while ALARM_FAULT_MAX_CALL_AGE_INVALID is 79, in the lower alarm block.
        /// </summary>
        public const int LOG_FAULT_MAX_CALL_AGE_INVALID              = (69);
        public const int LOG_FAULT_LOW_MEMORY                        = (70);
        public const int LOG_FAULT_FIRMWARE_ERROR                    = (71);
        public const int LOG_FAULT_CARD_IN_ERROR                     = (72);
        public const int LOG_FAULT_CHANNEL_RECORD_ERROR              = (73);
        public const int LOG_FAULT_DB_FAILURE                        = (74);
        public const int LOG_FAULT_LOSMF_ALARM                       = (75);
        public const int LOG_FAULT_LOCRC_ALARM                       = (76);
        /// <summary>
        /// This is 77 here; ALARM_FAULT_T1E1_RESTART_REQUIRED is 1032, above CRITICAL_ALARMS.
        /// </summary>
        public const int LOG_FAULT_T1E1_RESTART_REQUIRED             = (77);
        public const int LOG_FAULT_RECORDER_FULL_ARCHIVING           = (78);
        public const int LOG_FAULT_RECORDER_FULL_NAS                 = (79);
        public const int LOG_FAULT_NO_RADAR_DATA                     = (80);
        public const int LOG_FAULT_RADAR_BUFFER_OVERRUN              = (81);
        public const int LOG_FAULT_ARCHIVE_BAD_FIRMWARE              = (82);
        /// <summary>
        /// The suffix MEDIA_FULL appears twice among the log codes, as this fault at 83 and as
        /// LOG_ALERT_MEDIA_FULL at 13. ALARM_ALERT_MEDIA_FULL is 31. Matching on the suffix alone
        /// therefore does not identify one code.
        /// </summary>
        public const int LOG_FAULT_MEDIA_FULL                        = (83);
        public const int LOG_FAULT_END_OF_MEDIA                      = (84);
        /// <summary>
        /// The values 85 to 88 are unnamed here; the TCP/IP adapter codes resume the fault family
        /// at 89 and 90.
        /// </summary>
        public const int LOG_FAULT_NO_TCPIP_ADAPTER                  = (89);
        public const int LOG_FAULT_MULTI_TCPIP_ADAPTERS              = (90);
        /// <summary>
        /// This is 91 here. The alarm constant with the same words in another order is
        /// ALARM_NOT_FOUND_NIC at 80, and it carries neither ALERT nor FAULT in its name.
        /// </summary>
        public const int LOG_FAULT_NIC_NOT_FOUND                     = (91);
        public const int LOG_FAULT_NGX_LOS                           = (92);
        /// <summary>
        /// No alarm constant in this file carries exactly this name; the PCAP alarm above 1000 is
        /// ALARM_FAULT_PCAP_FILTER_TOO_LONG at 1039.
        /// </summary>
        public const int LOG_FAULT_PCAP_FILTER_ERROR                 = (93);
        public const int LOG_FAULT_RIC_DIED                          = (94);
        /// <summary>
        /// These two fault codes, 95 and 96, have alert-family twins,
        /// LOG_ALERT_CTISERVER_EVENTS_FAILED 155 and LOG_ALERT_CTISERVER_DIED 154. Four alarm
        /// constants share the same suffixes: ALARM_ALERT_CTISERVER_DIED 113 and EVENTS_FAILED 114,
        /// and ALARM_FAULT_CTISERVER_EVENTS_FAILED 1041 and DIED 1042.
        /// </summary>
        public const int LOG_FAULT_CTISERVER_EVENTS_FAILED           = (95);
        public const int LOG_FAULT_CTISERVER_DIED                    = (96);
        public const int LOG_FAULT_NAS_CREATE_DIR_FAILED             = (97);
        public const int LOG_FAULT_NAS_DELETE_FAILED                 = (98);
        public const int LOG_FAULT_NAS_WRITE_FAILED                  = (99);
        public const int LOG_FAULT_NAS_FOUND_WRONG_DIR               = (100);
        public const int LOG_FAULT_NAS_FILE_ACCESS_FAILED            = (101);
        public const int LOG_FAULT_NAS_IMPORT_INIT_FAILED            = (102);
        public const int LOG_FAULT_EVENT_QUEUE_HIGH                  = (103);
        /// <summary>
        /// This is 104 here, while ALARM_ALERT_CHANNEL_ERROR is 112 and sits in the lower alarm
        /// block, not among the critical ones.
        /// </summary>
        public const int LOG_FAULT_CHANNEL_ERROR                     = (104);
        public const int LOG_FAULT_MLS_DISCON                        = (105);
        public const int LOG_FAULT_NAS_UNSUPPORTED_VERSION           = (106);
        public const int LOG_FAULT_NAS_ADD_INIT_FAILED               = (107);
        public const int LOG_FAULT_NAS_WRONG_RULE                    = (108);
        public const int LOG_FAULT_NAS_WRONG_RULE_CATCHALL           = (109);
        public const int LOG_FAULT_NO_FRAME_BUFFERS                  = (110);
        /// <summary>
        /// This is 111 here. ALARM_FAULT_LIVE_ACQUIRE_BUFFERS_FULL is 131, so it carries the FAULT
        /// word yet falls below CRITICAL_ALARMS, among the ALARM_ALERT_ values.
        /// </summary>
        public const int LOG_FAULT_LIVE_ACQUIRE_BUFFERS_FULL         = (111);
        public const int LOG_FAULT_SCREEN_REC_SERVER_CONN_LOST       = (112);
        public const int LOG_FAULT_EKISA_CONFIGURATOR_CONN_LOST      = (113);
        public const int LOG_FAULT_NAS_WRONG_RULE_CALLSAFE           = (114);
        public const int LOG_FAULT_INTEL_RAID                        = (115);
        public const int LOG_FAULT_NO_RECORD_BUFFERS                 = (116);
        /// <summary>
        /// The three license codes run from 117 to 119. Only the grace and expired names have alarm
        /// constants (1051 and 1052); no alarm constant carries the FORCESHUTDOWN suffix.
        /// </summary>
        public const int LOG_FAULT_SOFTWARELICENSE_GRACE             = (117);
        public const int LOG_FAULT_SOFTWARELICENSE_EXPIRED           = (118);
        public const int LOG_FAULT_SOFTWARELICENSE_FORCESHUTDOWN     = (119);
        /// <summary>
        /// At 120, this is the highest fault-family value.
        /// ALARM_FAULT_SIEMENS_TRADING_GROUP_FAILURE is 1054, the last value in the file.
        /// </summary>
        public const int LOG_FAULT_SIEMENS_TRADING_GROUP_FAILURE     = (120);


        /// <summary>
        /// Configuration-family codes restart at 1 and reach 337, the largest log family here.
        /// Missing from the range are 58, 99 to 101, 153 to 155, 161 to 167, 211, 237 and 243 to
        /// 246. The values 222 to 225 are used by the LOG_SIP_ constants, which lack the
        /// LOG_CONFIG_ prefix.
        /// </summary>
        public const int LOG_CONFIG_USER_DELETED                     = (1);
        public const int LOG_CONFIG_USER_CREATED                     = (2);
        public const int LOG_CONFIG_USERNAME_MODIFIED                = (3);
        public const int LOG_CONFIG_USERDETAILS_MODIFIED             = (4);
        public const int LOG_CONFIG_DATETIME_CHANGE_COMPLETED        = (5);
        public const int LOG_CONFIG_IP_ADDRESS_CHANGED               = (6);
        public const int LOG_CONFIG_SUBNET_MASK_CHANGED              = (7);
        public const int LOG_CONFIG_DEFAULT_GATEWAY_CHANGED          = (8);
        public const int LOG_CONFIG_PREFERRED_DNS_CHANGED            = (9);
        public const int LOG_CONFIG_ALTERNATE_DNS_CHANGED            = (10);
        /// <summary>
        /// The create and delete codes are not in a uniform order. Default gateway is created at 11
        /// and deleted at 12, and alternate DNS is created at 13 and deleted at 14, but preferred
        /// DNS is deleted at 15 and created at 16. A rule such as "create is the lower number" does
        /// not hold for every pair.
        /// </summary>
        public const int LOG_CONFIG_DEFAULT_GATEWAY_CREATED          = (11);
        public const int LOG_CONFIG_DEFAULT_GATEWAY_DELETED          = (12);
        public const int LOG_CONFIG_ALTERNATE_DNS_CREATED            = (13);
        public const int LOG_CONFIG_ALTERNATE_DNS_DELETED            = (14);
        public const int LOG_CONFIG_PREFERRED_DNS_DELETED            = (15);
        public const int LOG_CONFIG_PREFERRED_DNS_CREATED            = (16);
        public const int LOG_CONFIG_SNMP_CHANGED                     = (17);
        public const int LOG_CONFIG_FILE_UPLOADED                    = (18);
        public const int LOG_CONFIG_FILE_UPLOAD_FAILED               = (19);
        public const int LOG_CONFIG_UPLOADS_EMPTIED                  = (20);
        public const int LOG_CONFIG_UPDATE_PREPARED                  = (21);
        public const int LOG_CONFIG_PREPARE_UPDATE_FAILED            = (22);
        public const int LOG_CONFIG_UPDATE_APPLIED                   = (23);
        public const int LOG_CONFIG_APPLY_UPDATE_FAILED              = (24);
        public const int LOG_CONFIG_APPLY_UPDATE_ABORTED             = (25);
        public const int LOG_CONFIG_LICENSE_KEY_ENTERED              = (26);
        public const int LOG_CONFIG_NEW_ARCHIVE_MODE                 = (27);
        public const int LOG_CONFIG_USER_CHANGING_ARCHIVE            = (28);
        public const int LOG_CONFIG_NETWORK_CARD_SPEED_CHANGED       = (29);
        /// <summary>
        /// The SNTP schedule codes occupy 30 to 39 in an order unrelated to the interval. BI_DAILY
        /// is 38, after the two SPECIALSKEW codes, and WEEKLY ends the run at 39. The interval
        /// cannot be derived from the number, so each code has to be handled by name.
        /// </summary>
        public const int LOG_CONFIG_SNTP_NEVER                       = (30);
        public const int LOG_CONFIG_SNTP_HOURLY                      = (31);
        public const int LOG_CONFIG_SNTP_TWO_HOURLY                  = (32);
        public const int LOG_CONFIG_SNTP_DAILY                       = (33);
        public const int LOG_CONFIG_SNTP_TWICE_DAILY                 = (34);
        public const int LOG_CONFIG_SNTP_TRI_DAILY                   = (35);
        public const int LOG_CONFIG_SNTP_SPECIALSKEW                 = (36);
        public const int LOG_CONFIG_SNTP_DAILY_SPECIALSKEW           = (37);
        public const int LOG_CONFIG_SNTP_BI_DAILY                    = (38);
        public const int LOG_CONFIG_SNTP_WEEKLY                      = (39);
        public const int LOG_CONFIG_LICENCE_ACCEPTED                 = (40);
        public const int LOG_CONFIG_LICENCE_REJECTED                 = (41);
        public const int LOG_CONFIG_ROVING_MODE_ON                   = (42);
        public const int LOG_CONFIG_ROVING_MODE_OFF                  = (43);
        public const int LOG_CONFIG_USER_CHANGING_RECORD             = (44);
        public const int LOG_CONFIG_RECORD_ENABLED                   = (45);
        public const int LOG_CONFIG_RECORD_DISABLED                  = (46);
        public const int LOG_CONFIG_TIME_ZONE                        = (47);

        /// <summary>
        /// GROUP_ADDED, DELETED and RENAMED are 48 to 50. The separate GROUP_WAS_ADDED, DELETED and
        /// RENAMED codes further down are 202 to 204, so the two sets never share values.
        /// </summary>
        public const int LOG_CONFIG_GROUP_ADDED                      = (48);
        public const int LOG_CONFIG_GROUP_DELETED                    = (49);
        public const int LOG_CONFIG_GROUP_RENAMED                    = (50);
        public const int LOG_CONFIG_AGENTS_MOVED                     = (51);
        public const int LOG_CONFIG_AGENT_ADDED                      = (52);
        public const int LOG_CONFIG_AGENTS_DELETED                   = (53);
        public const int LOG_CONFIG_CALLSTORE_CHANGED                = (54);
        public const int LOG_CONFIG_CALLSTORE_SIZE_CHANGED           = (55);
        public const int LOG_CONFIG_CALLSTORE_SIZE_MAX               = (56);
        public const int LOG_CONFIG_CALLSTORE_MOVED_OK               = (57);
        /// <summary>
        /// The value 58 is skipped; LOG_CONFIG_CALLSTORE_MOVED_OK is 57 and this code is 59.
        /// LOG_CONFIG_CHANNEL_NAMES_CHANGED_OK is a separate code at 209.
        /// </summary>
        public const int LOG_CONFIG_CHANNEL_NAMES_CHANGED            = (59);


        /// <summary>
        /// The card result codes pair OK with an even value and FAILURE with the next odd one:
        /// added 60/61 and configured 62/63.
        /// </summary>
        public const int LOG_CONFIG_CARD_ADDED_OK                    = (60);
        public const int LOG_CONFIG_CARD_ADDED_FAILURE               = (61);
        public const int LOG_CONFIG_CARD_CONFIGURED_OK               = (62);
        public const int LOG_CONFIG_CARD_CONFIGURED_FAILURE          = (63);
        public const int LOG_CONFIG_CHANNEL_CONFIGURED               = (64);

        public const int LOG_CONFIG_CODEC_TYPE                       = (65);
        public const int LOG_CONFIG_WARN_TONE_LEVEL                  = (66);
        public const int LOG_CONFIG_WARN_TONE_PERIOD                 = (67);
        public const int LOG_CONFIG_WARN_TONE_STATUS                 = (68);

        /// <summary>
        /// The card action codes here are 69 to 71. LOG_CONFIG_CARD_DELETED is a separate code at
        /// 105, far from LOG_CONFIG_DELETE_CARD at 70.
        /// </summary>
        public const int LOG_CONFIG_ADD_CARD                         = (69);
        public const int LOG_CONFIG_DELETE_CARD                      = (70);
        public const int LOG_CONFIG_CONFIGURE_CARD                   = (71);
        public const int LOG_CONFIG_CONFIGURE_CHANNEL                = (72);
        public const int LOG_CONFIG_MISC_SETTINGS                    = (73);
        public const int LOG_CONFIG_BASE_LOGICAL_CHANNEL             = (74);
        public const int LOG_CONFIG_CONFIGURE_CHANNEL_TYPE           = (75);

        /// <summary>
        /// This is 76, distinct from LOG_CONFIG_CALLSTORE_MOVED_OK at 57 and from
        /// LOG_CONFIG_CALLSTORE_SIZE_MAX at 56.
        /// </summary>
        public const int LOG_CONFIG_CALLSTORE_MOVED_OK_MAX           = (76);


        public const int LOG_CONFIG_DALSALOR_MODE_ON                      = (77);
        public const int LOG_CONFIG_DALSALOR_MODE_OFF                     = (78);
        /// <summary>
        /// This is 79, while LOG_CONFIG_TIME_CODE_CHANGED is 108.
        /// </summary>
        public const int LOG_CONFIG_TIME_CODE                        = (79);
        public const int LOG_CONFIG_ARCHIVE_SETTINGS_CHANGED         = (80);
        public const int LOG_CONFIG_INTERFACE_CHANGED                = (81);
        public const int LOG_CONFIG_INTERFACE_LANG_CHANGED           = (82);
        public const int LOG_CONFIG_INTERFACE_EXPIRY_CHANGED         = (83);
        public const int LOG_CONFIG_INTERFACE_LIMIT_CHANGED          = (84);

        public const int LOG_CONFIG_CHANNEL_RENAMED                  = (85);
        /// <summary>
        /// The judging codes are not contiguous. JUDGING_SET is 86, LOG_CONFIG_SERIAL_NUMBER_SET
        /// sits between at 87, and JUDGING_ON/OFF are 88/89.
        /// </summary>
        public const int LOG_CONFIG_JUDGING_SET                      = (86);
        public const int LOG_CONFIG_SERIAL_NUMBER_SET                = (87);
        public const int LOG_CONFIG_JUDGING_ON                       = (88);
        public const int LOG_CONFIG_JUDGING_OFF                      = (89);

        public const int LOG_CONFIG_CHANGED_SNTP_SERVERS              = (90);
        public const int LOG_CONFIG_ATTEMP_SNTP_SERVERS               = (91);
        public const int LOG_CONFIG_INTERFACE_DOWNLOAD_ON             = (92);
        public const int LOG_CONFIG_INTERFACE_DOWNLOAD_OFF            = (93);
        /// <summary>
        /// The system-config codes run from 94 to 98. The attempt code is 94, followed by one code
        /// each for system, bus group, recorder type and slave IP.
        /// </summary>
        public const int LOG_CONFIG_ATTEMPT_SYSTEM_CONFIG             = (94);
        public const int LOG_CONFIG_SYSTEM_CONFIG_SYSTEM              = (95);
        public const int LOG_CONFIG_SYSTEM_CONFIG_BUS_GROUP           = (96);
        public const int LOG_CONFIG_SYSTEM_CONFIG_RECORDER_TYPE       = (97);
        public const int LOG_CONFIG_SYSTEM_CONFIG_SLAVE_IP            = (98);
        /// <summary>
        /// The values 99, 100 and 101 are unnamed in the configuration family; numbering resumes at
        /// 102.
        /// </summary>
        public const int LOG_CONFIG_BUS_RECORDER_REMOVE_ATTEMPT       = (102);
        public const int LOG_CONFIG_BUS_MASTER_REMOVED                = (103);
        public const int LOG_CONFIG_BUS_SLAVE_REMOVED                 = (104);
        public const int LOG_CONFIG_CARD_DELETED                      = (105);
        public const int LOG_CONFIG_CHANNELS_COPIED                   = (106);
        public const int LOG_CONFIG_CHANNEL_ALLOCATION_CHANGED        = (107);
        public const int LOG_CONFIG_TIME_CODE_CHANGED                 = (108);
        public const int LOG_CONFIG_WATERMARK_CHANGED                 = (109);
        public const int LOG_CONFIG_AUTOEJECT_ON                      = (110);
        public const int LOG_CONFIG_AUTOEJECT_OFF                     = (111);

        /// <summary>
        /// The LOGI codes start here at 112 and continue to 151. They are interrupted by the
        /// CENTRAL_CONFIG codes at 140 to 142, so a range test from 112 to 151 would also catch
        /// those three.
        /// </summary>
        public const int LOG_CONFIG_LOGI_SERVER_DELETE_ATTEMPTED      = (112);
        public const int LOG_CONFIG_LOGI_SERVER_UPDATE_ATTEMPTED      = (113);
        public const int LOG_CONFIG_LOGI_SERVER_RESYNC_ATTEMPTED      = (114);
        public const int LOG_CONFIG_LOGI_SERVER_CONFIG_ATTEMPTED      = (115);
        public const int LOG_CONFIG_LOGI_SERVER_DELETED               = (116);
        public const int LOG_CONFIG_LOGI_SERVER_USERNAME_CHANGED      = (117);
        public const int LOG_CONFIG_LOGI_SERVER_PASSWORD_CHANGED      = (118);
        /// <summary>
        /// The requested and not-requested forms sit in adjacent pairs: resync 119/120 and
        /// use-new-config 121/122.
        /// </summary>
        public const int LOG_CONFIG_LOGI_RESYNC_REQUESTED             = (119);
        public const int LOG_CONFIG_LOGI_RESYNC_NOT_REQUESTED         = (120);
        public const int LOG_CONFIG_USE_NEW_LOGI_CONFIG_REQUESTED     = (121);
        public const int LOG_CONFIG_USE_NEW_LOGI_CONFIG_NOT_REQUESTED = (122);
        public const int LOG_CONFIG_NO_NEW_LOGI_CONFIG_AVAILABLE      = (123);
        public const int LOG_CONFIG_LOGI_RECORDER_DELETED             = (124);
        public const int LOG_CONFIG_LOGI_RECORDER_EXISTS              = (125);
        public const int LOG_CONFIG_LOGI_RECORDER_IP_CHANGED          = (126);
        public const int LOG_CONFIG_LOGI_RECORDER_ADDED               = (127);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNED            = (128);
        public const int LOG_CONFIG_LOGI_RECORDER_ALREADY_ASSIGNED    = (129);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNMENT_NOT_FOUND= (130);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNMENT_DELETED  = (131);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNMENT_ALREADY_EXISTS     = (132);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNMENT_FAILED_NO_RECORDER = (133);
        public const int LOG_CONFIG_LOGI_RECORDER_DELETE_ATTEMPTED    = (134);
        public const int LOG_CONFIG_LOGI_RECORDER_CREATE_ATTEMPTED    = (135);
        public const int LOG_CONFIG_LOGI_RECORDER_CONFIGURE_ATTEMPTED = (136);

        public const int LOG_CONFIG_LOGI_RESOURCE_UPDATED             = (137);
        public const int LOG_CONFIG_LOGI_RESOURCE_ALLOCATED           = (138);
        public const int LOG_CONFIG_LOGI_RESOURCE_DEALLOCATED         = (139);

        /// <summary>
        /// These three CENTRAL_CONFIG codes, 140 to 142, sit in the middle of the LOGI block,
        /// between LOG_CONFIG_LOGI_RESOURCE_DEALLOCATED at 139 and
        /// LOG_CONFIG_LOGI_RESOURCE_UPDATE_FAILED at 143.
        /// </summary>
        public const int LOG_CONFIG_ATTEMPTED_CENTRAL_CONFIG_RECORDER_CHANGE = (140);
        public const int LOG_CONFIG_CENTRAL_CONFIG_RECORDER_ENABLED          = (141);
        public const int LOG_CONFIG_CENTRAL_CONFIG_RECORDER_DISABLED         = (142);
        public const int LOG_CONFIG_LOGI_RESOURCE_UPDATE_FAILED              = (143);
        public const int LOG_CONFIG_LOGI_RESOURCE_UPDATE_ATTEMPTED           = (144);
        public const int LOG_CONFIG_LOGI_RESOURCE_UPDATE_FINISHED            = (145);
        public const int LOG_CONFIG_LOGI_RECORDER_ASSIGNMENT_ATTEMPTED       = (146);
        public const int LOG_CONFIG_LOGI_RECORDER_DEASSIGNMENT_ATTEMPTED     = (147);
        public const int LOG_CONFIG_LOGI_RECORDER_DEASSIGNMENT_FAILED_NO_RECORDER = (148);
        public const int LOG_CONFIG_LOGI_RESOURCE_ASSIGNMENT_ATTEMPTED       = (149);
        public const int LOG_CONFIG_LOGI_RESOURCE_DEASSIGNMENT_ATTEMPTED     = (150);
        public const int LOG_CONFIG_LOGI_RESOURCE_ASSIGNMENT_FINISHED        = (151);

        /// <summary>
        /// This is 152, just after LOG_CONFIG_LOGI_RESOURCE_ASSIGNMENT_FINISHED at 151.
        /// </summary>
        public const int LOG_CONFIG_USER_CHANGING_CALL_DELETION       = (152);

        //VoIP (150-160)
        public const int LOG_CONFIG_VOIP_CONFIGURATION_ATTEMPTED        = (156);
        /// <summary>
        /// The values 150 to 152 are already taken by the two LOGI codes and the call-deletion code
        /// above, and 153 to 155 are unassigned, so this block's own codes run from 156 to 160.
        /// </summary>
        public const int LOG_CONFIG_VOIP_CONFIGURATION_TYPE_ATTEMPTED   = (157);
        public const int LOG_CONFIG_LOGICAL_CHANNEL_RENAMED             = (158);
        public const int LOG_CONFIG_VOIP_DISABLED                       = (159);
        public const int LOG_CONFIG_VOIP_ENABLED                        = (160);
        //end


        public const int LOG_CONFIG_UNCOMPRESSED_CHANNEL_COUNT_ERROR  = (168);
        /// <summary>
        /// The values 161 to 167 are unnamed in the configuration family; the channel count error
        /// just above is 168 and this card count error is 169.
        /// </summary>
        public const int LOG_CONFIG_UNCOMPRESSED_CARD_COUNT_ERROR     = (169);

        public const int LOG_CONFIG_PCIT_PERIOD                      = (170);
        public const int LOG_CONFIG_PCIT_DURATION                    = (171);
        public const int LOG_CONFIG_PCIT_VOLUME                      = (172);

        /// <summary>
        /// The NIC codes run from 173 to 179.
        /// </summary>
        public const int LOG_CONFIG_NIC_REMOVAL_ATTEMPT              = (173);
        public const int LOG_CONFIG_NETWORK_SETTINGS_UPDATE_ATTEMPTED = (174);
        public const int LOG_CONFIG_FOUND_NIC                        = (175);
        public const int LOG_CONFIG_REMOVED_NIC                      = (176);
        public const int LOG_CONFIG_ENABLE_NIC                       = (177);
        public const int LOG_CONFIG_DISABLE_NIC                      = (178);
        public const int LOG_CONFIG_SPEED_NIC                        = (179);

        /// <summary>
        /// Reset to default is 180 and reset successfully is 181.
        /// </summary>
        public const int LOG_CONFIG_CHANNEL_RESET_TO_DEFAULT         = (180);
        public const int LOG_CONFIG_CHANNEL_RESET_SUCCESSFULLY       = (181);

        /// <summary>
        /// The update codes here (182 to 184) are separate from the earlier update codes at 21 to
        /// 25.
        /// </summary>
        public const int LOG_CONFIG_UPDATE_INCOMPATIBLE              = (182);
        public const int LOG_CONFIG_UPDATE_UNKNOWN_UPDATE            = (183);
        public const int LOG_CONFIG_UPDATE_EXPERIMENTAL_UPDATE       = (184);
        public const int LOG_CONFIG_NEW_OPTIMIZATION_MODE            = (185);
        /// <summary>
        /// This is 186 here. LOG_USER_BAUD_RATE_OK is 98, LOG_ALERT_BAUD_RATE_ERROR is 114 and
        /// ALARM_ALERT_BAUD_RATE_ERROR is 87; the four related names carry four unrelated numbers.
        /// </summary>
        public const int LOG_CONFIG_BAUD_RATE_CHANGED                = (186);
        /// <summary>
        /// Each ENABLED code is immediately followed by its DISABLED code: no-activity alarms
        /// 187/188, baud alarms 189/190 and channels 191/192.
        /// </summary>
        public const int LOG_CONFIG_NO_ACT_ALARMS_ENABLED            = (187);
        public const int LOG_CONFIG_NO_ACT_ALARMS_DISABLED           = (188);
        public const int LOG_CONFIG_BAUD_ALARMS_ENABLED              = (189);
        public const int LOG_CONFIG_BAUD_ALARMS_DISABLED             = (190);
        public const int LOG_CONFIG_CHANNEL_ENABLED                  = (191);
        public const int LOG_CONFIG_CHANNEL_DISABLED                 = (192);
        public const int LOG_CONFIG_RADAR_LICENSE_FAILURE            = (193);

        public const int LOG_CONFIG_MEDIA_SECURITY_CHANGED           = (194);
        /// <summary>
        /// This is 195 here, while LOG_USER_ANNOTCONF_CHANGE is 100 in the user family.
        /// </summary>
        public const int LOG_CONFIG_ACCEPTED_ANNOTCONF               = (195);

        /// <summary>
        /// The ROD codes occupy 196 to 200. LOG_CONFIG_ROD_KEYSTRING_SET is apart from them at 273.
        /// </summary>
        public const int LOG_CONFIG_USER_CHANGING_ROD                = (196);
        public const int LOG_CONFIG_AVAILABLE_FOR_ROD                = (197);
        public const int LOG_CONFIG_NOT_AVAILABLE_FOR_ROD            = (198);
        public const int LOG_CONFIG_ROD_STATE_CHANGED_TO_RECORD      = (199);
        public const int LOG_CONFIG_ROD_STATE_CHANGED_TO_DISCARD     = (200);

        /// <summary>
        /// The group and member codes run from 201 to 210, with LOG_CONFIG_CHANNEL_NAMES_CHANGED_OK
        /// placed among them at 209.
        /// </summary>
        public const int LOG_CONFIG_GROUP_CONFIG_ATTEMPT             = (201);
        public const int LOG_CONFIG_GROUP_WAS_ADDED                  = (202);
        public const int LOG_CONFIG_GROUP_WAS_DELETED                = (203);
        public const int LOG_CONFIG_GROUP_WAS_RENAMED                = (204);
        public const int LOG_CONFIG_MEMBER_ADDED                     = (205);
        public const int LOG_CONFIG_MEMBER_DELETED                   = (206);
        public const int LOG_CONFIG_MEMBER_ADDED_TO_GROUP            = (207);
        public const int LOG_CONFIG_MEMBER_REMOVED                   = (208);
        public const int LOG_CONFIG_CHANNEL_NAMES_CHANGED_OK         = (209);
        public const int LOG_CONFIG_MEMBER_IN_MAX_GROUPS             = (210);

        /// <summary>
        /// The value 211 is skipped. The REARCHIVE codes run from 212 to 218.
        /// </summary>
        public const int LOG_CONFIG_REARCHIVE_CHANGE_ATTEMPT         = (212);
        public const int LOG_CONFIG_REARCHIVE_ENABLED_ALL            = (213);
        public const int LOG_CONFIG_REARCHIVE_ENABLED_AFTER          = (214);
        public const int LOG_CONFIG_REARCHIVE_CANCELLED              = (215);
        public const int LOG_CONFIG_REARCHIVE_COMPLETE               = (216);
        public const int LOG_CONFIG_REARCHIVE_COMPLETE_NONE          = (217);
        public const int LOG_CONFIG_REARCHIVE_NO_ARCHIVE_MODE        = (218);

        /// <summary>
        /// The VoIP channel codes are 219 and 221, with LOG_CONFIG_CHANNEL_TYPE_CONFIGURED_OK
        /// between them at 220. They are separate from the VoIP block at 156 to 160.
        /// </summary>
        public const int LOG_CONFIG_CONFIGURE_VOIP_CHANNEL           = (219);
        public const int LOG_CONFIG_CHANNEL_TYPE_CONFIGURED_OK       = (220);
        public const int LOG_CONFIG_VOIP_CHANNEL_CONFIGURED_OK       = (221);

        //222-225 obsolete
        public const int LOG_SIP_ITEM_INCLUDED                      = (222);
        /// <summary>
        /// The four SIP item codes occupy 222 to 225 within the configuration numbering, between
        /// 221 and 226. A new LOG_CONFIG_ value placed in that span would collide with them.
        /// </summary>
        public const int LOG_SIP_ITEM_EXCLUDED                      = (223);
        public const int LOG_SIP_ITEM_INC_DELETED                   = (224);
        public const int LOG_SIP_ITEM_EXC_DELETED                   = (225);

        /// <summary>
        /// No-calls alarm enable, disable and timeout are 226 to 228.
        /// </summary>
        public const int LOG_CONFIG_NO_CALLS_ALARM_ENABLED            = (226);
        public const int LOG_CONFIG_NO_CALLS_ALARM_DISABLED           = (227);
        public const int LOG_CONFIG_NO_CALLS_TIMEOUT_SET              = (228);
        /// <summary>
        /// The SIP registration mode codes here are 229 and 230 and domain removal is 231. The user
        /// family has its own SIP codes at 114 and 115.
        /// </summary>
        public const int LOG_CONFIG_SIP_REGISTRATION_MODE_COMPLETE    = (229);
        public const int LOG_CONFIG_SIP_REGISTRATION_MODE_STANDARD    = (230);
        public const int LOG_CONFIG_SIP_DOMAIN_REMOVED                = (231);

        /// <summary>
        /// The NAS codes start at 232. The value 237 is skipped before
        /// LOG_CONFIG_NAS_IMPORT_ABORTED at 238.
        /// </summary>
        public const int LOG_CONFIG_NAS_ADDED                         = (232);
        public const int LOG_CONFIG_NAS_CONFIGURED                    = (233);
        public const int LOG_CONFIG_NAS_OFFLINE                       = (234);
        public const int LOG_CONFIG_NAS_ONLINE                        = (235);
        public const int LOG_CONFIG_NAS_DELETED                       = (236);
        public const int LOG_CONFIG_NAS_IMPORT_ABORTED                = (238);
        public const int LOG_CONFIG_NAS_ADD_ONLINE_OK                 = (239);
        public const int LOG_CONFIG_NAS_ADD_ONLINE_FAILED             = (240);
        public const int LOG_CONFIG_NAS_ADD_OFFLINE_OK                = (241);
        public const int LOG_CONFIG_NAS_ADD_OFFLINE_FAILED            = (242);

        /// <summary>
        /// The values 243 to 246 are unnamed; this set-config pair is 247/248.
        /// </summary>
        public const int LOG_CONFIG_NAS_SET_CONFIG_OK                 = (247);
        public const int LOG_CONFIG_NAS_SET_CONFIG_FAILED             = (248);

        public const int LOG_CONFIG_NAS_SET_ONLINE_OK                 = (249);
        public const int LOG_CONFIG_NAS_SET_ONLINE_FAILED             = (250);
        public const int LOG_CONFIG_NAS_SET_OFFLINE_OK                = (251);
        public const int LOG_CONFIG_NAS_SET_MODE                      = (252);
        public const int LOG_CONFIG_NAS_SET_USE_ALL                   = (253);
        public const int LOG_CONFIG_NAS_SET_MAX_SIZE                  = (254);
        public const int LOG_CONFIG_NAS_ENABLED_SCHEDULE              = (255);
        public const int LOG_CONFIG_NAS_DISABLED_SCHEDULE             = (256);
        public const int LOG_CONFIG_NAS_MODIFIED_SCHEDULE             = (257);
        public const int LOG_CONFIG_NAS_STARTED_COPYING               = (258);
        public const int LOG_CONFIG_NAS_STOPPED_COPYING               = (259);
        /// <summary>
        /// These two codes are 260 and 261. The user-family standby update codes of similar name
        /// are 121 and 122.
        /// </summary>
        public const int LOG_CONFIG_MASTER_RECORD_UPDATED             = (260);
        public const int LOG_CONFIG_SLAVE_RECORD_UPDATED              = (261);

        /// <summary>
        /// The two copy codes are 262 and 268, with the RAM start and stop codes filling 263 to 267
        /// between them.
        /// </summary>
        public const int LOG_CONFIG_CARD_TYPE_COPIED                  = (262);
        /// <summary>
        /// Started, stopped and restarted are 263 to 265, and their DONE forms are 266 and 267.
        /// There is no DONE code for restart.
        /// </summary>
        public const int LOG_CONFIG_RAM_STARTED                       = (263);
        public const int LOG_CONFIG_RAM_STOPPED                       = (264);
        public const int LOG_CONFIG_RAM_RESTARTED                     = (265);
        public const int LOG_CONFIG_RAM_START_DONE                    = (266);
        public const int LOG_CONFIG_RAM_STOP_DONE                     = (267);
        public const int LOG_CONFIG_CARD_COPIED                       = (268);

        public const int LOG_CONFIG_CHANNEL_DETECTION_MODE_ENABLED    = (269);
        public const int LOG_CONFIG_CHANNEL_DETECTION_MODE_DISABLED   = (270);
        /// <summary>
        /// The account enable and disable codes are 271 and 272. LOG_ALERT_ACCOUNT_DISABLED is a
        /// separate alert code at 151.
        /// </summary>
        public const int LOG_CONFIG_ACCOUNT_ENABLED                   = (271);
        public const int LOG_CONFIG_ACCOUNT_DISABLED                  = (272);
        public const int LOG_CONFIG_ROD_KEYSTRING_SET                 = (273);
        public const int LOG_CONFIG_CTISERVER_RESTARTED               = (274);
        /// <summary>
        /// The MLS codes are split: MLS_CHANGED is 275, while MLS_CHANGED_OK and
        /// MLS_CHANGED_RESTART are 279 and 280, after the three NA device codes at 276 to 278.
        /// </summary>
        public const int LOG_CONFIG_MLS_CHANGED                       = (275);


        /// <summary>
        /// The NA device codes span 276 to 284, plus two ACD forms at 303 and 304 further down.
        /// </summary>
        public const int LOG_CONFIG_NA_DEVICE_ADDED                   = (276);
        public const int LOG_CONFIG_NA_DEVICE_CONFIGURED              = (277);
        public const int LOG_CONFIG_NA_DEVICES_REMOVED                = (278);
        public const int LOG_CONFIG_MLS_CHANGED_OK                    = (279);
        public const int LOG_CONFIG_MLS_CHANGED_RESTART               = (280);
        public const int LOG_CONFIG_NA_DEVICE_ADDED_OK                = (281);
        public const int LOG_CONFIG_NA_DEVICE_CONFIGURED_OK           = (282);
        public const int LOG_CONFIG_NA_DEVICE_REMOVED_OK              = (283);
        public const int LOG_CONFIG_NA_DEVICES_CONFIGURED_OK          = (284);
        public const int LOG_CONFIG_NAS_LOAD_OK                       = (285);
        public const int LOG_CONFIG_NAS_LOAD_FAILED                   = (286);
        /// <summary>
        /// The NAS ACD codes are 287 to 289. The callstore ACD codes with the same verbs are 300 to
        /// 302.
        /// </summary>
        public const int LOG_CONFIG_NAS_ENABLED_ACD                   = (287);
        public const int LOG_CONFIG_NAS_DISABLED_ACD                  = (288);
        public const int LOG_CONFIG_NAS_MODIFIED_ACD                  = (289);
        public const int LOG_CONFIG_NAS_SET_WATERMARK                 = (290);
        /// <summary>
        /// Each CATCHALL form is one above its plain form: 294/295 enabled, 296/297 disabled,
        /// 298/299 set rule. The CALLSAFE rule code does not follow this pattern and sits at 331.
        /// </summary>
        public const int LOG_CONFIG_NAS_RULE_ADD_ENABLED              = (291);
        public const int LOG_CONFIG_NAS_RULE_ADD_DISABLED             = (292);
        public const int LOG_CONFIG_NAS_RULE_DELETE_OK                = (293);
        public const int LOG_CONFIG_NAS_RULE_SET_ENABLED              = (294);
        public const int LOG_CONFIG_NAS_RULE_SET_ENABLED_CATCHALL     = (295);
        public const int LOG_CONFIG_NAS_RULE_SET_DISABLED             = (296);
        public const int LOG_CONFIG_NAS_RULE_SET_DISABLED_CATCHALL    = (297);
        public const int LOG_CONFIG_NAS_SET_RULE                      = (298);
        public const int LOG_CONFIG_NAS_SET_RULE_CATCHALL             = (299);

        public const int LOG_CONFIG_CALLSTORE_ACD_ENABLED             = (300);
        public const int LOG_CONFIG_CALLSTORE_ACD_DISABLED            = (301);
        public const int LOG_CONFIG_CALLSTORE_ACD_MODIFIED            = (302);
        public const int LOG_CONFIG_NA_DEVICE_ADDED_ACD               = (303);
        public const int LOG_CONFIG_NA_DEVICE_ACD_ADDED_OK            = (304);
        /// <summary>
        /// Each USER_ blacklist code is 3 above the matching plain code: field changed 305 to 308,
        /// item added 306 to 309, item removed 307 to 310. LOG_CONFIG_USER_REMOVED_BLACKLIST_ITEMS
        /// at 311 has no plain counterpart.
        /// </summary>
        public const int LOG_CONFIG_BLACKLIST_FIELD_CHANGED           = (305);
        public const int LOG_CONFIG_BLACKLIST_ITEM_ADDED              = (306);
        public const int LOG_CONFIG_BLACKLIST_ITEM_REMOVED            = (307);
        public const int LOG_CONFIG_USER_CHANGED_BLACKLIST_FIELD      = (308);
        public const int LOG_CONFIG_USER_ADDED_BLACKLIST_ITEM         = (309);
        public const int LOG_CONFIG_USER_REMOVED_BLACKLIST_ITEM       = (310);
        public const int LOG_CONFIG_USER_REMOVED_BLACKLIST_ITEMS      = (311);


        //5.0 - Report Scheduler Related Logs
        public const int LOG_CONFIG_MODIFY_SCHEDULE                   = (312);
        /// <summary>
        /// The schedule codes run from 312 to 321, with action forms (312 to 314) before the
        /// past-tense forms (315 to 317).
        /// </summary>
        public const int LOG_CONFIG_ADD_SCHEDULE                      = (313);
        public const int LOG_CONFIG_DELETE_SCHEDULE                   = (314);
        public const int LOG_CONFIG_SCHEDULE_MODIFIED                 = (315);
        public const int LOG_CONFIG_SCHEDULE_ADDED                    = (316);
        public const int LOG_CONFIG_SCHEDULE_DELETED                  = (317);
        public const int LOG_CONFIG_REMOVE_DEVICES                    = (318);
        public const int LOG_CONFIG_ADD_DEVICES                       = (319);
        public const int LOG_CONFIG_DEVICE_REMOVED                    = (320);
        public const int LOG_CONFIG_DEVICES_ADDED                     = (321);

        //5.2 - Report Scheduler Related Logs
        public const int LOG_CONFIG_RA_SCHED_MODIFY = (322);
        /// <summary>
        /// The RA schedule codes continue from 322 to 330. The devices part has REMOVE, ADD and
        /// ADDED but no REMOVED, so it ends at 330.
        /// </summary>
        public const int LOG_CONFIG_RA_SCHED_ADD = (323);
        public const int LOG_CONFIG_RA_SCHED_DELETE = (324);
        public const int LOG_CONFIG_RA_SCHED_MODIFIED = (325);
        public const int LOG_CONFIG_RA_SCHED_ADDED = (326);
        public const int LOG_CONFIG_RA_SCHED_DELETED = (327);
        public const int LOG_CONFIG_RA_DEVICES_REMOVE = (328);
        public const int LOG_CONFIG_RA_DEVICES_ADD = (329);
        public const int LOG_CONFIG_RA_DEVICES_ADDED = (330);



        /// <summary>
        /// This is 331, set apart from the other NAS rule codes at 291 to 299.
        /// </summary>
        public const int LOG_CONFIG_NAS_SET_RULE_CALLSAFE             = (331);
        //5.4 - Support for setting OS Shutdown in
        public const int LOG_CONFIG_SHUTDOWN_OS_SET                  = (332);
        /// <summary>
        /// Cleared is 333 and set is 332. The alarm constant ALARM_ALERT_SHUTDOWN_OS_SET is 156, so
        /// a configuration-family log code has an alarm-scale twin with a different number.
        /// </summary>
        public const int LOG_CONFIG_SHUTDOWN_OS_CLEARED              = (333);
        /// <summary>
        /// The resiliency and services codes alternate between an attempt code and a
        /// recorder-change code: 334/335 for resiliency and 336/337 for services.
        /// </summary>
        public const int LOG_CONFIG_ATTEMPT_RESILIENCY_CONFIG        = (334);
        public const int LOG_CONFIG_ATTEMPTED_RESILIENCY_CONFIG_RECORDER_CHANGE = (335);
        public const int LOG_CONFIG_ATTEMPT_SERVICES_CONFIG          = (336);
        /// <summary>
        /// At 337, this is the highest configuration-family value.
        /// </summary>
        public const int LOG_CONFIG_ATTEMPTED_SERVICES_CONFIG_RECORDER_CHANGE = (337);


        /// <summary>
        /// Alert-family codes restart at 1 and reach 241. Missing from the range are 6, 7, 31 to
        /// 33, 65, 76 to 80, 93 to 99, 105, 106, 128, 129, 169, 225, 226, 237 and 238. Most alert
        /// names have an ALARM_ALERT_ constant further down, but none shares its number; for
        /// example LOG_ALERT_NEARLY_FULL is 26, while ALARM_ALERT_NEARLY_FULL is 1.
        /// </summary>
        public const int LOG_ALERT_NEW_ARCHIVE_DRIVE                 = (1);
        public const int LOG_ALERT_MEDIA_NOT_SUPPORTED               = (2);
        public const int LOG_ALERT_ARCHIVE_MODE_NOT_SUPPORTED        = (3);
        public const int LOG_ALERT_BLANK_WRITE_PROT                  = (4);
        /// <summary>
        /// The write-protect codes are 4 and 5, and the replay-only codes with the same BLANK and
        /// UNKWN prefixes are 22 and 23.
        /// </summary>
        public const int LOG_ALERT_UNKWN_WRITE_PROT                  = (5);
         //ref 6
        public const int LOG_ALERT_UNSUPPORTED_DEVICE                = (8);
        public const int LOG_ALERT_REMOVE_MEDIA                      = (9);
        public const int LOG_ALERT_IGNORED_REPLAY                    = (10);
        public const int LOG_ALERT_IGNORED_OVERWRITE                 = (11);
        public const int LOG_ALERT_IGNORED_EJECT                     = (12);
        public const int LOG_ALERT_MEDIA_FULL                        = (13);
        public const int LOG_ALERT_MEDIA_NEARLY_FULL                 = (14);
        public const int LOG_ALERT_MEDIA_UNLOADED_UNK                = (15);
        public const int LOG_ALERT_CANT_STANDBY                      = (16);
        public const int LOG_ALERT_REPLAY_BAD_CALL                   = (17);
        public const int LOG_ALERT_NOT_REPLAYING                     = (18);
        public const int LOG_ALERT_LOST_MEDIA                        = (19);
        public const int LOG_ALERT_MEDIA_UNLOADED                    = (20);
        public const int LOG_ALERT_PARALLEL_APPEND                   = (21);
        public const int LOG_ALERT_BLANK_REPLAY_ONLY                 = (22);
        public const int LOG_ALERT_UNKWN_REPLAY_ONLY                 = (23);
        public const int LOG_ALERT_MOUNT_FAILED                      = (24);
        public const int LOG_ALERT_ATTEMPTED_LOGIN                   = (25);
        //CAUTION unless LOG_ALERT_RAID_NOT_INSTALL is updated to be above 26 the archive will be corrupted
        public const int LOG_ALERT_NEARLY_FULL                       = (26);
        /// <summary>
        /// This is 27, one above LOG_ALERT_NEARLY_FULL at 26.
        /// </summary>
        public const int LOG_ALERT_RAID_NOT_INSTALL                  = (27);
        public const int LOG_ALERT_CALLSTORE_NOT_MOVED               = (28);
        public const int LOG_ALERT_NO_CALLSTORE_ACCESS               = (29);
        public const int LOG_ALERT_CREATE_CALLSTORE_FAILURE          = (30);
        /// <summary>
        /// The values 31, 32 and 33 are unnamed in the alert family; numbering resumes at 34.
        /// </summary>
        public const int LOG_ALERT_CALLSTORE_DELETED                 = (34);
        public const int LOG_ALERT_CALLSTORE_NOT_DELETED             = (35);
        /// <summary>
        /// This is 36 here, while ALARM_ALERT_RAM_CONNECTION_LOST is 2.
        /// </summary>
        public const int LOG_ALERT_RAM_CONNECTION_LOST               = (36);
        public const int LOG_ALERT_RECORD_RESET                      = (37);
        public const int LOG_ALERT_CARD_CORRECTED                    = (38);
        public const int LOG_ALERT_CALLSTORE_FULL                    = (39);
        public const int LOG_ALERT_DALSALOR_ON_BATTERY                    = (40);
        public const int LOG_ALERT_DALSALOR_LOST_COMM_WHILE_ON_MAINS      = (41);
        public const int LOG_ALERT_NO_EXTERNAL_TIME_CODE             = (42);
        public const int LOG_ALERT_DRIVE_NOT_CLEANED                 = (43);
        public const int LOG_ALERT_INVALID_MEDIA_FOR_RECOVERY        = (44);
        public const int LOG_ALERT_RECOVERY_COMPLETE                 = (45);
        public const int LOG_ALERT_RECOVERY_ABORTED                  = (46);
        public const int LOG_ALERT_RECOVERY_MEDIA_WP                 = (47);
        public const int LOG_ALERT_UNLICENSED_LOAD                   = (48);
        public const int LOG_ALERT_REPLAY_REJECTED                   = (49);
        public const int LOG_ALERT_L_A_REJECTED                      = (50);
        /// <summary>
        /// Only the ALL form has an alarm constant (ALARM_ALERT_FAILED_SNTP_SYNC_ALL, 32). The
        /// recovery code is LOG_USER_RCOVERED_SNTP_SYNC at 39 in the user family.
        /// </summary>
        public const int LOG_ALERT_FAILED_SNTP_SYNC                  = (51);
        public const int LOG_ALERT_FAILED_SNTP_SYNC_ALL              = (52);
        /// <summary>
        /// The parallel codes at 53 to 64 map to alarm constants without a single offset. Codes 53
        /// to 57 are exactly 20 above their alarms (53 to 33, 57 to 37). The slave-nearly-full code
        /// at 58 maps to 81. Codes 59 to 63 are 21 above (59 to 38, 63 to 42), and
        /// LOG_ALERT_SLAVE_FAILED at 64 maps to 52.
        /// </summary>
        public const int LOG_ALERT_NO_PARALLEL_SLAVE                 = (53);
        public const int LOG_ALERT_NO_PARALLEL_MASTER                = (54);
        public const int LOG_ALERT_SLAVE_IN_ERROR                    = (55);
        public const int LOG_ALERT_SLAVE_SHOULD_HAVE_RESUMED         = (56);
        public const int LOG_ALERT_NO_LONGER_PARALLEL_SLAVE          = (57);
        public const int LOG_ALERT_SLAVE_NEARLY_FULL                 = (58);
        public const int LOG_ALERT_RESUME_AVAILABLE                  = (59);
        public const int LOG_ALERT_MASTER_FAILED                     = (60);
        public const int LOG_ALERT_MASTER_COMMS_FAILED               = (61);
        public const int LOG_ALERT_SLAVE_COMMS_FAILED                = (62);
        public const int LOG_ALERT_NO_LONGER_PARALLEL_MASTER         = (63);
        public const int LOG_ALERT_SLAVE_FAILED                      = (64);
        /// <summary>
        /// The value 65 is unnamed; the duplication codes run from 66 to 72.
        /// </summary>
        public const int LOG_ALERT_IGNORED_DUPLICATE_SOURCE          = (66);
        public const int LOG_ALERT_IGNORED_DUPLICATE_DEST            = (67);
        public const int LOG_ALERT_DUPLICATE_WRITE_PROT              = (68);
        public const int LOG_ALERT_DUPLICATE_BAD_MEDIA_TYPE          = (69);
        public const int LOG_ALERT_DUPLICATION_COMPLETE              = (70);
        public const int LOG_ALERT_DUPLICATION_ABORTED               = (71);
        public const int LOG_ALERT_DB_DUPLICATION_FAILED             = (72);
        public const int LOG_ALERT_INVALID_STATE_FOR_RECOVERY        = (73);
        /// <summary>
        /// This is 74 here, while ALARM_ALERT_PSU_FAIL is 48, and the next code, LOG_ALERT_NO_SLAVE
        /// at 75, has ALARM_ALERT_NO_SLAVE at 49.
        /// </summary>
        public const int LOG_ALERT_ALERT_PSU_FAIL                    = (74);
        public const int LOG_ALERT_NO_SLAVE                          = (75);
        /// <summary>
        /// The values 76 to 80 are unnamed in the alert family; this code is 81.
        /// </summary>
        public const int LOG_ALERT_DSP_RESET                         = (81);
        public const int LOG_ALERT_AL_USER_CONTROL                   = (82);
        public const int LOG_ALERT_AL_RECORDER_CONTROL               = (83);
        public const int LOG_ALERT_NO_ARCH_MEDIA                     = (84);
        public const int LOG_ALERT_NO_CENSUS_MEDIA                   = (85);
        public const int LOG_ALERT_IGNORED_AL_START                  = (86);
        public const int LOG_ALERT_IGNORED_AL_STOP                   = (87);
        public const int LOG_ALERT_AUTOLOADER_LOCK_FAILED            = (88);
        public const int LOG_ALERT_DIRTY_DRIVE                       = (89);
        public const int LOG_ALERT_AUTOLOADER_MEDIA_WP               = (90);
        public const int LOG_ALERT_MEDIA_LOADED                      = (91);
        public const int LOG_ALERT_MEDIA_LOADED_UNK                  = (92);
        /// <summary>
        /// The values 93 to 99 are unnamed. The three LOGI alerts at 100 to 102 have alarm
        /// constants at 71 to 73, each exactly 29 lower.
        /// </summary>
        public const int LOG_ALERT_LOGI_SERVER_AUTHENTICATION_FAILED = (100);
        public const int LOG_ALERT_NEW_LOGI_SERVER                   = (101);
        public const int LOG_ALERT_NEW_LOGI_CONFIG_AVAILABLE         = (102);
        public const int LOG_ALERT_MEDIA_LOAD_FAILED                 = (103);
        public const int LOG_ALERT_MEDIA_CENSUS_START                = (104);
        /// <summary>
        /// The values 105 and 106 are unnamed; this code is 107.
        /// </summary>
        public const int LOG_ALERT_INSUFFICENT_DSP_VOIP_COMP         = (107);
        public const int LOG_ALERT_SLAVE_RESUMED_STANDBY             = (108);
        public const int LOG_ALERT_RAI_ALARM                         = (109);
        public const int LOG_ALERT_SYSTEM_RESTART                    = (110);
        public const int LOG_ALERT_NEARLY_FULL_ARCHIVING             = (111);
        public const int LOG_ALERT_NEARLY_FULL_NAS                   = (112);
        public const int LOG_ALERT_INCOMPATIBLE_MEDIA                = (113);
        public const int LOG_ALERT_BAUD_RATE_ERROR                   = (114);
        public const int LOG_ALERT_DUPLICATE_MEDIA_SECURITY          = (115);
        public const int LOG_ALERT_CHANNEL_GROUP_LINKS_BROKEN        = (116);
        public const int LOG_ALERT_NO_APPEND_DB_CHANGED              = (117);
        public const int LOG_ALERT_NO_PACKETS_PROCESSED              = (118);
        public const int LOG_ALERT_NO_CALLS_RECORDED                 = (119);
        public const int LOG_ALERT_NO_AUDIO_ACTIVITY                 = (120);
        public const int LOG_ALERT_FORMAT_RECOVERY_START             = (121);
        public const int LOG_ALERT_FORMAT_RECOVERY_STOP              = (122);
        public const int LOG_ALERT_NO_APPEND_NOT_EOD                 = (123);
        public const int LOG_ALERT_FIRMWARE_RESTART_REQUIRED         = (124);
        public const int LOG_ALERT_NO_SPACE_DB_UPDATE                = (125);
        public const int LOG_ALERT_SPACE_OK_DB_UPDATE                = (126);
        public const int LOG_ALERT_NO_APPEND_SWITCH_STANDBY          = (127);
        /// <summary>
        /// The values 128 and 129 are unnamed; this code is 130.
        /// </summary>
        public const int LOG_ALERT_FAILOVER_ENTERED                  = (130);
        public const int LOG_ALERT_CALL_AUTHENTICATION_SETUP         = (131);
        public const int LOG_ALERT_CALL_AUTHENTICATION_PROCESSING    = (132);
        public const int LOG_ALERT_RAM_DIAGS_MODE_SET                = (133);
        public const int LOG_ALERT_CARD_DB_RESTART                   = (134);

        /// <summary>
        /// These NAS connect and access alerts, 135 to 139, have no alarm constants of identical
        /// name. The NAS alarms nearby are ALARM_ALERT_NAS_CONNECTION_LOST at 107 and
        /// ALARM_ALERT_NAS_NO_FREE_SPACE at 108.
        /// </summary>
        public const int LOG_ALERT_NAS_CONNECT_FAILED_ACCOUNT        = (135);
        public const int LOG_ALERT_NAS_CONNECT_FAILED_PATH           = (136);
        public const int LOG_ALERT_NAS_NO_DIR_ACCESS                 = (137);
        public const int LOG_ALERT_NAS_NOT_ENOUGH_SPACE              = (138);
        public const int LOG_ALERT_NAS_FILE_NOT_FOUND                = (139);

        /// <summary>
        /// The import codes run from 140 to 146. Only the last, LOG_ALERT_NAS_IMPORT_DB_UPDATE, has
        /// an alarm constant of the same name (110).
        /// </summary>
        public const int LOG_ALERT_NAS_IMPORT_STARTED                = (140);
        public const int LOG_ALERT_NAS_IMPORT_ABORTED                = (141);
        public const int LOG_ALERT_NAS_IMPORT_FINISHED               = (142);
        public const int LOG_ALERT_NAS_IMPORT_DB_FAILED              = (143);
        public const int LOG_ALERT_NAS_IMPORT_READ_FAILED            = (144);
        public const int LOG_ALERT_NAS_IMPORT_PROCESS_FAILED         = (145);
        public const int LOG_ALERT_NAS_IMPORT_DB_UPDATE              = (146);

        public const int LOG_ALERT_NAS_DELETE_STARTED                = (147);
        public const int LOG_ALERT_NAS_DELETE_FINISHED               = (148);
        public const int LOG_ALERT_NAS_ARCHIVE_FULL                  = (149);

        /// <summary>
        /// This is 150 here, and ALARM_ALERT_CH_LINE_ERROR is 111.
        /// </summary>
        public const int LOG_ALERT_CH_LINE_ERROR                     = (150);

        public const int LOG_ALERT_ACCOUNT_DISABLED                  = (151);
        public const int LOG_ALERT_ACCOUNT_EXPIRED                   = (152);
        public const int LOG_ALERT_LOGIN_TO_DISABLED_ACCOUNT         = (153);
        /// <summary>
        /// These two are 154 and 155 in the alert family, in the reverse order of the fault-family
        /// pair, where events failed is 95 and died is 96.
        /// </summary>
        public const int LOG_ALERT_CTISERVER_DIED                    = (154);
        public const int LOG_ALERT_CTISERVER_EVENTS_FAILED           = (155);
        public const int LOG_ALERT_NO_SRC_TAPS                       = (156);
        public const int LOG_ALERT_SRC_TAPS_OK                       = (157);
        public const int LOG_ALERT_DEVICE_MLS_ERROR                  = (158);

        /// <summary>
        /// These two are 159 and 160, and their alarm constants are 117 and 118.
        /// </summary>
        public const int LOG_ALERT_NA_NO_EVENTS                      = (159);
        public const int LOG_ALERT_NA_NO_CALLS                       = (160);

        /// <summary>
        /// These alert codes are 161 to 163. The configuration family's NAS add codes are 239 to
        /// 242, and LOG_FAULT_NAS_ADD_INIT_FAILED is 107.
        /// </summary>
        public const int LOG_ALERT_NAS_ADD_STARTED                   = (161);
        public const int LOG_ALERT_NAS_ADD_ABORTED                   = (162);
        public const int LOG_ALERT_NAS_ADD_FINISHED                  = (163);

        public const int LOG_ALERT_NAS_NEARLY_FULL                   = (164);

        /// <summary>
        /// The four unassigned-rule codes at 165 to 168 have alarm constants exactly 45 lower (120
        /// to 123). LOG_ALERT_NAS_RULE_UNASSIGNED_CALLSAFE at 196 maps to 145, which is 51 lower.
        /// </summary>
        public const int LOG_ALERT_NAS_RULE_UNASSIGNED_PRIM          = (165);
        public const int LOG_ALERT_NAS_RULE_UNASSIGNED_BACK          = (166);
        public const int LOG_ALERT_NAS_RULE_UNASSIGNED_PRIM_ALL      = (167);
        public const int LOG_ALERT_NAS_RULE_UNASSIGNED_BACK_ALL      = (168);

        /// <summary>
        /// The value 169 is unnamed. These two codes, 170 and 171, have alarm constants at 124 and
        /// 125.
        /// </summary>
        public const int LOG_ALERT_CTI_SERVER_NO_MESSAGES            = (170);
        public const int LOG_ALERT_CTI_SERVER_CLOCK_DRIFT            = (171);

        /// <summary>
        /// These two codes, 172 and 173, have alarm constants at 126 and 127.
        /// </summary>
        public const int LOG_ALERT_TLL_NEARLY_EXPIRED                = (172);
        public const int LOG_ALERT_TLL_EXPIRED                       = (173);

        /// <summary>
        /// These codes at 174 to 176 have alarm constants 46 lower (128 to 130). From
        /// LOG_ALERT_AVAYA_AES_CONN_LOST at 177 onward the gap is 45 (177 to 132, 186 to 141),
        /// because the alarm value 131 is held by ALARM_FAULT_LIVE_ACQUIRE_BUFFERS_FULL.
        /// </summary>
        public const int LOG_ALERT_NO_AVAYA_REC_DEVICES              = (174);
        public const int LOG_ALERT_NO_CALLS                          = (175);
        public const int LOG_ALERT_CONSTANT_CALL                     = (176);
        public const int LOG_ALERT_AVAYA_AES_CONN_LOST               = (177);
        public const int LOG_ALERT_CONF_MEMBER_LIMIT                 = (178);
        public const int LOG_ALERT_UNABLE_TO_RECORD_DEV              = (179);
        public const int LOG_ALERT_NO_CTI_CALLS                      = (180);
        public const int LOG_ALERT_CONSTANT_CTI_CALL                 = (181);
        public const int LOG_ALERT_CENTRICITY_CTI_CONNECT_LOST       = (182);
        public const int LOG_ALERT_CTISERVER_CONNECT_LOST_2          = (183);
        public const int LOG_ALERT_CTISERVER_REMOTE_CONNECT_LOST_2   = (184);
        public const int LOG_ALERT_CTISERVER_SOURCE_CONNECT_LOST     = (185);
        public const int LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR        = (186);

        /// <summary>
        /// The two cleared codes are 187 and 188. No ALARM_ constant carries either cleared name.
        /// </summary>
        public const int LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR_CLEARED = (187);
        public const int LOG_ALERT_AVAYA_SSC_UNEXPECTED_ERROR_ALARM_CLEARED = (188);
        /// <summary>
        /// The PSAP restart and unregistered codes, 189 and 190, map to alarm constants 142 and
        /// 143. The reregistered code at 191 has no alarm constant of that name.
        /// </summary>
        public const int LOG_ALERT_PSAP_RESTART                      = (189);
        public const int LOG_ALERT_AVAYA_REC_DEVICE_UNREGISTERED     = (190);
        public const int LOG_ALERT_AVAYA_REC_DEVICE_REREGISTERED     = (191);

        /// <summary>
        /// The reconnect codes are 192 and 193. Their connection-lost counterparts are fault codes
        /// 112 and 113, whose alarms are critical at 1046 and 1047.
        /// </summary>
        public const int LOG_ALERT_SCREEN_REC_SERVER_RECONNECTED     = (192);
        public const int LOG_ALERT_EKISA_CONFIGURATOR_RECONNECTED    = (193);
        /// <summary>
        /// This is 194, and ALARM_ALERT_ELDERIX_SRC_CONNECTION_LOST is 144. The connected code at
        /// 195 has no alarm constant.
        /// </summary>
        public const int LOG_ALERT_ELDERIX_SRC_CONNECTION_LOST         = (194);
        public const int LOG_ALERT_ELDERIX_SRC_CONNECTED               = (195);
        public const int LOG_ALERT_NAS_RULE_UNASSIGNED_CALLSAFE      = (196);
        public const int LOG_ALERT_NAS_CALLSAFE_NO_ACCESS            = (197);
        public const int LOG_ALERT_NAS_CALLSAFE_BUFFER_FULL          = (198);

        /// <summary>
        /// The RTP port codes 199 to 201 map to alarm constants 148 to 150.
        /// </summary>
        public const int LOG_ALERT_RTP_RAM_EXCEEDED_MAX_PORTS        = (199);
        public const int LOG_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_PORTS  = (200);

        public const int LOG_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_SPECIFIC_PORT = (201);

        public const int LOG_ALERT_OPENTRADE_CTI_NO_PORTS            = (202);

        public const int LOG_ALERT_CTI_OUT_OF_PORTS                  = (203);

	    /// <summary>
	    /// This alert is 204, but the alarm constant of the same suffix is
	    /// ALARM_FAULT_CONTACT_CLOSURE_RECORD_FAILURE at 1048, above CRITICAL_ALARMS.
	    /// </summary>
	    public const int LOG_ALERT_CONTACT_CLOSURE_RECORD_FAILURE    = (204);

	    public const int LOG_ALERT_CONTACT_CLOSURE_RECORD_CORRECTED  = (205);

	    /// <summary>
	    /// The three Alcatel codes, 206 to 208, map to alarm constants 153 to 155. The alarm value
	    /// 156 belongs to ALARM_ALERT_SHUTDOWN_OS_SET, so the Genesys code that follows (209) maps
	    /// to 157.
	    /// </summary>
	    public const int LOG_ALERT_ALCATEL_INVALID_DEVICE_ID		 = (206);
        public const int LOG_ALERT_ALCATEL_MONITOR_LICENSE_LIMIT     = (207);
        public const int LOG_ALERT_ALCATEL_UNABLE_TO_MONITOR_DEVICE  = (208);

        public const int LOG_ALERT_GENESYS_UNABLE_TO_REGISTER_DEVICE = (209);

        /// <summary>
        /// This is 210, and ALARM_ALERT_PP_DB_RESTART is 158.
        /// </summary>
        public const int LOG_ALERT_PP_DB_RESTART                     = (210);

        /// <summary>
        /// The Alcatel codes from 211 to 215 map to alarm constants 159 to 163, each 52 lower.
        /// </summary>
        public const int LOG_ALERT_ALCATEL_NO_FREE_VOICE_LINK_CHANNELS = (211);

        public const int LOG_ALERT_ALCATEL_CONFIG_ERROR              = (212);

        public const int LOG_ALERT_ALCATEL_NO_AVAILABLE_RTP_CHANNELS = (213);

        public const int LOG_ALERT_ALCATEL_IP_DR_LINK_FAILURE        = (214);

        public const int LOG_ALERT_ALCATEL_IP_LICENSE_LIMIT_REACHED  = (215);

        /// <summary>
        /// These two codes, 216 and 217, map to 164 and 165. The alarm values 166 and 167 are taken
        /// by the QM alarms, so ELDERIX at 218 maps to 168.
        /// </summary>
        public const int LOG_ALERT_AVAYA_THREAD_INACTIVE             = (216);
        public const int LOG_ALERT_AVAYA_UNABLE_TO_MONITOR_DEVICE    = (217);

        public const int LOG_ALERT_ELDERIX_UNABLE_TO_MONITOR_DEVICE    = (218);

        /// <summary>
        /// The Avaya active codes 219 to 223 and the Aastra code at 224 map to alarm constants 169
        /// to 174, each 50 lower.
        /// </summary>
        public const int LOG_ALERT_AVAYA_ACTIVE_UNABLE_TO_GET_DEVICEID = (219);

        public const int LOG_ALERT_AVAYA_ACTIVE_UNABLE_TO_MONITOR_DEVICE   = (220);

        public const int LOG_ALERT_AVAYA_ACTIVE_UNABLE_TO_REGISTER_DEVICE = (221);

        public const int LOG_ALERT_AVAYA_ACTIVE_RECORDING_DEVICE_POOL_EMPTY  = (222);

        public const int LOG_ALERT_AVAYA_ACTIVE_RTP_CHANNEL_POOL_EMPTY   = (223);

        public const int LOG_ALERT_AASTRA_UNABLE_TO_MONITOR_DEVICE   = (224);

        //try to keep these together
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXER_SEARCH_FAILED = (227);
        /// <summary>
        /// The values 225 and 226 are unnamed. The six audio-search codes at 227 to 232 map to
        /// alarm constants 176 to 181, each 51 lower.
        /// </summary>
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXING_ERROR = (228);
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXER_FAILED_TO_DOWNLOAD_CALL = (229);
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXER_FAILED_TO_CONNECT = (230);
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXER_ANNOTATION_ERROR = (231);
        public const int LOG_ALERT_AUDIO_SEARCH_INDEXER_TOO_MANY_UNENDED_CALLS = (232);

        /// <summary>
        /// This is 233, and its alarm constant is 182. The next code, 234 for invalid call start
        /// time, maps to 183.
        /// </summary>
        public const int LOG_ALERT_AASTRA_UNABLE_TO_CAPTURE_RTP_PORT   = (233);

        public const int LOG_ALERT_CALL_STARTTIME_INVALID = (234);

        /// <summary>
        /// This is 235, but ALARM_ALERT_NO_RESILIENCY_PARTNER is 186, because alarm values 184 and
        /// 185 are held by the DATARAM and SHORETEL alarms.
        /// </summary>
        public const int LOG_ALERT_NO_RESILIENCY_PARTNER = (235);

        /// <summary>
        /// This is 236, and ALARM_ALERT_SIEMENS_TRADING_TURRET_FAILURE is 187.
        /// </summary>
        public const int LOG_ALERT_SIEMENS_TRADING_TURRET_FAILURE    = (236);

        //4.2 - Report Scheduler Related Logs
        public const int LOG_ALERT_REPORT_SCHEDULER_SEND_EMAIL_FAILURE = (239);
        /// <summary>
        /// The values 237 and 238 are unnamed. The three report scheduler codes, 239 to 241, map to
        /// alarm constants 189 to 191.
        /// </summary>
        public const int LOG_ALERT_REPORT_SCHEDULER_FILE_SAVE_FAILURE = (240);
        public const int LOG_ALERT_REPORT_SCHEDULER_GENERAL_ERROR = (241);
        //4.2 - End of Report Scheduler Related Logs

        public const int ALARM_ALERT_NEARLY_FULL                     = (1);
        /// <summary>
        /// Alarm constants start just above with ALARM_ALERT_NEARLY_FULL at 1, and this lower block
        /// runs to 191. Values 21, 22, 45, 46, 53 to 57, 68 to 70, 78, 101, 102, 175 and 188 have
        /// no name. These values overlap every log family's numbers, so an alarm code and a log
        /// code cannot share one untagged field.
        /// </summary>
        public const int ALARM_ALERT_RAM_CONNECTION_LOST             = (2);
        /// <summary>
        /// This alarm is 3, while the fault log code of the same name, LOG_FAULT_FAILED_TO_EJECT,
        /// is 5.
        /// </summary>
        public const int ALARM_FAULT_FAILED_TO_EJECT                 = (3);
        public const int ALARM_FAULT_MEDIA_READ                      = (4);
        public const int ALARM_FAULT_MEDIA_WRITE                     = (5);
        public const int ALARM_FAULT_NO_SPACE_FOR_DB                 = (6);
        public const int ALARM_FAULT_FILE_WRITE                      = (7);
        public const int ALARM_FAULT_NO_DATABASE                     = (8);
        public const int ALARM_FAULT_DB_FILE_WRITE                   = (9);
        public const int ALARM_FAULT_DB_FILE_READ                    = (10);
        public const int ALARM_FAULT_FAILED_TO_INIT                  = (11);
        public const int ALARM_FAULT_FAILED_TO_APPEND                = (12);
        public const int ALARM_FAULT_ARCHDB_ADD                      = (13);
        public const int ALARM_FAULT_INVALID_DRIVE                   = (14);
        public const int ALARM_FAULT_NO_ACTIVITY_IN_MSG              = (15);
        public const int ALARM_FAULT_NO_ACTIVITY_FOR_PERIOD          = (16);
        public const int ALARM_FAULT_ACTIVITY_FOR_PERIOD             = (17);
        public const int ALARM_FAULT_ERASE_FAILED_DB                 = (18);
        public const int ALARM_FAULT_ERASE_FAILED_CALL               = (19);
        public const int ALARM_FAULT_DALSALOR_PORT_ERROR                  = (20);
        /// <summary>
        /// The alarm values 21 and 22 are unnamed; this code is 23.
        /// </summary>
        public const int ALARM_ALERT_UNSUPPORTED_DEVICE              = (23);
        public const int ALARM_ALERT_REMOVE_MEDIA                    = (24);
        public const int ALARM_ALERT_LOST_MEDIA                      = (25);
        public const int ALARM_ALERT_DALSALOR_ON_BATTERY                  = (26);
        public const int ALARM_ALERT_DALSALOR_LOST_COMM_WHILE_ON_MAINS    = (27);
        public const int ALARM_ALERT_NO_EXTERNAL_TIME_CODE           = (28);
        public const int ALARM_FAULT_MEDIA_FORMAT_FAILED             = (29);
        public const int ALARM_ALERT_JUDGING_STOPPED_ASR             = (30);
        public const int ALARM_ALERT_MEDIA_FULL                      = (31);
        public const int ALARM_ALERT_FAILED_SNTP_SYNC_ALL            = (32);
        public const int ALARM_ALERT_NO_PARALLEL_SLAVE               = (33);
        public const int ALARM_ALERT_NO_PARALLEL_MASTER              = (34);
        public const int ALARM_ALERT_SLAVE_IN_ERROR                  = (35);
        public const int ALARM_ALERT_SLAVE_SHOULD_HAVE_RESUMED       = (36);
        public const int ALARM_ALERT_NO_LONGER_PARALLEL_SLAVE        = (37);
        public const int ALARM_ALERT_RESUME_AVAILABLE                = (38);
        public const int ALARM_ALERT_MASTER_FAILED                   = (39);
        public const int ALARM_ALERT_MASTER_COMMS_FAILED             = (40);
        public const int ALARM_ALERT_SLAVE_COMMS_FAILED              = (41);
        public const int ALARM_ALERT_NO_LONGER_PARALLEL_MASTER       = (42);
        public const int ALARM_ALERT_MEDIA_NEARLY_FULL               = (43);
        public const int ALARM_ALERT_PARALLEL_APPEND                 = (44);
        /// <summary>
        /// The alarm values 45 and 46 are unnamed; this code is 47.
        /// </summary>
        public const int ALARM_ALERT_FLEXLM_DIED                     = (47);
        public const int ALARM_ALERT_PSU_FAIL                        = (48);
        public const int ALARM_ALERT_NO_SLAVE                        = (49);
        public const int ALARM_ALERT_WEMULATOR_DIED                  = (50);
        public const int ALARM_ALERT_RBINTERFACE_DIED                = (51);
        public const int ALARM_ALERT_SLAVE_FAILED                    = (52);
        /// <summary>
        /// The alarm values 53 to 57 are unnamed; this code is 58.
        /// </summary>
        public const int ALARM_FAULT_MOVE_MEDIA_IN                   = (58);
        public const int ALARM_FAULT_MOVE_MEDIA_OUT                  = (59);
        public const int ALARM_ALERT_NO_ARCH_MEDIA                   = (60);
        public const int ALARM_ALERT_NO_CENSUS_MEDIA                 = (61);
        public const int ALARM_FAULT_UNWRITTEN_DB                    = (62);
        public const int ALARM_FAULT_AUTOLOADER_INIT_FAILED          = (63);
        public const int ALARM_ALERT_DIRTY_DRIVE                     = (64);
        public const int ALARM_ALERT_AUTOLOADER_MEDIA_WP             = (65);
        public const int ALARM_FAULT_AUTOLOADER_RESUME_FAILED        = (66);
        public const int ALARM_ALERT_MEDIA_LOADED_ASK                = (67);
        /// <summary>
        /// The alarm values 68 to 70 are unnamed; this code is 71.
        /// </summary>
        public const int ALARM_ALERT_LOGI_SERVER_AUTHENTICATION_FAILED = (71);
        public const int ALARM_ALERT_NEW_LOGI_SERVER   = (72);
        public const int ALARM_ALERT_NEW_LOGI_CONFIG_AVAILABLE = (73);
        public const int ALARM_ALERT_NOT_SENDING_NOTIFICATIONS = (74);
        public const int ALARM_ALERT_UNMAPPED_CHANNELS = (75);
        public const int ALARM_ALERT_MEDIA_LOAD_FAILED = (76);
        public const int ALARM_FAULT_DRIVE_COMMS_FAILURE = (77);
        /// <summary>
        /// The alarm value 78 is unnamed; this code is 79.
        /// </summary>
        public const int ALARM_FAULT_MAX_CALL_AGE_INVALID = (79);
        public const int ALARM_NOT_FOUND_NIC             = (80);
        public const int ALARM_ALERT_SLAVE_NEARLY_FULL   = (81);
        public const int ALARM_ALERT_RAI_ALARM           = (82);
        public const int ALARM_ALERT_NEARLY_FULL_ARCHIVING = (83);
        public const int ALARM_ALERT_NEARLY_FULL_NAS = (84);
        public const int ALARM_ALERT_INCOMPATIBLE_MEDIA      = (85);
        /// <summary>
        /// This code is 86. No log constant here carries the VXA2 name, while the plain
        /// incompatible-media alarm just above (85) matches LOG_ALERT_INCOMPATIBLE_MEDIA at 113.
        /// </summary>
        public const int ALARM_ALERT_INCOMPATIBLE_VXA2_MEDIA = (86);
        public const int ALARM_ALERT_BAUD_RATE_ERROR         = (87);
        public const int ALARM_ALERT_NO_APPEND_DB_CHANGED     = (88);
        public const int ALARM_ALERT_NO_PACKETS_PROCESSED     = (89);
        public const int ALARM_ALERT_NO_CALLS_RECORDED        = (90);
        public const int ALARM_ALERT_NO_AUDIO_ACTIVITY          = (91);
        public const int ALARM_ALERT_NO_APPEND_NOT_EOD          = (92);
        public const int ALARM_FAULT_NO_TCPIP_ADAPTER  = (93);
        public const int ALARM_FAULT_MULTI_TCPIP_ADAPTERS = (94);
        public const int ALARM_ALERT_NO_SPACE_DB_UPDATE                = (95);
        public const int ALARM_ALERT_SPACE_OK_DB_UPDATE                = (96);
        public const int ALARM_ALERT_NO_APPEND_SWITCH_STANDBY          = (97);
        public const int ALARM_ALERT_RIC_DIED = (98);
        /// <summary>
        /// This is 99. No log code in this file carries the GENERIC_TRAP name.
        /// </summary>
        public const int ALARM_ALERT_GENERIC_TRAP = (99);
        public const int ALARM_ALERT_MEDIA_NOT_SUPPORTED                = (100);
        /// <summary>
        /// The alarm values 101 and 102 are unnamed; this code is 103.
        /// </summary>
        public const int ALARM_ALERT_CALL_AUTHENTICATION_SETUP         = (103);
        public const int ALARM_ALERT_CALL_AUTHENTICATION_PROCESSING    = (104);
        public const int ALARM_ALERT_RAM_DIAGS_MODE_SET                = (105);
        public const int ALARM_ALERT_CARD_DB_RESTART                   = (106);
        public const int ALARM_ALERT_NAS_CONNECTION_LOST               = (107);
        public const int ALARM_ALERT_NAS_NO_FREE_SPACE                 = (108);
        public const int ALARM_FAULT_NAS_FILE_ACCESS_FAILED            = (109);

        public const int ALARM_ALERT_NAS_IMPORT_DB_UPDATE              = (110);

        public const int ALARM_ALERT_CH_LINE_ERROR                     = (111);

        public const int ALARM_ALERT_CHANNEL_ERROR        = (112);
        public const int ALARM_ALERT_CTISERVER_DIED       = (113);
        public const int ALARM_ALERT_CTISERVER_EVENTS_FAILED = (114);
        public const int ALARM_ALERT_NO_SRC_TAPS          = (115);
        public const int ALARM_ALERT_DEVICE_MLS_ERROR     = (116);
        public const int ALARM_ALERT_NA_NO_EVENTS         = (117);
        public const int ALARM_ALERT_NA_NO_CALLS          = (118);

        public const int ALARM_ALERT_NAS_NEARLY_FULL      = (119);

        public const int ALARM_ALERT_NAS_RULE_UNASSIGNED_PRIM       = (120);
        public const int ALARM_ALERT_NAS_RULE_UNASSIGNED_BACK       = (121);
        public const int ALARM_ALERT_NAS_RULE_UNASSIGNED_PRIM_ALL   = (122);
        public const int ALARM_ALERT_NAS_RULE_UNASSIGNED_BACK_ALL   = (123);

        public const int ALARM_ALERT_CTI_SERVER_NO_MESSAGES         = (124);
        public const int ALARM_ALERT_CTI_SERVER_CLOCK_DRIFT         = (125);

        public const int ALARM_ALERT_TLL_NEARLY_EXPIRED             = (126);
        public const int ALARM_ALERT_TLL_EXPIRED                    = (127);

        public const int ALARM_ALERT_NO_AVAYA_REC_DEVICES           = (128);
        public const int ALARM_ALERT_NO_CALLS                       = (129);
        public const int ALARM_ALERT_CONSTANT_CALL                  = (130);
        public const int ALARM_FAULT_LIVE_ACQUIRE_BUFFERS_FULL      = (131); // when ram can't write tothe atabase in time
        public const int ALARM_ALERT_AVAYA_AES_CONN_LOST            = (132);
        public const int ALARM_ALERT_CONF_MEMBER_LIMIT              = (133);
        public const int ALARM_ALERT_UNABLE_TO_RECORD_DEV           = (134);
        public const int ALARM_ALERT_NO_CTI_CALLS                   = (135);
        public const int ALARM_ALERT_CONSTANT_CTI_CALL              = (136);
        public const int ALARM_ALERT_CENTRICITY_CTI_CONNECT_LOST    = (137);
        public const int ALARM_ALERT_CTISERVER_CONNECT_LOST_2       = (138);
        public const int ALARM_ALERT_CTISERVER_REMOTE_CONNECT_LOST_2= (139);
        public const int ALARM_ALERT_CTISERVER_SOURCE_CONNECT_LOST  = (140);
        public const int ALARM_ALERT_AVAYA_SSC_UNEXPECTED_ERROR     = (141);
        public const int ALARM_ALERT_PSAP_RESTART                   = (142);
        public const int ALARM_ALERT_AVAYA_REC_DEVICE_UNREGISTERED  = (143);

        public const int ALARM_ALERT_ELDERIX_SRC_CONNECTION_LOST      = (144);
        public const int ALARM_ALERT_NAS_RULE_UNASSIGNED_CALLSAFE      = (145);
        public const int ALARM_ALERT_NAS_CALLSAFE_NO_ACCESS            = (146);
        public const int ALARM_ALERT_NAS_CALLSAFE_BUFFER_FULL          = (147);

        public const int ALARM_ALERT_RTP_RAM_EXCEEDED_MAX_PORTS        = (148);
        public const int ALARM_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_PORTS  = (149);
        public const int ALARM_ALERT_RTP_RAM_UNABLE_TO_ALLOCATE_SPECIFIC_PORT = (150);

        public const int ALARM_ALERT_OPENTRADE_CTI_NO_PORTS            = (151);

        public const int ALARM_ALERT_CTI_OUT_OF_PORTS                  = (152);

        public const int ALARM_ALERT_ALCATEL_INVALID_DEVICE_ID		 = (153);
        public const int ALARM_ALERT_ALCATEL_MONITOR_LICENSE_LIMIT     = (154);
        public const int ALARM_ALERT_ALCATEL_UNABLE_TO_MONITOR_DEVICE  = (155);

        /// <summary>
        /// This is 156. Its log twin, LOG_CONFIG_SHUTDOWN_OS_SET at 332, belongs to the
        /// configuration family rather than to the alert family.
        /// </summary>
        public const int ALARM_ALERT_SHUTDOWN_OS_SET                   = (156);

	    public const int ALARM_ALERT_GENESYS_UNABLE_TO_REGISTER_DEVICE = (157);

        public const int ALARM_ALERT_PP_DB_RESTART                     = (158);

        public const int ALARM_ALERT_ALCATEL_NO_FREE_VOICE_LINK_CHANNELS = (159);

        public const int ALARM_ALERT_ALCATEL_CONFIG_ERROR                = (160);

        public const int ALARM_ALERT_ALCATEL_NO_AVAILABLE_RTP_CHANNEL    = (161);

        public const int ALARM_ALERT_ALCATEL_IP_DR_LINK_FAILURE          = (162);

        public const int ALARM_ALERT_ALCATEL_IP_LICENSE_LIMIT_REACHED    = (163);

        public const int ALARM_ALERT_AVAYA_THREAD_INACTIVE    = (164);
        public const int ALARM_ALERT_AVAYA_UNABLE_TO_MONITOR_DEVICE    = (165);
        /// <summary>
        /// These two QM alarms, 166 and 167, have no LOG_ constant of the same name. They push
        /// every later alarm in the lower block one step further from its log code.
        /// </summary>
        public const int ALARM_ALERT_QM_UNABLE_TO_QUERY = (166);
        public const int ALARM_ALERT_QM_UNABLE_TO_UPDATE_USER = (167);

        public const int ALARM_ALERT_ELDERIX_UNABLE_TO_MONITOR_DEVICE    = (168);

        public const int ALARM_ALERT_AVAYA_ACTIVE_UNABLE_TO_GET_DEVICEID = (169);

        public const int ALARM_ALERT_AVAYA_ACTIVE_UNABLE_TO_MONITOR_DEVICE = (170);

        public const int ALARM_ALERT_AVAYA_ACTIVE_UNABLE_TO_REGISTER_DEVICE = (171);

        public const int ALARM_ALERT_AVAYA_ACTIVE_RECORDING_DEVICE_POOL_EMPTY = (172);

        public const int ALARM_ALERT_AVAYA_ACTIVE_RTP_CHANNEL_POOL_EMPTY = (173);

        public const int ALARM_ALERT_AASTRA_UNABLE_TO_MONITOR_DEVICE = (174);

        //I'd like to keep these together
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXER_SEARCH_FAILED = (176);
        /// <summary>
        /// The alarm value 175 is unnamed; the audio-search alarms run from 176 to 181.
        /// </summary>
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXING_ERROR = (177);
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXER_FAILED_TO_DOWNLOAD_CALL = (178);
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXER_FAILED_TO_CONNECT = (179);
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXER_ANNOTATION_ERROR = (180);
        public const int ALARM_ALERT_AUDIO_SEARCH_INDEXER_TOO_MANY_UNENDED_CALLS = (181);

        public const int ALARM_ALERT_AASTRA_UNABLE_TO_CAPTURE_RTP_PORT = (182);

        public const int ALARM_ALERT_CALL_STARTTIME_INVALID = (183);

        /// <summary>
        /// The DATARAM client-disconnected suffix appears twice in the alarm numbering: as this
        /// ALARM_ALERT_ value at 184 and as ALARM_FAULT_DATARAM_CLIENT_DISCONNECTED at 1053.
        /// </summary>
        public const int ALARM_ALERT_DATARAM_CLIENT_DISCONNECTED = (184);

        /// <summary>
        /// This is 185. No LOG_ constant here carries the SHORETEL name.
        /// </summary>
        public const int ALARM_ALERT_SHORETEL_NO_ROUTE_POINTS_CONFIGURED = (185);

        public const int ALARM_ALERT_NO_RESILIENCY_PARTNER = (186);

        public const int ALARM_ALERT_SIEMENS_TRADING_TURRET_FAILURE    = (187);

        //4.2 - Report Scheduler Related Logs
        public const int ALARM_ALERT_REPORT_SCHEDULER_SEND_EMAIL_FAILURE = (189);
        /// <summary>
        /// The alarm value 188 is unnamed; the report scheduler alarms run from 189 to 191.
        /// </summary>
        public const int ALARM_ALERT_REPORT_SCHEDULER_FILE_SAVE_FAILURE = (190);
        public const int ALARM_ALERT_REPORT_SCHEDULER_GENERAL_ERROR = (191);
        //4.2 - End of Report Scheduler Related Logs


        public const int CRITICAL_ALARMS                             = (1000);
        /// <summary>
        /// Every alarm constant after CRITICAL_ALARMS in this file is greater than 1000, and every
        /// ALARM_ constant before it is at most 191. A comparison against CRITICAL_ALARMS therefore
        /// splits the two blocks as they stand, for example 1001 here against 191 for the last
        /// lower alarm. The marker itself, 1000, names no alarm.
        /// </summary>
        public const int ALARM_FAULT_RECORDER_FULL                   = (1001);
        public const int ALARM_FAULT_NO_CALLSTORE                    = (1002); // no longer used
        public const int ALARM_FAULT_UNLICENSED_SYSTEM               = (1003);
        public const int ALARM_FAULT_DRIVER_FAILURE                  = (1004);
        public const int ALARM_FAULT_NO_DRIVER                       = (1005);
        public const int ALARM_FAULT_HA_FAILURE                      = (1006);
        public const int ALARM_FAULT_ARCHIVE_DRIVE_GONE              = (1007);
        public const int ALARM_FAULT_ARCHDB_CREATE                   = (1008);
        /// <summary>
        /// The alarm values 1009 and 1010 are unnamed; this code is 1011.
        /// </summary>
        public const int ALARM_FAULT_DSP_FAIL                        = (1011);
        public const int ALARM_FAULT_RECORD_FAIL                     = (1012);
        public const int ALARM_FAULT_INSTALL_FAIL                    = (1013);
        public const int ALARM_FAULT_CARD_GONE                       = (1014);
        public const int ALARM_FAULT_CARD_FAILED                     = (1015);
        public const int ALARM_FAULT_CARD_UNMATCHED_HW               = (1016);
        public const int ALARM_FAULT_DALSALOR_LOW_BATTERY                 = (1017);
        public const int ALARM_FAULT_DALSALOR_LOST_COMM_WHILE_ON_BATTERY  = (1018);
        public const int ALARM_FAULT_RAM_DIED                        = (1019);
        public const int ALARM_FAULT_UNLICENSED_REPRODUCER           = (1020);
        public const int ALARM_FAULT_LINK_FAILED                     = (1021);
        public const int ALARM_FAULT_RAM_STARTUP_ERROR               = (1022);
        /// <summary>
        /// The alarm value 1023 is unnamed; this code is 1024.
        /// </summary>
        public const int ALARM_FAULT_FATAL_DRIVE_COMMS_FAILURE       = (1024);
        public const int ALARM_FAULT_LOW_MEMORY                      = (1025);
        public const int ALARM_FAULT_FIRMWARE_ERROR                  = (1026);
        public const int ALARM_FAULT_CARD_IN_ERROR                   = (1027);
        public const int ALARM_FAULT_CHANNEL_RECORD_ERROR            = (1028);
        public const int ALARM_FAULT_DB_FAILURE                      = (1029);
        public const int ALARM_FAULT_LOSMF_ALARM                     = (1030);
        public const int ALARM_FAULT_LOCRC_ALARM                     = (1031);
        public const int ALARM_FAULT_T1E1_RESTART_REQUIRED           = (1032);
        public const int ALARM_FAULT_RECORDER_FULL_ARCHIVING         = (1033);
        public const int ALARM_FAULT_RECORDER_FULL_NAS               = (1034);
        public const int ALARM_FAULT_NO_RADAR_DATA                   = (1035);
        public const int ALARM_FAULT_RADAR_BUFFER_OVERRUN            = (1036);
        public const int ALARM_FAULT_ARCHIVE_BAD_FIRMWARE            = (1037);
        public const int ALARM_FAULT_NGX_LOS                         = (1038);
        public const int ALARM_FAULT_PCAP_FILTER_TOO_LONG            = (1039);
        /// <summary>
        /// This is 1040, and no log code in this file carries this name.
        /// </summary>
        public const int ALARM_FAULT_UNLICENSED_WHEN_NON_ROVING      = (1040);
        public const int ALARM_FAULT_CTISERVER_EVENTS_FAILED         = (1041);
        public const int ALARM_FAULT_CTISERVER_DIED                  = (1042);
        public const int ALARM_FAULT_EVENT_QUEUE_HIGH                = (1043);
        public const int ALARM_FAULT_MLS_DISCON                      = (1044);
        public const int ALARM_FAULT_NO_FRAME_BUFFERS                = (1045);
	    public const int ALARM_FAULT_SCREEN_REC_SERVER_CONN_LOST     = (1046);
        public const int ALARM_FAULT_EKISA_CONFIGURATOR_CONN_LOST    = (1047);
        public const int ALARM_FAULT_CONTACT_CLOSURE_RECORD_FAILURE  = (1048);
        public const int ALARM_FAULT_INTEL_RAID_MONITOR_CRITICAL     = (1049);
        public const int ALARM_FAULT_NO_RECORD_BUFFERS               = (1050);
        /// <summary>
        /// The grace and expired alarms are 1051 and 1052, matching fault log codes 117 and 118.
        /// </summary>
        public const int ALARM_FAULT_SOFTWARELICENSE_GRACE           = (1051);
        public const int ALARM_FAULT_SOFTWARELICENSE_EXPIRED         = (1052);
        public const int ALARM_FAULT_DATARAM_CLIENT_DISCONNECTED     = (1053);
        /// <summary>
        /// At 1054, this is the highest value in the file and the last critical alarm.
        /// </summary>
        public const int ALARM_FAULT_SIEMENS_TRADING_GROUP_FAILURE   = (1054);

    };
}

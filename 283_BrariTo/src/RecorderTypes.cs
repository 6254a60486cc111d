using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace BrariTo
{
    /// <summary>
    /// Channel Name update mode enumerator.
    /// These are used in the CTI.
    /// </summary>
    public enum CHANNELNAME_UPDATE_MODE : uint
    {
        /// <summary>
        /// The values are sent as uint on the CTI, so their order and numbering must not change.
        /// </summary>
        UPDATE_MODE_ANY = 0,
        UPDATE_MODE_MANUAL,
        UPDATE_MODE_NOCHANGE,
        UPDATE_MODE_RESET,
        /// <summary>
        /// MAX_UPDATE_MODE counts the real modes (4) and can be used as a bound; it is not a mode
        /// itself.
        /// </summary>
        MAX_UPDATE_MODE,
    }

    /// <summary>
    /// Detailed configuration state of a recordable item.
    /// </summary>
    public enum DETAILED_CONFIGURATION : uint
    {
        /// <summary>
        /// These numbers are exchanged as uint values, so each explicit number must stay the same.
        /// </summary>
        RI_NO_EXTRA_CONFIGURATION = 0,
        RI_CAN_BE_CONFIGURED = 1,
        RI_AVAYA_ACTIVE_SSC = 2,
        RI_AVAYA_ACTIVE_MR = 3,
        RI_AASTRA_ACTIVE = 4,
    }

    /// <summary>
    /// The data type of a database field.
    /// </summary>
    public enum DatabaseFieldType
    {
        /// <summary>
        /// These numbers are separate from DBRECTYPE and do not match its codes. For example, Text
        /// is 0 here but DBRT_Text is 1.
        /// </summary>
        Text = 0,
        Integer = 1,
        DateTime = 2,
        TimeSpan = 3,
        Long = 4,
    }



    /// <summary>
    /// DBDefines holds the various types used by the database stored here for
    /// easy access by the Recorder.
    /// </summary>
    public static class DBDefines
    {
        /// <summary>
        /// The length of the long names for the DBDESCFIELDS used for stroign the
        /// data object in the CTICMD interface.
        /// </summary>
        public const int LONGNAMELENGTH = 81;


        /// <summary>
        /// The length of the short names for the DBDESCFIELDS used for stroign the
        /// data object in the CTICMD interface.
        /// </summary>
        public const int SHORTNAMELENGTH = 9;


        /// <summary>
        /// Audio Status field enumeration
        /// </summary>
        public enum DBAUDIOSTATUS
        {
            /// <summary>
            /// The implicit numbering starts at 0, and DBRE_AudioStatus stores these numbers, so
            /// the order must not change.
            /// </summary>
            DBAS_OK,
            DBAS_Fail,
            DBAS_MissingFromDevice,
            DBAS_NoSpaceOnDevice,
            DBAS_ErrorOnDevice,
            /// <summary>
            /// DBAS_Any comes last and stands for a wildcard, not a real status.
            /// </summary>
            DBAS_Any
        }


        /// <summary>
        /// Database Descriptor, this are required to be passed around on the CTI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DBDESCFIELD
        {
            /// <summary>
            /// With Pack = 1 there is no padding, so this layout must match the peer byte for byte.
            /// </summary>
            public uint RecEnum;
            public uint RecType;
            public uint Length;
            /// <summary>
            /// UnmanagedType.Bool marshals each Boolean as a 4-byte value.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean Invisible;
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean Indexed;
            public uint IndexLen;
            public uint Combined;
            /// <summary>
            /// The size is 9, the same as SHORTNAMELENGTH. ByValTStr keeps room for a terminator,
            /// so at most 8 characters fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public String ShortName;
            /// <summary>
            /// The size is 81, the same as LONGNAMELENGTH, which leaves at most 80 usable
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 81)]
            public String LongName;
        }

        /// <summary>
        /// Database fields required for passing around on the CTI
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DBDESCRIPTOR
        {
            /// <summary>
            /// A count of the descriptor entries that follow this header.
            /// </summary>
            public uint NumberOfItems;
        }



        /// <summary>
        /// Direction enumeration
        /// </summary>
        public enum DBDIRECTION
        {
            /// <summary>
            /// The implicit numbering starts at 0 and the values are stored per call, so the order
            /// must not change.
            /// </summary>
            DBD_Unknown,
            DBD_Incomming,
            DBD_Outgoing,
            DBD_Turret,
            DBD_Any,
        }

        /// <summary>
        /// Database Field Enumeration
        /// </summary>
        public enum DBRECENUM
        {
            /// <summary>
            /// The numbers are field codes used on the wire and in stored data. Entries must never
            /// be renumbered or reordered, and new ones must only be added at the end.
            /// </summary>
            DBRE_Start_DateTime = 1,
            DBRE_CallID = 2,                //Internal use only
            DBRE_PP_ID = 3,                 //ABC = this is the Port index (0..15) in the physical unit.
            DBRE_First_Frame = 4,           //Internal use only
            DBRE_Last_Frame = 5,            //Internal use only
            DBRE_Call_Flags = 6,            //Internal use only
            DBRE_Device_ID = 7,             //ABC = this is the logical recorder number
            DBRE_Calling_Name = 8,          //Name local to board of calling party if any - should be set by PP.
            DBRE_Called_Name = 9,           //Name local to board of called party if any - should be set by PP.
            DBRE_Calling_IP_Address = 10,   //Ethernet recorders - IP address for calling party
            DBRE_Called_IP_Address = 11,    //Ethernet recorders - IP address for called party
            DBRE_Calling_MAC = 12,          //MAC address for calling party.
            DBRE_Called_MAC = 13,           //MAC address for called party.
            DBRE_End_DateTime = 14,         //Yep - required.
            DBRE_MaxParties = 15,           //For conf recorded calls.
            DBRE_Calling_Digits = 16,       //Non-E.164 custom for VoIP Recorders
            DBRE_Called_Digits = 17,        //Non-E.164 custom for VoIP Recorders
            DBRE_Duration = 18,             //Call duration in milliseconds.
            DBRE_Extension = 19,            //Extension corresponding to this call channel.
            DBRE_OtherParty = 20,           //Free Text
            DBRE_Direction = 21,            //Incoming/Outgoing/Internal etc.
            DBRE_Trunk = 22,                //Trunk number corresponding to this call channel.
            DBRE_Agent_Group = 23,          //Agent Group corresponding to this call channel.
            DBRE_Channel_Name = 24,         //Free Text or Number
            DBRE_Correlation_Number = 25,
            DBRE_LogicalChannel = 26,       //Often time this gets mis-used as the Trunk number
            DBRE_RamID = 27,                //RAM this channel is recorded on
            DBRE_CardID = 28,               //Card ID on which this channel is recorded
            DBRE_PhysicalChannel = 29,      //Physical Channel this channel is recorded on
            DBRE_RingTime = 30,             //Ring time in milliseconds
            DBRE_Partner_CallID = 31,       //Operator and Caller Channel share the same partner call id" 
            DBRE_AlgorithmType = 32,        //AIES or AES-256
            DBRE_CallerID = 33,             //Free Text
            DBRE_DialledDigits = 34,        //Free Text
            DBRE_CallerNumber = 35,         //Free Text
            DBRE_CallerName = 36,           //Free Text
            DBRE_CalledNumber = 37,         // Free Text
            DBRE_CalledName = 38,           //Free Text
            DBRE_Description = 39,          //Free Text
            DBRE_TransRef = 40,             //Free Text
            DBRE_UserFlags = 41,            //Channel Flags one for each possible annotation, "Flagged from Archive"
            DBRE_AParty = 42,               //A Party Number.  Free Text
            DBRE_BParty = 43,               //B Party number; Free Text
            DBRE_ChannelNameA = 44,         //User-specified name for channel "A" - Free Text
            DBRE_ChannelNameB = 45,         //User-specified name for channel "B"- Free Text
            DBRE_ChannelNumber = 46,        // Channel Number - 32 Bit unsigned number
            DBRE_CallReference = 47,        //32-Bit unsigned transaction reference number
            DBRE_ConditionCode = 48,        // 32bit unsigned Condition code for ending a call.
            DBRE_LinkID = 49,               //32bit unsigned Identifies recording device on which the call was made.
            DBRE_CallHandle = 50,           //32bit unsigned Unique CallHandle for Unity drivers.
            DBRE_OrigCallHandle = 51,       //32bit unsigned Original Call Handle for Unity Drivers.
            DBRE_CallGUID = 52,             //Text	Unique GUID for CallItem
            DBRE_ExpiryDate = 53,           //Date	The date when the call will be automatically deleted.
            DBRE_Category = 54,             //ULONG - Numeric category of a call. Similar to Telephone Sub-Addressing.
            DBRE_SubCategory = 55,          //ULONG - Numeric sub-category of a call. Similar to Telephone Sub-Addressing.
            DBRE_CallType = 56,             //ULONG - Numeric Call Type of a call. 
            DBRE_EventStatus = 57,          //ULONG - Numeric Event Status of a call. 
            DBRE_APartyType = 58,           //ULONG - Numeric A Party Type of a call. 
            DBRE_BPartyType = 59,           //ULONG - Numeric B Party Type of a call. 
            DBRE_ChannelID = 60,            //ULONG - CTI/CAD/3rd Party assigned Channel ID
            DBRE_CallHandle1 = 61,          //ULONG - CTI/CAD/3rd Party assigned Call Handle - 1
            DBRE_CallHandle2 = 62,          //ULONG - CTI/CAD/3rd Party assigned Call Handle - 2
            DBRE_CallHandle3 = 63,          //ULONG - CTI/CAD/3rd Party assigned Call Handle - 3
            DBRE_AudioEncoding = 64,        //ULONG - The audio encoding eg A-law, u-law as an enum type
            DBRE_EncryptionState = 65,      //BOOLEAN - A flag to indicate the Encryption status
            DBRE_SecureKey = 66,            //ULONG - The Sercurty Key used for hte call, not stored by Recorder Software
            DBRE_RcvMode = 67,              //ULONG - Receive Mode
            DBRE_UnitID = 68,               //ULONG - Unit ID
            DBRE_UnitAlias = 69,            //Text - Unit Alias
            DBRE_ResourceID = 70,           //ULONG - Resource ID
            DBRE_ResourceAlias = 71,        //Text - Resource ALIAS
            DBRE_UserID = 72,               //ULONG - User ID
            DBRE_UserAlias = 73,            //Text - User Alias
            DBRE_ConsoleUnitID = 74,        //ULONG - Console ID
            DBRE_ConsoleUnitAlias = 75,     //Text - Console Alias
            DBRE_ConsoleUserID = 76,        //ULONG - Console User ID
            DBRE_ConsoleUserAlias = 77,     //Text - Console User Alias
            DBRE_ZoneID = 78,               //ULONG - Call ZoneID (no translation)
            DBRE_ZoneAlias = 79,            //Text - Call Zone Alias
            DBRE_SiteID = 80,               //ULONG - Call Site Id
            DBRE_SiteAlias = 81,            //Text - Call SiteAlias
            DBRE_TalkChannelType = 82,      //ULONG - Talk Channel Type
            DBRE_AudioAvailable = 83,       //ULONG - The media component(s) which are stored.
            DBRE_Frequency = 84,            //ULONG - Channel Frequency
            DBRE_PLCode = 85,               //ULONG - PL Code
            DBRE_CallDurationTruncated = 86,//BOOL - indicates if the call has run for the maximum recording length.
            DBRE_NAS_FirstFrame = 87,       //ULONG - Actual frame number relative to the NAS start.
            DBRE_NAS_LastFrame = 88,        //ULONG - Actual frame number relative to the NAS start.
            DBRE_EndOfCallReason = 89,      //BYTE - Identifies the reason for the termination of the call
            DBRE_AudioDestCondition = 90,   //ULONG - Condition of the recorded audio destination
            DBRE_CallShedStatus = 91,       //ULONG - Status of call shredding
            DBRE_CallerSubAddress = 92,     //Text - Caller telephone subaddress
            DBRE_CalledSubAddress = 93,     //Text - Called telephone subaddress
            DBRE_BaudRate = 94,             //ULONG - Baud rate
            DBRE_AnnotationRef = 95,        //Reserved for future use
            DBRE_AnnotationText = 96,       //Reserved for future use 
            DBRE_CallPriority = 97,         //ULONG - Call priority
            DBRE_CommunicationType = 98,    //??? - Simplex or Deplex call
            DBRE_SimplexDuplex = 99,        //??? - Simplex or Deplex call
            DBRE_AIEncryptionType = 100,    //??? - Encryption type AIES, AES-256
            DBRE_EncryptionFlag = 101,      //??? - Encryption flag on or off 
            DBRE_CallingSSI = 102,          //ULONG - Calling Radio Subscriber ID
            DBRE_CallingESN = 103,          //ULONG - Calling Radio Serial number
            DBRE_CalledPartyType = 104,     //??? - Called Party type
            DBRE_CalledSSI = 105,           //ULONG - Called Radio Subscriber ID
            DBRE_CalledESN = 106,           //ULONG - Called Radio Serial Number
            DBRE_TDPCallKey = 107,
            DBRE_VoIPSourceIP = 108,        //ULONG - Source IP address (from header of Ethernet frame)
            DBRE_VoIPSourcePort = 109,      //ULONG - Source Port number (from RTP header)
            DBRE_VoIPDestinationIP = 110,   //ULONG - Destination IP address (from the header of the Ethernet frame) 
            DBRE_VoIPDestinationPort = 111, //ULONG - Destination Port number (from RTP header)
            DBRE_Recorded_IP_Address = 112, //ULONG - Ethernet Recorder - Selected IP address
            DBRE_Console = 113,             //ULONG - SVS:  Console number
            DBRE_DeviceReference = 114,     //Voyager Device Reference Number
            DBRE_LineID = 115,              //??? - given by Unigy driver, however stored here 
            DBRE_LineText = 116,            //Text - "Line Text" (?) given by Unigy driver, however stored here
            DBRE_DigitalSignature = 117,    //Text - DigitalSignature of call.
            DBRE_SIPToAddress = 118,        //Calling IP Address.
            DBRE_SIPFromAddress = 119,      //Called IP Address.
            DBRE_ExtensionName = 120,       //Extension Name
            DBRE_OtherPartyName = 121,      //Other Party Name, only set for Avaya SBM so far.
            DBRE_SegmentID = 122,           //Segment ID
            DBRE_NAS_ID = 123,              //Network Archive Store ID
            DBRE_NAS_CallID = 124,          //Network Acrhive Store Call ID (Created by deleting a call, or writing to tape)
            DBRE_AgentID = 125,             //Agent ID.
            DBRE_AgentName = 126,           //Agent Name
            DBRE_CallIdentification = 127,
            DBRE_TerminalID = 128,
            DBRE_RadioChannelID = 129,
            DBRE_TalkGroup = 130,
            DBRE_ITSI = 131,
            DBRE_SubscriberAlias = 132,
            DBRE_TransferredTo = 133,       //Text - Transferred To Number
            DBRE_SIPCallID = 134,           //Text - SIP Call ID
            DBRE_SIPUserAgent = 135,        //Text - SIP User Angent (SIP terminal type and version)
            DBRE_SIPCcHandle = 136,         //Text - SIP CcHandle (Unique CcHandle - Unique to whole system)
            DBRE_SIPCallMode = 137,         //ULONG - SIP Call Mode (translation in CCUIAliasManager)
            DBRE_SIPCallingPartyFirstName = 138,    //Text - SIP Calling Party First Name
            DBRE_SIPCallingPartyLastName = 139,     //Text - SIP Calling Party Last Name
            DBRE_SIPCalledPartyFirstName = 140,     //Text - SIP Called Party First Name
            DBRE_SIPCalledPartyLastName = 141,      //Text - SIP Called Party Last Name
            DBRE_AudioID = 142,                     //Text - Audio ID, right now used for Cisco.
            DBRE_CampaignName = 143,                //Text - The campaign name for a predictive dialler.
            DBRE_QueueName = 144,                   //Text - The queue name for a call.
            DBRE_TurretMAC = 145,                   //Text - MAC address of the overhead.
            DBRE_FromID = 146,                      //Text - (Not in use)
            DBRE_ToID = 147,                        //Text - (Not in use)
            DBRE_SpkBusCallID = 148,                //Text - Unique call identifier.
            DBRE_ConferenceID = 149,                //Text - Conference ID for external calls.
            DBRE_Emergency = 150,                   //Text - On the overhead, flags external calls as emergency calls.
            DBRE_HandsetSpeakerInfo = 151,          //Text
            DBRE_StationID = 152,                   //Text - The Address of the Station-Side IWS.
            DBRE_TraderID = 153,                    //Text - Trader Identifier for external IP calls.
            DBRE_LineLAC = 154,                     //Text - The Line Access Code of an external call.
            DBRE_TraderName = 155,                  //Text - Trader Name.
            DBRE_LineName = 156,                    //Text - Line Name.
            DBRE_Outcome = 157,                     //ULONG - The outcome ID - See the ScenarioScripter API.
            DBRE_AccountID = 158,                   //ULONG - Account ID - See the ScenarioScripter API
            DBRE_AccountName = 159,                 //Text - Account Name - See the ScenarioScripter API.
            DBRE_List = 160,                        //ULONG - List ID  - From UDP - Solacom
            DBRE_PostCode = 161,                    //ULONG - PostCode ID - from UDP - Solacom
            DBRE_CallVisionID = 162,                //ULONG - Call Vision CallID
            DBRE_NAS_DigitalSignature = 163,        //Text - Network Archive Store Digital Signature
            DBRE_Escalation = 164,                  //Text - Used for creating a video link to a third party.
            DBRE_MotorolaCallType = 165,            //??? - Motorola Call Type.
            DBRE_Community = 166,                   //Text - 
            DBRE_NPA = 167,                         //Text - 
            DBRE_MainNPA = 168,                     //Text - 
            DBRE_XCord = 169,                       //Text - Long
            DBRE_YCord = 170,                       //Text - Lat
            DBRE_ZCord = 171,                       //Text - Not used yet.
            DBRE_HouseNum = 172,                    //Text - Plus Four
            DBRE_HouseSuff = 173,                   //Text
            DBRE_PrefixDir = 174,                   //Text
            DBRE_StreetName = 175,                  //Text
            DBRE_StreetSuff = 176,                  //Text
            DBRE_TrailingDir = 177,                 //Text
            DBRE_State = 178,                       //Text -                
            DBRE_ExtraInfo = 179,                   //Text -                
            DBRE_COS = 180,                         //Text -
            DBRE_TOS = 181,                         //Text -
            DBRE_Exchange = 182,                    //Text - Cellular
            DBRE_ESN = 183,                         //Text -
            DBRE_MainNum = 184,                     //Text -
            DBRE_OrderNum = 185,                    //Text - Zetron
            DBRE_NenaID = 186,                      //Text - Zetron
            DBRE_CountyID = 187,                    //Text -
            DBRE_AIPID = 188,                       //Text -
            DBRE_SourceID = 189,                    //Text -
            DBRE_Misc = 190,                        //Text -
            DBRE_CallCode = 191,                    //Text - 
            DBRE_Comments = 192,                    //Text -
            DBRE_CellID = 193,                      //BYTE
            DBRE_SecID = 194,                       //BYTE
            DBRE_TARCode = 195,                     //BYTE
            DBRE_Reserved = 196,
            DBRE_ALT = 197,                         //Text - Zetron
            DBRE_NenaReserved = 198,                //Text - Zetron
            DBRE_DPID = 199,                        //Text - Zetron
            DBRE_Reserved2 = 200,                   //Text
            /// <summary>
            /// Entries from here on have implicit numbers counting on from 200, so
            /// DBRE_CallSafe_NAS_ID is 201. Inserting anything above shifts every value after it.
            /// </summary>
            DBRE_CallSafe_NAS_ID,                   //CallSafe record
            DBRE_CallSafe_NAS_FirstFrame,           //CallSafe record
            DBRE_CallSafe_NAS_LastFrame,            //CallSafe record
            DBRE_CallSafe_State,                    //CallSafe record
            DBRE_CallSafe_Tag,                      //CallSafe record
            DBRE_CallSafe_DigitalSignature,         //CallSafe record
            DBRE_Network,                           //UCA
            DBRE_NetworkID,                         //UCA
            DBRE_BBID,                              //UCA
            DBRE_GenesysCallID,                     //UCA Call ID from the Genesys CTI switch
            DBRE_HoldTime,                          //UCA
            DBRE_ParkTime,                          //UCA
            DBRE_Calling_Number,                    //UCA E.164 formatted phone numbers retreivd from USM
            DBRE_Answering_Number,                  //UCA E.164 formatted phone numbers retreivd from USM
            DBRE_Answering_Name,                    //UCA
            DBRE_Connected_Time,                    //UCA
            DBRE_CTI_Call,                          //USM - denotes a CTI monitored call
            DBRE_SMS_Text,                          //USM call SMS_Text for a chat/message call
            DBRE_RTP_Channel,                       //USM - RTP Channel Indicator
            DBRE_Suppressed_Call,                   //UMS - Desktop Recording - Screen recording is associated with this call
            DBRE_External_CallID,                   //USM - CallId allocated by third-party driver (e.g. OpenScape CTI Gateway)
            DBRE_Pivot,                             //UMS - Internal use only - Desktop Interactions
            DBRE_Owner,                             //UMS - Internal use only - Desktop Interactions
            DBRE_DDI,                               //UMS - Either the Direct Dialling Inward Number associated with the extension (for calls to an extension on a dual purpose 8200), or the anonymous DDI Key of a port to register on a 4000 Recorder
            DBRE_AnsweredBy,                        //Answered By - can contain anything and is set by a variety of system
            DBRE_ApplicationID,                     //Feedback from Genesys
            DBRE_EADS_CallID,
            DBRE_QM_EvaluatedBy,                    //Quality Module - Call Evaluated By.                                           
            DBRE_QM_EvaluationCount,                //Quality Module - Call Evaluation Count.
            DBRE_QM_EvaluationScore,                //Quality Module - Call Evaluation Score.                                           
            DBRE_ScreenRecording_ID,                //Screen Recording Session ID.
            DBRE_ScreenRecording_Extra,             //Screen Recording Extra Info
            DBRE_AudioStatus,                       //Audio Status (see enum DBAUDIOSTATUS)
            DBRE_Nexidia_CallID,                    //Nexidia VMI Call ID (Long Int)
            DBRE_Nexidia_Score,                     //Nexidia VMI Score   
            DBRE_PNorrinix_CallID,                      //P-Norrinix CMS (Long Int)
            DBRE_PNorrinix_SegmentID,                   //P-Norrinix CMS Segment (Long Int)
            /// <summary>
            /// With implicit numbering, DBRE_OrganisationID comes to 238. Values added here must
            /// stay below 1000 to avoid clashing with the explicit block below.
            /// </summary>
            DBRE_OrganisationID,                    //ULONG - Organistation ID
            

            /// <summary>
            /// This explicit block starts at 1000, well clear of the implicit range above.
            /// </summary>
            DBRE_AnnotationText2 = 1000,
            DBRE_AnnotationText3 = 1001,
            DBRE_AnnotationText4 = 1002,
            DBRE_AnnotationText5 = 1003,
            DBRE_AnnotationText6 = 1004,
        }





        /// <summary>
        /// Codes 1 to 4 count on implicitly; the extended types start at 1001. The values go out as
        /// uint in RecType.
        /// </summary>
        public enum DBRECTYPE
        {
            DBRT_Text = 1,
            DBRT_Number,
            DBRT_DateTime,
            DBRT_UnicodeString,
            DBRT_ULONG	        = 1001,
	        DBRT_Bool	        = 1002,
	        DBRT_MilliSeconds	= 1003,
	        DBRT_Direction		= 1004,
	        DBRT_AI_Encryption	= 1005,
	        DBRT_PartyType		= 1006,
	        DBRT_CommunicationType = 1007,
	        DBRT_EncryptionFlag = 1008,
	        DBRT_SimplexDuplex = 1009,
	        DBRT_MotorolaCallType   = 1010,
	        DBRT_AudioAvailable     = 1011,	// 'LONG' version of DBRE_AudioAvailable
	        DBRT_EndOfCallReason    = 1012,
	        DBRT_CallSafeState      = 1013,
	        DBRT_AudioStatus        = 1014
        }
    }
}

/*
 * Defines bit flags for service alarms and string constants for alarm actions and real-time alarm
 * requests.
 */
using System;

namespace jaltaRen.Alarms.ServiceAlarms
{
	/// <summary>
	/// Service Alarms 
	/// </summary>
	#region eACTIVE_ALARMS enum

	[Flags]
	public enum eACTIVE_ALARMS : int
	{
		/// <summary>
		/// Each alarm has its own bit, so active alarms combine with bitwise OR; for example,
		/// eALARMACTIVE with eDISKLOWALARM is 33, and eNONE means no bit is set.
		/// </summary>
		eNONE							= 0,
		eALARMACTIVE					= 1,
		eNODEONLINEALARM				= 2,
		eSMRDTIMEOUTALARM				= 4,
		eACDTIMEOUTALARM				= 8,
		eFILEERRORALARM					= 16,
		eDISKLOWALARM					= 32,
		eINVALIDCONFIGALARM				= 64,
		eSMDRNOTEXTENDEDALARM			= 128,
		eSQLALARM						= 256,
		eMITAIALARM						= 512,
		eTOOMANYAGENTALARM				= 1024,
		eTOOMANYNODESALARM				= 2048,
		eEXCHANGEALARM					= 4096,
		eIQUEUEALARM					= 8192,
		eSMDRERRORALARM					= 16384,
		eACDERRORALARM					= 32768,
	};

	#endregion eACTIVE_ALARMS enum

	public class ServiceAlarms
	{
		// Service Alarm Actions.
		//
		public const string c_REALTIMESERVERLINKALARM	= "REALTIMESERVERLINKALARM";
	}

	public class RealTimeAlarmConstants
	{
		public const string c_ADDUPDATEALARM			= "AddUpdateAlarm";
		public const string c_DELETEALARM				= "DeleteAlarm";
		public const string c_TESTALARM					= "TestAlarm";
		public const string c_CONFIGURATIONCHANGE		= "ConfigurationChange";

	}

}

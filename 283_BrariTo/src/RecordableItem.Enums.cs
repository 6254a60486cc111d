using System;
using log4net;

namespace BrariTo
{
	// ProcessID is a unique enum that every Recording Processor will use to identify 
	// the voice data that is associated with a DB record
	// it needs to be defined individually in order to allow query optimization in the event that
	// we need to index a column on this value.

	public enum ProtocolProcessorID
	{
		/// <summary>
		/// Values are explicit and gaps are kept, since the number is stored with recordings; never
		/// renumber or reuse one.
		/// </summary>
		NBX = 2,
		GPOC = 3,
		WN_S3 = 5,
		Cisco = 6,
		Avaya = 7,
		LOGI = 8,
		PCIT = 9,
		Alcatel = 10,
		MGCP = 11,
		CiscoH323 = 12,
		SerialRADAR = 14,
		Elderix = 15,
		CTI = 16,
		Nebula = 17,
		Splicecom = 18,
		RTP = 19,
		Siemens = 20,
		VOIP_RTP = 21,
		ElderixCTI = 22,
		Nortel = 23,
		NortelBCM = 24,
		Ericsson = 25,
		NortelIP = 26,
		Panasonic = 27,
		ActiveRecording = 28,
		Speakerbus = 29,
		NEC = 30,
		TRICX = 31,
		Philips = 32,
		CTIOnly = 33,
		ShoreTel = 34,
		Tadiran = 35,
		WSC_CTI_Server = 36,
		Motorola = 37,
		ScreenRecording = 38,
		VoxSmart_CTI_Server = 39,
		/// <summary>
		/// Fallback for a source that maps to no known processor.
		/// </summary>
		Unknown = 999999,
	}

	/// <summary>
	/// Stored as uint; keep values in step with RecordableItemState.
	/// </summary>
	public enum RECORDABLE_ITEM_STATE : uint
	{
		RI_NOT_RECORDED = 0u,		// recordable item was never recorded
		RI_DELETE_ITEM = 1u,		// recordable item no longer used due to crash and re-load
		RI_RECORDED = 2u,			// recordable item has digits
		/// <summary>
		/// Marked as an error, so any use fails to compile; the value stays reserved.
		/// </summary>
		[Obsolete("RADAR no longer supported", true)]
		RI_RADAR_NOT_RECORDED = 3u,	// radar item was never recorded
		[Obsolete("RADAR no longer supported", true)]
		RI_RADAR_IN_ERROR = 4u,		// radar item is corrupt
		[Obsolete("RADAR no longer supported", true)]
		RI_RADAR_RECORDED = 5u,		// radar item has records
		RI_NA_DELETE = 6u,			// not applicable, delete only item
	}

	/// <summary>
	/// Mirrors the non-RADAR states with the same numbers, so casting between the two enums keeps
	/// meaning.
	/// </summary>
	public enum RecordableItemState
	{
		NotRecorded = 0,
		DeleteItem = 1,
		Recorded = 2,
	}
}

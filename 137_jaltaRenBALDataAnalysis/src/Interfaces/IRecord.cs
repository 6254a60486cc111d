/*
 * Minimal record contract: the source MediaServer, the record type, a bool-returning
 * ProcessRecord, ResetRecord and a Guid instance ID.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IRecord
	{
		 MediaServer Media { get; }
		 RecordTypes RecordType { get; }
		 bool ProcessRecord();
		 void ResetRecord();
		 Guid InstanceID { get; }
	}
}

/*
 * Wraps an IACDParser as an IRecord. The parsed text is turned into device and code objects:
 * account code, agent, extension, queue, make busy and DND codes. ACDTime is the record's
 * timestamp.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.ContactCenterManagement.Interfaces;


using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	 public interface IACDRecord : IRecord
	 {
		  IACDParser Parser { get; }
		  AccCode AccountCode { get; }
		  DateTime ACDTime { get; }
		  Agent Agent { get; }
		  Extn Extn { get; }
		  Queue Queue { get; }
		  MKBCode MKBCode { get; }
		  DNDCode DNDCode { get; }
		  string UserNotes { get; }

		  // mitai only
		  jaltaRen.CallControl.Events.BaseCallControlEvent MiTaiCallControlEvent { get;}

		  ACDRecordReturnCodes LastError { get; }
		  /// <summary>
		  /// Takes a TimeSpan offset. It is the only method declared here beyond those in IRecord.
		  /// </summary>
		  void AdjustTime(TimeSpan ts);
	 }
}

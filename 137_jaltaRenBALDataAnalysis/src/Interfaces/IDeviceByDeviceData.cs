/*
 * Extends IData for statistics kept per device, with a parent device and a midnight start date.
 * Data arrives through two Credit methods, one for records and one for conversation metadata.
 * Flush gains an overload that takes a time.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.CallControl.Events;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;



namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IDeviceByDeviceData : IData
	{
		Device Device { get; }
		Device ParentDevice { get; }
		DateTime MidnightStartDate { get; }		

		bool Credit(IRecord record);
		bool CreditConversation(ConvMetadata record);

		bool Flush(DateTime time);
	}
}

using System;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.CustomControls;


namespace jaltaRen.Forecasting 
{

	/// <summary>
	/// Device Type for Contact Center device selection
	/// </summary>
	public enum EDeviceType
	{
		/// <summary>
		/// Voice Object
		/// </summary>
		eVoice = 0,
		/// <summary>
		/// EMail Object
		/// </summary>
		eEMail = 1,
		/// <summary>
		/// Fax Object
		/// </summary>
		eFax = 2,
		/// <summary>
		/// Chat Object
		/// </summary>
		eChat = 3,
		/// <summary>
		/// SMS Object
		/// </summary>
		eSMS = 4,
		/// <summary>
		/// OpenMedia Object
		/// </summary>
		eOpenMedia = 5,
		/// <summary>
		/// Dialer Object
		/// </summary>
		Dialer = 6
	}

	public interface IForecastingServer
	{
		/// <summary>
		/// Returns historical data for one device or queue over the given dates, with the interval
		/// keys passed through as given.
		/// </summary>
		ForecastingData GetForecastingData (Guid deviceID, Boolean isQueue, Boolean overMidnight, DateTime[] forecastingDates, int FKLowTimeInterval, int FKHighTimeInterval, int FKReportPeriodInterval);
		DeviceDataset GetForecastingDevices(EDeviceType deviceType);
		void StoreForecastData(DSForecasting forecastData);
		/// <summary>
		/// This overload is unbounded. The next overload limits the data to a date range.
		/// </summary>
		DSForecasting GetStoredForecastDataForSchedule(Guid schedCode);
		DateTime[] GetDaysWithStoredForecastDataForSchedule(Guid schedCode);
		DSForecasting GetStoredForecastDataForSchedule(Guid schedCode, DateTime startDate, DateTime endDate);
		/// <summary>
		/// Schedules come back in the same DSForecasting dataset type that holds the forecast data.
		/// </summary>
		DSForecasting GetSchedules();
		Boolean Is6120Licensed();
	}
}

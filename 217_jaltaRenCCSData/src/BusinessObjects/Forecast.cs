/*
 * Exposes one forecast data row's start, end and count as virtual properties that read and write
 * the row by column name. For a deleted row, the getters fall back to the Original version,
 * because its current values can no longer be read.
 */
using System;
using System.Data;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class Forecast
    {

        /// <summary>
        /// Protected so that subclasses overriding the virtual properties can reach the row.
        /// </summary>
        protected TimeEventData.tblForecastDataRow forecast;

        public Forecast(TimeEventData.tblForecastDataRow forecastDataRow)
        {
            if(forecastDataRow == null)
                throw new ArgumentNullException("forecastDataRow", "The Forecast Row cannot be null");
            forecast = forecastDataRow;
        }

        public virtual DateTime StartDateTime
        {
            get
            {
                // A deleted row keeps only its Original version; reading the current version
                // throws DeletedRowInaccessibleException.
                if (forecast.RowState == DataRowState.Deleted)
                    return (DateTime)forecast["StartDateTime", DataRowVersion.Original];
                return (DateTime)forecast["StartDateTime"];
            }
            set
            {
                // Writes only when the value differs, so assigning the same value leaves the row
                // untouched and raises none of its change events.
                if ((DateTime)forecast["StartDateTime"] != value)
                {
                    forecast["StartDateTime"] = value;
                }
            }
        }

        public virtual DateTime EndDateTime
        {
            get
            {
                if (forecast.RowState == DataRowState.Deleted)
                    return (DateTime)forecast["EndDateTime", DataRowVersion.Original];
                return (DateTime)forecast["EndDateTime"];
            }
            set
            {
                if ((DateTime)forecast["EndDateTime"] != value)
                {
                    forecast["EndDateTime"] = value;
                }
            }
        }

        public virtual int ForecastCount
        {
            get
            {
                if (forecast.RowState == DataRowState.Deleted)
                    return (int)forecast["ForecastCount", DataRowVersion.Original];
                return (int)forecast["ForecastCount"];
            }
            set
            {
                if ((int)forecast["ForecastCount"] != value)
                {
                    forecast["ForecastCount"] = value;
                }
            }
        }
    }
}

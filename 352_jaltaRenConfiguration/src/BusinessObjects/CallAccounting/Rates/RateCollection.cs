using System;
using System.Collections.Generic;
using System.Data;

using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates
{
    [Serializable]
    public class RateCollection : EntityCollection<RateCollection, Rate>
    {       
        #region Constructors
        public RateCollection() { }

        internal RateCollection(IDataReader aDataReader) : base(aDataReader) { }
        #endregion 

        #region Overridden
        /// <summary>
        /// Rates have no extra mandatory CSV fields beyond those of the base collection.
        /// </summary>
        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            return base.GetMandatoryCSVFields();
        }

        #endregion

        protected override string TableName
        {
            get { return Rate.TableName; }
        }

        /// <summary>
        /// Override to parse time fields in the incoming rate file.
        /// </summary>
        /// <param name="target">Rate entity to add the property to.</param>
        /// <param name="propertyName">The name of the property to be added.</param>
        /// <param name="value">The value of the property.</param>
        protected override void MapPropertyValue(Rate target, string propertyName, object value)
        {
            // Property names are compared case-insensitively by upper-casing them. Both time
            // fields go through the same parsing.
            if (propertyName.ToUpper() == "PEAKMONTOFRISTARTHOUR")
            {
                value = parseTimeSpan(value.ToString());
            }

            if (propertyName.ToUpper() == "PEAKMONTOFRIENDHOUR")
            {
                value = parseTimeSpan(value.ToString());
            }

            base.MapPropertyValue(target, propertyName, value);
        }

        /// <summary>
        /// Take the incoming time (could be a time span or a datetime) and convert it to a timespan for the rate.
        /// </summary>
        /// <param name="value">The string representation of the time.</param>
        /// <returns>The corresponding timespan</returns>
        private static TimeSpan parseTimeSpan(string value)
        {
            // TimeSpan.MinValue marks that no value was parsed, so a parse failure can be detected
            // below.
            string work = value;
            TimeSpan ts = TimeSpan.MinValue;

            // Values containing AM or PM are read as date-times, and only the time of day is kept:
            // "2:30 PM" becomes 14:30:00.
            if (work.ToUpper().Contains("AM") || work.ToUpper().Contains("PM"))
            {
                DateTime convertedDate;
                if (DateTime.TryParse(work, out convertedDate))
                {
                    ts = convertedDate.TimeOfDay;
                }
            }
            else
            {
                if (!TimeSpan.TryParse(work, out ts)) ts = TimeSpan.MinValue;
            }
            // An AM/PM value that doesn't parse leaves the marker in place, and the import row
            // fails with a format error.
            if (ts == TimeSpan.MinValue)
            {
                throw new FormatException(string.Format("{0} is not in the correct format. Please use HH:MM:SS", work));
            }
            return ts;
        }
    }
}

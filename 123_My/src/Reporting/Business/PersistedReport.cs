/*
 * Holds the settings and data of one report request as an XML-serializable object, writes it to a
 * file and reads it back, and fills in its display strings for a chosen output language. Save
 * serializes every public read/write property under the element name given by its XmlElement
 * attribute. The static Load rebuilds an instance from such a file through the parameterless
 * constructor. Translate switches the current thread's culture to the output language, rewrites
 * the report name, date strings and time-interval strings from the stored enum and date values,
 * and then restores the culture captured when the instance was built. The string properties that
 * Translate fills are otherwise plain stored values, so a saved file holds whatever they contained
 * when Save ran.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Reporting.Business
{
    /// <summary>
    /// XmlSerializer relies on XmlRoot and on the public parameterless constructor, so that
    /// constructor must stay public for Load to work.
    /// </summary>
    [Serializable()]
    [XmlRoot(ElementName = "PersistedReport")]
    public class PersistedReport
    {
        /// <summary>
        /// Clone of the thread culture taken in the constructor. Being private, it is skipped by
        /// XmlSerializer, so after Load it reflects the culture of the thread that ran Load, not
        /// the one that ran Save.
        /// </summary>
        private CultureInfo m_DefaultCulture;
        /// <summary>
        /// Kept as the enum but exposed through ReportID as an int; Translate uses its integer
        /// value as the lookup key for the report name.
        /// </summary>
        protected ReportIndentifiers _ReportID;
        protected int _JobID;
        
        /// <summary>
        /// Serialized as an element of the report file along with the settings, so the file carries
        /// the data set's contents as well.
        /// </summary>
        protected DataSet _ReportDataSet;
        protected int _SecondaryDeviceID;
        protected bool _DisableExtendedHours;
        protected TimeIntervals _ExtendedHoursEndInterval;
        protected bool _IncludeDataForMonday;
        protected bool _IncludeDataForTuesday;
        protected bool _IncludeDataForWednesday;
        protected bool _IncludeDataForThursday;
        protected bool _IncludeDataForFriday;
        protected bool _IncludeDataForSaturday;
        protected bool _IncludeDataForSunday;
        protected TimeIntervals _StartIntervalType;
        protected TimeIntervals _EndIntervalType;
        protected int _DeviceID;
        protected jaltaRen.BAL.PeriodIntervals _PeriodIntervalType;
        protected DateTime _StartDate;
        protected DateTime _EndDate;
        protected bool _OverMidnight;
        
        protected Languages _OutputLanguage;
        protected string _FullDeviceName;
        protected string _UserName;
        /// <summary>
        /// Translate writes these AsString fields and _ReportName from the typed values. Their
        /// setters only store what they are given, so they can disagree with the typed values until
        /// Translate runs again.
        /// </summary>
        protected string _StartDateAsString;
        protected string _EndDateAsString;
        protected string _ReportName;
        protected DateTime _RequestDate;
        protected string _RequestDateAsString;
        protected string _StartTimeIntervalAsString;
        protected string _EndTimeIntervalAsString;
        protected string _CompanyName;
        protected int _ScheduleID;
        protected string _ScheduleName;
        
        /// <summary>
        /// Sets only CurrentCulture, not CurrentUICulture, so date formatting follows the output
        /// language. CreateSpecificCulture turns a neutral code such as "fr" into a specific
        /// culture such as "fr-FR", and it throws CultureNotFoundException for a name it does not
        /// know, before anything has changed.
        /// </summary>
        private void ChangeThread(string sCode)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(sCode);
        }

        /// <summary>
        /// Puts back the clone made in the constructor, not whatever culture was active just before
        /// Translate, so a culture set on this thread after construction is replaced as well.
        /// </summary>
        private void RestoreThead()
        {
            // Restore to default culture
            Thread.CurrentThread.CurrentCulture = m_DefaultCulture;
        }
        
        /// <summary>
        /// Opens the file as text and lets XmlSerializer build a new instance through the
        /// parameterless constructor and the property setters. A missing file makes the
        /// StreamReader constructor throw, which leaves sw null so the finally block skips Close.
        /// </summary>
        public static PersistedReport Load(string sFileName)
        {
            StreamReader sw = null;
            try
            {
                sw = new StreamReader(sFileName);
                XmlSerializer xs1 = new XmlSerializer(typeof(PersistedReport));
                return (PersistedReport)xs1.Deserialize(sw);
            }
            catch (Exception e)
            {
                // Records the exception in the Visual Basic runtime's project error state, then
                // throws it on to the caller; nothing is swallowed.
                ProjectData.SetProjectError(e);
                Exception e1 = e;
                throw e1;
            }
            finally
            {
                if (!Information.IsNothing(sw))
                {
                    sw.Close();
                }
            }
        }
        
        [XmlElement(ElementName = "ScheduleName")]
        public string ScheduleName
        {
            get
            {
                return _ScheduleName;
            }
            set
            {
                _ScheduleName = value;
            }
        }
        
        [XmlElement(ElementName = "ScheduleID")]
        public int ScheduleID
        {
            get
            {
                return _ScheduleID;
            }
            set
            {
                _ScheduleID = value;
            }
        }
        
        [XmlElement(ElementName = "CompanyName")]
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }
        
        [XmlElement(ElementName = "EndTimeIntervalAsString")]
        public string EndTimeIntervalAsString
        {
            get
            {
                return _EndTimeIntervalAsString;
            }
            set
            {
                _EndTimeIntervalAsString = value;
            }
        }
        
        [XmlElement(ElementName = "StartTimeIntervalAsString")]
        public string StartTimeIntervalAsString
        {
            get
            {
                return _StartTimeIntervalAsString;
            }
            set
            {
                _StartTimeIntervalAsString = value;
            }
        }
        
        [XmlElement(ElementName = "RequestDateAsString")]
        public string RequestDateAsString
        {
            get
            {
                return _RequestDateAsString;
            }
            set
            {
                _RequestDateAsString = value;
            }
        }
        
        [XmlElement(ElementName = "RequestDate")]
        public DateTime RequestDate
        {
            get
            {
                return _RequestDate;
            }
            set
            {
                _RequestDate = value;
            }
        }
        
        [XmlElement(ElementName = "JobID")]
        public int JobID
        {
            get
            {
                return _JobID;
            }
            set
            {
                _JobID = value;
            }
        }
        
        /// <summary>
        /// Converts between the int in the XML and the enum. The cast accepts any integer without
        /// error, including values with no named enum member.
        /// </summary>
        [XmlElement(ElementName = "ReportID")]
        public int ReportID
        {
            get
            {
                return (int)_ReportID;
            }
            set
            {
                _ReportID = (ReportIndentifiers)value;
            }
        }
        
        [XmlElement(ElementName = "ReportName")]
        public string ReportName
        {
            get
            {
                return _ReportName;
            }
            set
            {
                _ReportName = value;
            }
        }
        
        [XmlElement(ElementName = "EndDateAsString")]
        public string EndDateAsString
        {
            get
            {
                return _EndDateAsString;
            }
            set
            {
                _EndDateAsString = value;
            }
        }
        
        [XmlElement(ElementName = "StartDateAsString")]
        public string StartDateAsString
        {
            get
            {
                return _StartDateAsString;
            }
            set
            {
                _StartDateAsString = value;
            }
        }
        
        [XmlElement(ElementName = "UserName")]
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }
        
        [XmlElement(ElementName = "FullDeviceName")]
        public string FullDeviceName
        {
            get
            {
                return _FullDeviceName;
            }
            set
            {
                _FullDeviceName = value;
            }
        }
        
        /// <summary>
        /// Drives Translate: it picks the culture code, the language for the report-name lookup,
        /// and whether the fixed date format is used.
        /// </summary>
        [XmlElement(ElementName = "OutputLanguage")]
        public Languages OutputLanguage
        {
            get
            {
                return _OutputLanguage;
            }
            set
            {
                _OutputLanguage = value;
            }
        }
        
        [XmlElement(ElementName = "SecondaryDeviceID")]
        public int SecondaryDeviceID
        {
            get
            {
                return _SecondaryDeviceID;
            }
            set
            {
                _SecondaryDeviceID = value;
            }
        }
        
        [XmlElement(ElementName = "DisableExtendedHours")]
        public bool DisableExtendedHours
        {
            get
            {
                return _DisableExtendedHours;
            }
            set
            {
                _DisableExtendedHours = value;
            }
        }
        
        [XmlElement(ElementName = "ExtendedHoursEndInterval")]
        public TimeIntervals ExtendedHoursEndInterval
        {
            get
            {
                return _ExtendedHoursEndInterval;
            }
            set
            {
                _ExtendedHoursEndInterval = value;
            }
        }
        
        [XmlElement(ElementName = "ReportDataSet")]
        public DataSet ReportDataSet
        {
            get
            {
                return _ReportDataSet;
            }
            set
            {
                _ReportDataSet = value;
            }
        }
        
        [XmlElement(ElementName = "OverMidnight")]
        public bool OverMidnight
        {
            get
            {
                return _OverMidnight;
            }
            set
            {
                _OverMidnight = value;
            }
        }
        
        [XmlElement(ElementName = "StartDate")]
        public DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                _StartDate = value;
            }
        }
        
        [XmlElement(ElementName = "EndDate")]
        public DateTime EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForMonday")]
        public bool IncludeDataForMonday
        {
            get
            {
                return _IncludeDataForMonday;
            }
            set
            {
                _IncludeDataForMonday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForTuesday")]
        public bool IncludeDataForTuesday
        {
            get
            {
                return _IncludeDataForTuesday;
            }
            set
            {
                _IncludeDataForTuesday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForWednesday")]
        public bool IncludeDataForWednesday
        {
            get
            {
                return _IncludeDataForWednesday;
            }
            set
            {
                _IncludeDataForWednesday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForThursday")]
        public bool IncludeDataForThursday
        {
            get
            {
                return _IncludeDataForThursday;
            }
            set
            {
                _IncludeDataForThursday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForFriday")]
        public bool IncludeDataForFriday
        {
            get
            {
                return _IncludeDataForFriday;
            }
            set
            {
                _IncludeDataForFriday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForSaturday")]
        public bool IncludeDataForSaturday
        {
            get
            {
                return _IncludeDataForSaturday;
            }
            set
            {
                _IncludeDataForSaturday = value;
            }
        }
        
        [XmlElement(ElementName = "IncludeDataForSunday")]
        public bool IncludeDataForSunday
        {
            get
            {
                return _IncludeDataForSunday;
            }
            set
            {
                _IncludeDataForSunday = value;
            }
        }
        
        [XmlElement(ElementName = "StartIntervalType")]
        public TimeIntervals StartIntervalType
        {
            get
            {
                return _StartIntervalType;
            }
            set
            {
                _StartIntervalType = value;
            }
        }
        
        [XmlElement(ElementName = "EndIntervalType")]
        public TimeIntervals EndIntervalType
        {
            get
            {
                return _EndIntervalType;
            }
            set
            {
                _EndIntervalType = value;
            }
        }
        
        [XmlElement(ElementName = "DeviceID")]
        public int DeviceID
        {
            get
            {
                return _DeviceID;
            }
            set
            {
                _DeviceID = value;
            }
        }
        
        [XmlElement(ElementName = "PeriodIntervalType")]
        public jaltaRen.BAL.PeriodIntervals PeriodIntervalType
        {
            get
            {
                return _PeriodIntervalType;
            }
            set
            {
                _PeriodIntervalType = value;
            }
        }
        
        /// <summary>
        /// Captures a copy of the calling thread's culture so RestoreThead can return to it. Clone
        /// gives a separate copy, independent of the object the thread holds.
        /// </summary>
        public PersistedReport()
        {
            m_DefaultCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
        }
        
        /// <summary>
        /// Creates or overwrites the file with File.CreateText, which writes UTF-8, and serializes
        /// this instance into it. If serialization throws, the file has already been created or
        /// truncated; the error is recorded and rethrown, and the finally block still closes the
        /// writer.
        /// </summary>
        public void Save(string sFileName)
        {
            StreamWriter sw = default;
            try
            {
                sw = System.IO.File.CreateText(sFileName);
                XmlSerializer xs1 = new XmlSerializer(typeof(PersistedReport));
                xs1.Serialize(sw, this);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception e1 = e;
                throw e1;
            }
            finally
            {
                if (!Information.IsNothing(sw))
                {
                    sw.Close();
                }
            }
        }
        
        /// <summary>
        /// Should run after OutputLanguage, ReportID, the dates and the interval types are set, and
        /// before Save if the saved file is to carry matching display strings. The culture switch
        /// happens before the try, so if the language code is rejected there is nothing to restore.
        /// </summary>
        public void Translate()
        {
            // Temporarily set the current culture to that of the Report Output Language
            ChangeThread(jaltaRen.Lookup.Utility.getLanguageCodeForID(_OutputLanguage));
            try
            {
                // Builds a ReportNames lookup for the output language and fetches the single
                // string stored under the report's integer ID, replacing any earlier ReportName.
                _ReportName = ((TranslatorBase)new ReportNames(_OutputLanguage)).getSingleStringValueForKey(Convert.ToInt32(_ReportID));

                // Create Date
                // (don't allow formatting of Date to vary.
                // If Afrikaans, Date as dd/mm/yyyy, So use custom formatting)
                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(_OutputLanguage, Languages.Afrikaans, false)))
                {
                    // The Visual Basic operator helper compares the boxed enum values and is true
                    // only for Afrikaans. In a custom format the slash is still the current
                    // culture's date separator, so the separator comes from the output language's
                    // culture while the order stays day, month, year; day 5 of month 3 comes out
                    // as 05, then 03, then the four-digit year.
                    _StartDateAsString = _StartDate.ToString("dd/MM/yyyy");
                    _EndDateAsString = _EndDate.ToString("dd/MM/yyyy");
                    _RequestDateAsString = _RequestDate.ToString("dd/MM/yyyy");
                }
                else
                {
                    // ToShortDateString uses the current culture's short date pattern, which at
                    // this point belongs to the output language, so both order and separator
                    // follow that language.
                    _StartDateAsString = _StartDate.ToShortDateString();
                    _EndDateAsString = _EndDate.ToShortDateString();
                    _RequestDateAsString = _RequestDate.ToShortDateString();
                }

                // Passes the start interval's integer value unchanged, while the end interval is
                // passed as its value plus one, so an end interval with value 10 produces the
                // string for 11. The checked addition throws OverflowException instead of wrapping
                // if the value is int.MaxValue.
                _StartTimeIntervalAsString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(Convert.ToInt32(_StartIntervalType));
                _EndTimeIntervalAsString = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(checked(Convert.ToInt32(_EndIntervalType) + 1));
            }
            finally
            {
                // Runs whether the steps above succeed or throw, so the thread always returns to
                // the culture captured at construction.
                RestoreThead();
            }
        }
    }
}

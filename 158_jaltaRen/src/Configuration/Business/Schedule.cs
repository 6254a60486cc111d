/*
 * Holds one schedule row and moves it to and from the schedule data layer. The row has a
 * description, a start and end value and an enabled flag for each day of the week, and the key of
 * an exclusion list. A constructor sets _objScheduleData as the inherited _DataLayer, and the
 * keyed constructor then loads a row through getIndividual, with FillMe copying the returned data
 * into fields. AddNew and Update send every field to the data layer in one fixed order and stamp
 * _dtLastModified with the local time. The static CreateDefaultSchedule inserts two starter rows,
 * but only when no schedule rows exist.
 */
using System;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// The fields _intID, _ConnString, _DataLayer and _dtLastModified used below are not declared
    /// here, so they come from the base class chain.
    /// </summary>
    public class Schedule : BaseWithOutReportingDeviceBusiness
    {
        /// <summary>
        /// Typed reference to the same data object that is stored in the inherited _DataLayer;
        /// AddNew and Update reach the data layer through this field.
        /// </summary>
        jaltaRen.Configuration.Data.Schedule _objScheduleData;

        /// <summary>
        /// Key of the exclusion list this schedule uses; Guid.Empty means none, which is what
        /// FillMe stores for a DBNull column and what a new object starts with.
        /// </summary>
        private Guid _ExclusionList;
        private string _strDescription;
        /// <summary>
        /// Start and end values per day, kept as plain ints and passed to the data layer unchanged;
        /// nothing in this class checks that a start lies below its end or within any range.
        /// </summary>
        private int _intMonSt;
        private int _intMonEnd;
        private int _intTueSt;
        private int _intTueEnd;
        private int _intWedSt;
        private int _intWedEnd;
        private int _intThuSt;
        private int _intThuEnd;
        private int _intFriSt;
        private int _intFriEnd;
        private int _intSatSt;
        private int _intSatEnd;
        private int _intSunSt;
        private int _intSunEnd;

        /// <summary>
        /// One flag per day, stored apart from that day's times, so switching a day off leaves its
        /// start and end values in place.
        /// </summary>
        private bool _bIsMonEnabled;
        private bool _bIsTueEnabled;
        private bool _bIsWedEnabled;
        private bool _bIsThuEnabled;
        private bool _bIsFriEnabled;
        private bool _bIsSatEnabled;
        private bool _bIsSunEnabled;

        /// <summary>
        /// The data object is created and assigned to _DataLayer before getIndividual runs with
        /// vintID, so the inherited load already has the data layer set.
        /// </summary>
        public Schedule(System.Guid vintID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _objScheduleData = new jaltaRen.Configuration.Data.Schedule(_ConnString);
            _DataLayer = _objScheduleData;
            this.getIndividual(vintID); //fill properties
        }

        /// <summary>
        /// Builds an unloaded schedule for AddNew: the fields keep their C# defaults, so every time
        /// is 0, every day is disabled, the description is null and ExclusionList is Guid.Empty
        /// until set.
        /// </summary>
        public Schedule(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _objScheduleData = new jaltaRen.Configuration.Data.Schedule(_ConnString);
            _DataLayer = _objScheduleData;
        }

        public System.Guid ExclusionList
        {
            get
            {
                return _ExclusionList;
            }
            set
            {
                _ExclusionList = value;
            }
        }

        public bool IsSunEnabled
        {
            get
            {
                return _bIsSunEnabled;
            }
            set
            {
                _bIsSunEnabled = value;
            }
        }

        /// <summary>
        /// Enable/Disable this schedule row for the days specified above
        /// </summary>
        public bool IsSatEnabled
        {
            get
            {
                return _bIsSatEnabled;
            }
            set
            {
                _bIsSatEnabled = value;
            }
        }

        public bool IsFriEnabled
        {
            get
            {
                return _bIsFriEnabled;
            }
            set
            {
                _bIsFriEnabled = value;
            }
        }

        public bool IsThuEnabled
        {
            get
            {
                return _bIsThuEnabled;
            }
            set
            {
                _bIsThuEnabled = value;
            }
        }

        /// <summary>
        /// Enable/Disable this schedule row for the days specified above
        /// </summary>
        public bool IsWedEnabled
        {
            get
            {
                return _bIsWedEnabled;
            }
            set
            {
                _bIsWedEnabled = value;
            }
        }


        /// <summary>
        /// Enable/Disable this schedule row for the days specified above
        /// </summary>
        public bool IsTueEnabled
        {
            get
            {
                return _bIsTueEnabled;
            }
            set
            {
                _bIsTueEnabled = value;
            }
        }

        /// <summary>
        /// Enable/Disable this schedule row for the days specified above
        /// </summary>
        public bool IsMonEnabled
        {
            get
            {
                return _bIsMonEnabled;
            }
            set
            {
                _bIsMonEnabled = value;
            }
        }


        public string Description
        {
            get
            {
                return _strDescription;
            }
            set
            {
                _strDescription = value;
            }
        }


        /// <summary>
        /// The per-day time properties are pass-throughs with no checks; the values set here are
        /// exactly what AddNew and Update send.
        /// </summary>
        public int MondayStartTime
        {
            get
            {
                return _intMonSt;
            }
            set
            {
                _intMonSt = value;
            }
        }

        public int MondayEndTime
        {
            get
            {
                return _intMonEnd;
            }
            set
            {
                _intMonEnd = value;
            }
        }

        public int TuesdayStartTime
        {
            get
            {
                return _intTueSt;
            }
            set
            {
                _intTueSt = value;
            }
        }

        public int TuesdayEndTime
        {
            get
            {
                return _intTueEnd;
            }
            set
            {
                _intTueEnd = value;
            }
        }

        public int WednesdayStartTime
        {
            get
            {
                return _intWedSt;
            }
            set
            {
                _intWedSt = value;
            }
        }

        public int WednesdayEndTime
        {
            get
            {
                return _intWedEnd;
            }
            set
            {
                _intWedEnd = value;
            }
        }

        public int ThursdayStartTime
        {
            get
            {
                return _intThuSt;
            }
            set
            {
                _intThuSt = value;
            }
        }

        public int ThursdayEndTime
        {
            get
            {
                return _intThuEnd;
            }
            set
            {
                _intThuEnd = value;
            }
        }

        public int FridayStartTime
        {
            get
            {
                return _intFriSt;
            }
            set
            {
                _intFriSt = value;
            }
        }

        public int FridayEndTime
        {
            get
            {
                return _intFriEnd;
            }
            set
            {
                _intFriEnd = value;
            }
        }

        public int SaturdayStartTime
        {
            get
            {
                return _intSatSt;
            }
            set
            {
                _intSatSt = value;
            }
        }

        public int SaturdayEndTime
        {
            get
            {
                return _intSatEnd;
            }
            set
            {
                _intSatEnd = value;
            }
        }

        public int SundayStartTime
        {
            get
            {
                return _intSunSt;
            }
            set
            {
                _intSunSt = value;
            }
        }

        public int SundayEndTime
        {
            get
            {
                return _intSunEnd;
            }
            set
            {
                _intSunEnd = value;
            }
        }


        /// <summary>
        /// Inserts a row from 23 values in a fixed order: description, the seven start/end pairs
        /// Monday to Sunday, the seven flags Monday to Sunday, then the exclusion key. The returned
        /// key becomes _intID, so calling it again inserts another row and replaces _intID, which
        /// CreateDefaultSchedule relies on.
        /// </summary>
        public override void AddNew()
        {
            _intID = _objScheduleData.AddNew(_strDescription, _intMonSt, _intMonEnd, _intTueSt, _intTueEnd, _intWedSt, _intWedEnd, _intThuSt, _intThuEnd, _intFriSt, _intFriEnd, _intSatSt, _intSatEnd, _intSunSt, _intSunEnd,
                                            _bIsMonEnabled,_bIsTueEnabled,_bIsWedEnabled,_bIsThuEnabled,_bIsFriEnabled,_bIsSatEnabled,_bIsSunEnabled,
                                            _ExclusionList);
            // The timestamp comes from this process's local clock, not from the stored row.
            _dtLastModified = System.DateTime.Now;
        }

        public override void Update()
        {
            // Same argument order as AddNew, but with _intID placed first to pick the row, so it
            // is meant to run only after AddNew or a load has set that key.
            _objScheduleData.Update(_intID, _strDescription, _intMonSt, _intMonEnd, _intTueSt, _intTueEnd, _intWedSt, _intWedEnd, _intThuSt, _intThuEnd, _intFriSt, _intFriEnd, _intSatSt, _intSatEnd, _intSunSt, _intSunEnd,
                                        _bIsMonEnabled, _bIsTueEnabled, _bIsWedEnabled, _bIsThuEnabled, _bIsFriEnabled, _bIsSatEnabled, _bIsSunEnabled,
                                        _ExclusionList);
            _dtLastModified = System.DateTime.Now;
        }


        /// <summary>
        /// Only the first row of vData is read; any further rows are ignored.
        /// </summary>
        protected override void FillMe(System.Data.DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                var dt = vData;
                // Times, flags and LastModified go through Convert, which throws on DBNull, so an
                // empty value in any of those columns fails the load; only FKExclusionDaysList is
                // checked for DBNull.
                _strDescription = Convert.ToString(dt.Rows[0]["Description"]);
                _intMonSt = Convert.ToInt32(dt.Rows[0]["FKMonStartTime"]);
                _intMonEnd = Convert.ToInt32(dt.Rows[0]["FKMonEndTime"]);
                _intTueSt = Convert.ToInt32(dt.Rows[0]["FKTuesStartTime"]);
                _intTueEnd = Convert.ToInt32(dt.Rows[0]["FKTuesEndTime"]);
                _intWedSt = Convert.ToInt32(dt.Rows[0]["FKWedStartTime"]);
                _intWedEnd = Convert.ToInt32(dt.Rows[0]["FKWedEndTime"]);
                _intThuSt = Convert.ToInt32(dt.Rows[0]["FKThursStartTime"]);
                _intThuEnd = Convert.ToInt32(dt.Rows[0]["FKThursEndTime"]);
                _intFriSt = Convert.ToInt32(dt.Rows[0]["FKFriStartTime"]);
                _intFriEnd = Convert.ToInt32(vData.Rows[0]["FKFriEndTime"]);
                _intSatSt = Convert.ToInt32(dt.Rows[0]["FKSatStartTime"]);
                _intSatEnd = Convert.ToInt32(dt.Rows[0]["FKSatEndTime"]);
                _intSunSt = Convert.ToInt32(dt.Rows[0]["FKSunStartTime"]);
                _intSunEnd = Convert.ToInt32(dt.Rows[0]["FKSunEndTime"]);
                _dtLastModified = Convert.ToDateTime(dt.Rows[0]["LastModified"]);
                // A DBNull exclusion key maps to Guid.Empty, the same no-list value a new object
                // has; otherwise the column is cast directly to Guid.
                _ExclusionList = dt.Rows[0]["FKExclusionDaysList"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)dt.Rows[0]["FKExclusionDaysList"];
                // Storing PKey in _intID is what lets a later Update write back to this same row.
                _intID = (System.Guid)dt.Rows[0]["PKey"];
                _bIsMonEnabled = Convert.ToBoolean(dt.Rows[0]["IsMonEnabled"]);
                _bIsTueEnabled = Convert.ToBoolean(dt.Rows[0]["IsTueEnabled"]);
                _bIsWedEnabled = Convert.ToBoolean(dt.Rows[0]["IsWedEnabled"]);
                _bIsThuEnabled = Convert.ToBoolean(dt.Rows[0]["IsThuEnabled"]);
                _bIsFriEnabled = Convert.ToBoolean(dt.Rows[0]["IsFriEnabled"]);
                _bIsSatEnabled = Convert.ToBoolean(dt.Rows[0]["IsSatEnabled"]);
                _bIsSunEnabled = Convert.ToBoolean(dt.Rows[0]["IsSunEnabled"]);
            }
            else
            {
                // With no row, the description, times and timestamp are reset, with LastModified
                // set to DateTime.MinValue, but the day flags, _ExclusionList and _intID keep
                // their previous values.
                _strDescription = null;
                _intMonSt = 0;
                _intMonEnd = 0;
                _intTueSt = 0;
                _intTueEnd = 0;
                _intWedSt = 0;
                _intWedEnd = 0;
                _intThuSt = 0;
                _intThuEnd = 0;
                _intFriSt = 0;
                _intFriEnd = 0;
                _intSatSt = 0;
                _intSatEnd = 0;
                _intSunSt = 0;
                _intSunEnd = 0;
                _dtLastModified = System.DateTime.MinValue;
            }
        }

        /// <summary>
        /// _DataLayer and _objScheduleData point at one object, so the inherited reference is
        /// cleared and the object is disposed once through the typed field; AddNew and Update
        /// cannot be used afterwards.
        /// </summary>
        public override void Dispose()
        {
            _DataLayer = null;
            _objScheduleData.Dispose();
        }

        /// <summary>
        /// This function is used to create the default schedule row if none exists yet at all!
        /// </summary>
        public static void CreateDefaultSchedule(string ConnStr)
        {
            // The data object made here for counting is disposed once the count is read.
            int intScheduleCount;
            // getAll returns every schedule row, but only the count is used; any nonzero count
            // skips the seeding below, so repeated calls add the defaults just once.
            var objCountData = new jaltaRen.Configuration.Data.Schedule(ConnStr);
            try
            {
                intScheduleCount = objCountData.getAll().Rows.Count;
            }
            finally
            {
                objCountData.Dispose();
            }

            if (intScheduleCount == 0)
            {
                // One instance serves both inserts; every time, flag and description is set again
                // before the second AddNew, so the only value carried over is ExclusionList, which
                // stays Guid.Empty for both rows.
                Schedule sched = new Schedule(ConnStr);
                try
                {
                // Both descriptions are looked up by resource key, so the stored text depends on
                // the resources in use when the table is first seeded.
                var ResMgr = new jaltaRen.ResourceManagerNS.PFResourceManager();

                // First row: every day runs from 0 to 95 with all seven days enabled, and the
                // description comes from resource key "3".
                sched.MondayStartTime = 0;
                sched.MondayEndTime = 95;
                sched.TuesdayStartTime = 0;
                sched.TuesdayEndTime = 95;
                sched.WednesdayStartTime = 0;
                sched.WednesdayEndTime = 95;
                sched.ThursdayStartTime = 0;
                sched.ThursdayEndTime = 95;
                sched.FridayStartTime = 0;
                sched.FridayEndTime = 95;
                sched.SaturdayStartTime = 0;
                sched.SaturdayEndTime = 95;
                sched.SundayStartTime = 0;
                sched.SundayEndTime = 95;
                sched.IsMonEnabled = true;
                sched.IsTueEnabled = true;
                sched.IsWedEnabled = true;
                sched.IsThuEnabled = true;
                sched.IsFriEnabled = true;
                sched.IsSatEnabled = true;
                sched.IsSunEnabled = true;
                //Description will be populated from resource files for multi-lingual!
                sched.Description = ResMgr.GetString("3"); //Default - 24 hrs, all days
                // After this insert _intID holds the first row's key; the second AddNew overwrites
                // it.
                sched.AddNew();

                //Create 9am to 5pm Monday through Friday enabled schedule too!
                sched.MondayStartTime = 36; //9:00am
                sched.MondayEndTime = 67; //5:00pm
                sched.TuesdayStartTime = 36;
                sched.TuesdayEndTime = 67;
                sched.WednesdayStartTime = 36;
                sched.WednesdayEndTime = 67;
                sched.ThursdayStartTime = 36;
                sched.ThursdayEndTime = 67;
                sched.FridayStartTime = 36;
                sched.FridayEndTime = 67;
                // Saturday and Sunday also get 36 to 67 although they are disabled below, so those
                // hours are already stored if the days are switched on later.
                sched.SaturdayStartTime = 36;
                sched.SaturdayEndTime = 67;
                sched.SundayStartTime = 36;
                sched.SundayEndTime = 67;
                sched.IsMonEnabled = true;
                sched.IsTueEnabled = true;
                sched.IsWedEnabled = true;
                sched.IsThuEnabled = true;
                sched.IsFriEnabled = true;
                // Only Monday to Friday are enabled in the second row.
                sched.IsSatEnabled = false;
                sched.IsSunEnabled = false;
                //Description will be populated from resource files for multi-lingual!
                sched.Description = ResMgr.GetString("72"); //9 to 5 M-F
                sched.AddNew();
                }
                finally
                {
                    // Disposes sched, and with it its data object, whether or not either AddNew
                    // threw.
                    sched.Dispose();
                }
            }
        }

    }
}

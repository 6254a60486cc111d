/*
 * Holds a named list of excluded days: its key, its name, and the days as strings, read from and
 * written to the exclusion-list data layer. A load fills the name and key from the first row, then
 * fetches the list's days by key and appends each one as a long date string. New lists are stored
 * with AddNew, and existing ones change only through Update with separate lists of added and
 * removed dates, because the parameterless Update does nothing.
 */
using System;

namespace jaltaRen.Configuration.Business
{
    public class ScheduleExclusionList : BaseDeviceBusiness
    {

        jaltaRen.Configuration.Data.ScheduleExclusionList _ScheduleExclusionListData;

        /// <summary>
        /// The key is kept in this field rather than in the inherited _intID; AddNew, Update,
        /// Delete and FillMe all use _pkey.
        /// </summary>
        private Guid _pkey;
        private string _Name;
        private System.Collections.ArrayList _ExcludedDays;

        public ScheduleExclusionList(System.Guid pkey, string vstrConnString)
        {
            //ctor call to populate for an individual ID
            _ExcludedDays = new System.Collections.ArrayList();
            _ConnString = vstrConnString;
            _ScheduleExclusionListData = new jaltaRen.Configuration.Data.ScheduleExclusionList(_ConnString);
            _DataLayer = _ScheduleExclusionListData;

            // _ExcludedDays already exists here, so the load can append days to it.
            getIndividual(pkey); //fill properties
        }

        public ScheduleExclusionList(string vstrConnString)
        {
            //the default ctor instantiate
            _ExcludedDays = new System.Collections.ArrayList();
            _ConnString = vstrConnString;
            _ScheduleExclusionListData = new jaltaRen.Configuration.Data.ScheduleExclusionList(_ConnString);
            _DataLayer = _ScheduleExclusionListData;
        }

        public System.Guid Pkey
        {
            get
            {
                return _pkey;
            }
        }

        public System.Collections.ArrayList ExcludedDays
        {
            get
            {
                return _ExcludedDays;
            }
            set
            {
                _ExcludedDays = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public override void AddNew()
        {
            // Sends the ArrayList as it stands, with whatever the caller put in it; FillMe only
            // ever adds strings to it.
            _pkey = _ScheduleExclusionListData.AddNew(_Name, _ExcludedDays);
        }

        public void Update(System.Collections.ArrayList addedDates, System.Collections.ArrayList removedDates)
        {
            // Only the name, key and the two change lists are sent; _ExcludedDays itself is
            // neither sent nor changed here.
            _ScheduleExclusionListData.Update(_Name, _pkey,addedDates,removedDates);
        }

        public override void Dispose()
        {
            _DataLayer = null;
            _ScheduleExclusionListData.Dispose();
        }

        /// <Summary>
        ///  Deletes a Schedule Exclusion List Object
        /// </Summary>
        public override bool Delete()
        {
            // Calls Delete on _DataLayer by name at run time with _pkey in an argument array.
            // copyBack lets a by-reference parameter write a new value into args[0], and that
            // value is converted back into _pkey. The method returns true whenever the call does
            // not throw.
            object[] args = new object[] { _pkey };
            bool[] copyBack = new bool[] { true };

            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(_DataLayer, null, "Delete", args, null, null, copyBack, true);
            if (copyBack[0])
            {
                _pkey = (System.Guid)Microsoft.VisualBasic.CompilerServices.Conversions.ChangeType(args[0], typeof(System.Guid)); // refresh key
            }
            return true;
        }


        protected override void FillMe(System.Data.DataTable vData)
        {
            // If no row comes back, nothing is reset: the name, key and days keep their values.
            if (vData.Rows.Count > 0)
            {
                _Name = Convert.ToString(vData.Rows[0]["Name"]);
                _pkey = (System.Guid)vData.Rows[0]["PKey"];

                //now populate the collection
                var dtblExcludedList = _ScheduleExclusionListData.GetExcludedDaysForList(_pkey);

                // Days are appended to the existing collection, so loading into a list that
                // already holds days adds to it. Each date is cut to its day part and formatted
                // with ToLongDateString, which follows the current culture.
                foreach (System.Data.DataRow dr in dtblExcludedList.Rows)
                {
                    _ExcludedDays.Add(Convert.ToDateTime(dr["ExcludeDay"]).Date.ToLongDateString());
                }
            }
        }

        /// <summary>
        /// Not overriden functions - not supported!
        /// </summary>
        [Obsolete("Not supported for this class")]
        public override void Update()
        {
        }
    }
}

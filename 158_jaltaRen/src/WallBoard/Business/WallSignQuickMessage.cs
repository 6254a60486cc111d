/*
 * Holds one quick message for a site, with a start date and an end date, and syncs it with a
 * data-layer WallSignQuickMessage object. AddNew inserts the message and keeps the returned key,
 * and Update writes back under that key. FillMe copies the first row of a table, and when the
 * table has no rows it resets every field to an empty value rather than keeping old ones. After a
 * load that finds nothing, the object therefore holds Guid.Empty and DateTime.MinValue.
 */
using System;
using jaltaRen.WallBoard.Data;
using System.Data;
namespace jaltaRen.WallBoard.Business
{
    public class WallSignQuickMessage : BaseBusiness
    {


        #region    Private variables...

        private jaltaRen.WallBoard.Data.WallSignQuickMessage _WallSignQuickMessageData;
        private string _sMsgValue;
        /// <summary>
        /// Both dates stay at DateTime.MinValue until they are set or loaded, and AddNew sends them
        /// as they are.
        /// </summary>
        private DateTime _dStartDate;
        private DateTime _dEndDate;
        private Guid _iFKSite;

        #endregion

        #region    Property routines...

        public string MsgValue
        {
            get
            {
                return _sMsgValue;
            }
            set
            {
                _sMsgValue = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _dStartDate;
            }
            set
            {
                _dStartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _dEndDate;
            }
            set
            {
                _dEndDate = value;
            }
        }

        public Guid SiteID
        {
            get
            {
                return _iFKSite;
            }
            set
            {
                _iFKSite = value;
            }
        }

        #endregion

        #region    Constructors...
        public WallSignQuickMessage(string vConnectionString, Guid vID)
        {
            _ConnectionString = vConnectionString;
            _WallSignQuickMessageData = new jaltaRen.WallBoard.Data.WallSignQuickMessage(vConnectionString);
            _BaseDataObject = _WallSignQuickMessageData;
            GetIndividual(vID);
        }

        public WallSignQuickMessage(string vConnectionString)
        {
            _ConnectionString = vConnectionString;
            _WallSignQuickMessageData = new jaltaRen.WallBoard.Data.WallSignQuickMessage(vConnectionString);
            _BaseDataObject = _WallSignQuickMessageData;
        }
        #endregion

        #region    Method overrides...
        public override Guid AddNew()
        {
            // Update depends on the key stored here.
            _iPkey = _WallSignQuickMessageData.AddNew(_sMsgValue, _dStartDate, _dEndDate, _iFKSite);
            return _iPkey;
        }

        public override void Update()
        {
            // Changes are written to the row keyed by _iPkey. After an empty load, that key is
            // Guid.Empty.
            _WallSignQuickMessageData.Update(_iPkey, _sMsgValue, _dStartDate, _dEndDate, _iFKSite);
        }

        public override void FillMe(DataTable vData)
        {
            DataRowCollection tDRC = vData.Rows;
            if (tDRC.Count > 0)
            {
                _iPkey = (Guid)tDRC[0]["PKey"];
                _sMsgValue = tDRC[0]["MsgValue"].ToString();
                // The direct casts need the columns to hold DateTime and Guid values, and a DBNull
                // value throws InvalidCastException.
                _dStartDate = (DateTime)tDRC[0]["StartDate"];
                _dEndDate = (DateTime)tDRC[0]["EndDate"];
                _iFKSite = (Guid)tDRC[0]["FKSite"];
            }
            else
            {
                // Resetting here keeps values from an earlier load from carrying over when a key
                // is not found.
                _iPkey = Guid.Empty;
                // ToString never returns null for a loaded row, because DBNull becomes an empty
                // string. So a null message marks the no-row case.
                _sMsgValue = null;
                _dStartDate = DateTime.MinValue;
                _dEndDate = DateTime.MinValue;
                _iFKSite = Guid.Empty;
            }
            tDRC = null;
        }
        #endregion
    }
}

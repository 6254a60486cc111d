/*
 * Holds one named user variable value for a site and syncs it with a data-layer
 * WallSignUserVariable object. AddNew inserts the variable and keeps the returned key, and Update
 * writes the name, value and site back under that key. FillMe copies the first row of a table.
 * When the table is empty, it resets the key to Guid.Empty and the strings to null instead of
 * keeping earlier values.
 */
using System;
using jaltaRen.WallBoard.Data;
using System.Data;
namespace jaltaRen.WallBoard.Business
{
    public class WallSignUserVariable : BaseBusiness
    {


        #region    Private variables...

        private jaltaRen.WallBoard.Data.WallSignUserVariable _WallSignUserVariableData;
        private string _sName;
        private string _sMsgValue;
        private System.Guid _iFKSite;

        #endregion

        #region    Property routines...

        public string Name
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        public string MessageValue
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

        public System.Guid SiteID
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
        public WallSignUserVariable(string vConnectionString, Guid vID)
        {
            _ConnectionString = vConnectionString;
            // The data layer constructor takes the connection string as given.
            _WallSignUserVariableData = new jaltaRen.WallBoard.Data.WallSignUserVariable(vConnectionString);

            _BaseDataObject = _WallSignUserVariableData;
            // Runs only after both data-object fields point to the same data object.
            GetIndividual(vID);
        }

        public WallSignUserVariable(string vConnectionString)
        {
            _ConnectionString = vConnectionString;
            _WallSignUserVariableData = new jaltaRen.WallBoard.Data.WallSignUserVariable(vConnectionString);
            _BaseDataObject = _WallSignUserVariableData;
        }
        #endregion

        #region    Method overrides...
        public override Guid AddNew()
        {
            // Update depends on this stored key.
            _iPkey = _WallSignUserVariableData.AddNew(_sName, _sMsgValue, _iFKSite);
            return _iPkey;
        }

        public override void Update()
        {
            // Targets _iPkey, which is Guid.Empty after an empty load.
            _WallSignUserVariableData.Update(_iPkey, _sName, _sMsgValue, _iFKSite);
        }

        public override void FillMe(DataTable vData)
        {
            DataRowCollection tDRC = vData.Rows;
            // Only the first row is read, even if more rows are present.
            if (tDRC.Count > 0)
            {
                _iPkey = (Guid)tDRC[0]["PKey"];
                _sName = tDRC[0]["Name"].ToString();
                // A DBNull name or value becomes an empty string through ToString, while the Guid
                // casts throw on DBNull.
                _sMsgValue = tDRC[0]["MsgValue"].ToString();
                _iFKSite = (Guid)tDRC[0]["FKSite"];
            }
            else
            {
                _iPkey = Guid.Empty;
                // Null strings appear only in this branch, because loaded rows always give
                // non-null strings. A null name therefore signals that no row was found.
                _sName = null;
                _sMsgValue = null;
                _iFKSite = Guid.Empty;
            }
            tDRC = null;
        }
        #endregion
    }
}

/*
 * Holds one trunk: its name, reporting text, node key and active state, plus a site key and site
 * name that are only read from the database. The data layer receives the security role when it is
 * constructed. AddNew stores the new key the data layer returns, and Update sends the fields back
 * by that key. FillMe copies the first row of a lookup, turning DBNull columns into Guid.Empty,
 * null or false.
 */
using System;

namespace jaltaRen.Configuration.Business
{
    public class Trunk : BaseBelongsToGroup
    {

        #region Constructors

        /// <summary>
        /// Typed reference to the same object that is stored in _DataLayer; the site fields have no
        /// setters and change only in FillMe.
        /// </summary>
        jaltaRen.Configuration.Data.Trunk _TrunkData;
        private System.Guid _intNode;
        private string _sSiteName;
        private System.Guid _iSiteKey;

        public Trunk(string vstrConnString,System.Guid iSecurityRole)
        {
            _ConnString = vstrConnString;
            _TrunkData = new jaltaRen.Configuration.Data.Trunk(_ConnString,iSecurityRole);
            _DataLayer = _TrunkData;
        }

        /// <summary>
        /// The id here is an int and is passed straight to getIndividual, while FillMe stores the
        /// loaded key in _intID as a Guid.
        /// </summary>
        public Trunk(int vintTrunkID, string vstrConnString,System.Guid iSecurityRole)
        {
            _ConnString = vstrConnString;
            _TrunkData = new jaltaRen.Configuration.Data.Trunk(_ConnString, iSecurityRole);
            _DataLayer = _TrunkData;
            this.getIndividual(vintTrunkID); //fill properties
        }

        #endregion


        #region Properties
        public string SiteName
        {
            get
            {
                return _sSiteName;
            }
        }

        public System.Guid SiteKey
        {
            get
            {
                return _iSiteKey;
            }
        }

        /// <summary>
        /// The Node - Site, Group, or nothing
        /// </summary>
        public System.Guid Node
        {
            get
            {
                return _intNode;
            }
            set
            {
                _intNode = value;
            }
        }
        #endregion

        #region Main Functions

        public override void AddNew()
        {
            _intID = _TrunkData.AddNew(_strName, _strReporting, _intNode, Active);
            _dtLastModified = System.DateTime.Now;
        }

        /// <summary>
        /// Inserts from the arguments and only then copies them into the fields, so if the data
        /// call throws, the fields keep their old values.
        /// </summary>
        public void AddNew(string vstrName, string vstrReporting, System.Guid vintNode)
        {
            _intID = _TrunkData.AddNew(vstrName, vstrReporting, vintNode, Active);
            //same code as above
            _strName = vstrName;
            _strReporting = vstrReporting;
            _intNode = vintNode;
            _dtLastModified = System.DateTime.Now;
        }
        /// <summary>
        /// Unlike AddNew, which receives the key, Update passes the key fourth, after name,
        /// reporting and node.
        /// </summary>
        public override void Update()
        {
            // Sends the current Active state as the last argument.
            _TrunkData.Update(_strName, _strReporting, _intNode, _intID, Active);
            _dtLastModified = System.DateTime.Now;
        }

        protected override void FillMe(System.Data.DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                _dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                _strName = Convert.ToString(vData.Rows[0]["Name"]);
                _strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
                // DBNull node and site keys become Guid.Empty, and a DBNull site name becomes
                // null.
                _intNode = vData.Rows[0]["FKNode"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)vData.Rows[0]["FKNode"];
                _iSiteKey = vData.Rows[0]["Site_Key"] == System.DBNull.Value ? System.Guid.Empty : (System.Guid)vData.Rows[0]["Site_Key"];
                _sSiteName = vData.Rows[0]["Site_Name"] == System.DBNull.Value ? null : Convert.ToString(vData.Rows[0]["Site_Name"]);
                // A DBNull isActive is read as inactive.
                _active = Convert.ToBoolean(vData.Rows[0]["isActive"] == System.DBNull.Value ? false : vData.Rows[0]["isActive"]);
            }
            else
            {
                // With no row, every field, including the key and the site fields, is reset, so
                // the object reads as not loaded.
                _dtLastModified = System.DateTime.MinValue;
                _intID = new System.Guid();
                _strName = null;
                _strReporting = null;
                _intNode = new System.Guid();
                _iSiteKey = new System.Guid();
                _sSiteName = null;
                _active = false;
            }
        }

        public override void Dispose()
        {
            // Clears the inherited reference, then disposes the same object through the typed
            // field.
            _DataLayer = null;
            _TrunkData.Dispose();
        }
        #endregion


    }
}

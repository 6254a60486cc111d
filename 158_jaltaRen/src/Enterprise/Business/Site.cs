/*
 * Represents one site's settings, stores them in fields and saves them through a data-layer Site
 * object. Both constructors build that data object, and the second one also loads a row by key;
 * FillMe then copies the columns into the fields. AddNew and AddNewWithComputerID insert the site
 * row, insert smart-algorithm priorities when enabled, and then create a default wallboard site
 * for the new key. The static CreateDefaultSite overloads fill in default values, call one of the
 * insert methods and then create a default media server. Update writes the fields back, and it
 * rewrites priorities only when smart algorithms are enabled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.WallBoard.Business;

namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// _ConnectionString, _Data, _iPkey and _dtLastModified are not declared in this class, so they
    /// come from EnterpriseBase.
    /// </summary>
    public class Site : EnterpriseBase
    {

        // Private internal fields corresponding to properties.
        private string _sName;
        private int _iTimeZoneKey;
        /// <summary>
        /// Guid.Empty stands for "no node". FillMe also writes Guid.Empty when the column is
        /// DBNull.
        /// </summary>
        private Guid _iNodeToClockAgainstKey = Guid.Empty;
        /// <summary>
        /// Passed to every data-layer Site that this class creates, so inserts and updates run
        /// under this role.
        /// </summary>
        private Guid _iSecurityRoleID = Guid.Empty;
        /// <summary>
        /// Controls whether the four priority fields are written in AddNew and Update and read in
        /// FillMe.
        /// </summary>
        private bool _bIsSmartAlgorithmsEnabled;

        private string _MailServer;
        private int _Language;
        /// <summary>
        /// A typed view of _Data, kept so GetPriorities can call Site-specific data methods.
        /// </summary>
        private Data.Site _oSite;

        /// <summary>
        /// The four priorities are saved only when _bIsSmartAlgorithmsEnabled is true, and the
        /// empty-table branch of FillMe does not reset them.
        /// </summary>
        private jaltaRen.Lookup.NodeFamilies _Priority1;
        private jaltaRen.Lookup.NodeFamilies _Priority2;
        private jaltaRen.Lookup.NodeFamilies _priority3;
        private jaltaRen.Lookup.NodeFamilies _priority4;

        /// <summary>
        /// Both override flags are sent only by Update. AddNew ignores them and FillMe never loads
        /// them.
        /// </summary>
        private bool _bOverrideMailServer = false;
        private bool _bOverrideLanguage = false;
        /// <summary>
        /// Only the static CreateDefaultSite methods set this, by writing the private field
        /// directly. It is passed only to the data-layer AddNew.
        /// </summary>
        private bool _isDefaultSite = false;
        /// <summary>
        /// Defaults to true on a new object, but FillMe maps a DBNull column to false.
        /// </summary>
        private bool _isChatEnabled = true;

        /// <summary>
        /// Initialises a new instance of Site Class
        /// </summary>
        public Site(String vConnectionString, Guid iSecurityRoleID)
        {
            _ConnectionString = vConnectionString;
            _Data = new jaltaRen.Enterprise.Data.Site(vConnectionString, iSecurityRoleID);
            // The cast must happen before any load, because GetPriorities reads through _oSite.
            _oSite = (jaltaRen.Enterprise.Data.Site)_Data;
            _iSecurityRoleID = iSecurityRoleID;
        }

        /// <summary>
        /// Initialises a new instance of Site Class and populates it with required data.
        /// </summary>
        /// <param name="vID">Primary key of the node which is to be fetched.</param>
        /// <remarks>
        /// Data hydration on the instance of this class happens in the primary constructor. Follow the same pattern for all other
        /// classes. Please use GetIndividual() for the same.
        /// </remarks>
        public Site(String vConnectionString, Guid vID, Guid iSecurityRoleID)
        {
            _ConnectionString = vConnectionString;
            _Data = new jaltaRen.Enterprise.Data.Site(vConnectionString, iSecurityRoleID);
            _oSite = (jaltaRen.Enterprise.Data.Site)_Data;
            // Loading runs here through the data object built two lines above, so _Data and _oSite
            // are already in place when FillMe and GetPriorities run.
            this.GetIndividual(vID);
            _iSecurityRoleID = iSecurityRoleID;
        }

        public bool OverrideAllMailServers
        {
            get { return _bOverrideMailServer; }
            set { _bOverrideMailServer = value; }
        }

        public bool OverrideAllLanguages
        {
            get { return _bOverrideLanguage; }
            set { _bOverrideLanguage = value; }
        }

        public int Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public string MailSever
        {
            get { return _MailServer; }
            set { _MailServer = value; }
        }

        public jaltaRen.Lookup.NodeFamilies Priority1
        {
            get { return _Priority1; }
            set { _Priority1 = value; }
        }
        public jaltaRen.Lookup.NodeFamilies Priority2
        {
            get { return _Priority2; }
            set { _Priority2 = value; }
        }
        public jaltaRen.Lookup.NodeFamilies Priority3
        {
            get { return _priority3; }
            set { _priority3 = value; }
        }
        public jaltaRen.Lookup.NodeFamilies Priority4
        {
            get { return _priority4; }
            set { _priority4 = value; }
        }

        // Corresponding Property procedures.
        public bool IsSmartAlgorithmsEnabled
        {
            get { return _bIsSmartAlgorithmsEnabled; }
            set { _bIsSmartAlgorithmsEnabled = value; }
        }

        public Guid NodeToClockAgainstKey
        {
            get { return _iNodeToClockAgainstKey; }
            set { _iNodeToClockAgainstKey = value; }
        }
        public int TimeZoneKey
        {
            get { return _iTimeZoneKey; }
            set { _iTimeZoneKey = value; }
        }

        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public bool IsChatEnabled
        {
            get { return _isChatEnabled; }
            set { _isChatEnabled = value; }
        }

        /// <summary>
        /// Adds a new site record and returns its primary key.
        /// </summary>
        /// <returns>Primary key of the new row.</returns>
        /// <remarks>
        /// </remarks>
        public override Guid AddNew()
        {
            // Each call builds a fresh data object from the stored connection string and role
            // instead of reusing _Data.
            Data.Site oData = new Data.Site(this._ConnectionString.ToString(), _iSecurityRoleID);
            // The returned key is stored in _iPkey, so later Update calls and GetPriorities
            // address this new row.
            _iPkey = oData.AddNew(this._sName, this._iTimeZoneKey, this._iNodeToClockAgainstKey,
                                                                    this._bIsSmartAlgorithmsEnabled, this._MailServer, this._Language,
                                                                    this._isDefaultSite, this.IsChatEnabled);

            // When smart algorithms are disabled, no priority row is written for the new site.
            if (_bIsSmartAlgorithmsEnabled == true)
            {
                oData.AddSiteSmartAlgorithmPriorities(_iPkey, _Priority1, _Priority2, _priority3, _priority4);
            }

            // This step needs the key of the row just inserted, so it has to follow the insert.
            jaltaRen.WallBoard.Business.WallSignService.CreateDefaultWallBoarderSite(this._ConnectionString.ToString(), _iPkey);

            // Uses the local clock, not the database's ModifiedOn value that FillMe would read.
            _dtLastModified = DateTime.Now;

            return this._iPkey;
        }
        /// <summary>
        /// Adds a new site record for the given computer and returns its primary key.
        /// </summary>
        /// <returns>Primary key of the new row.</returns>
        /// <remarks>
        /// </remarks>
        public Guid AddNewWithComputerID(Guid ComputerID)
        {
            // Same steps as AddNew, except that ComputerID is passed on to the wallboard setup.
            Data.Site oData = new Data.Site(this._ConnectionString.ToString(), _iSecurityRoleID);
            _iPkey = oData.AddNew(this._sName, this._iTimeZoneKey, this._iNodeToClockAgainstKey,
                                                                    this._bIsSmartAlgorithmsEnabled, this._MailServer, this._Language,
                                                                    this._isDefaultSite, this.IsChatEnabled);

            if (_bIsSmartAlgorithmsEnabled == true)
            {
                oData.AddSiteSmartAlgorithmPriorities(_iPkey, _Priority1, _Priority2, _priority3, _priority4);
            }

            jaltaRen.WallBoard.Business.WallSignService.CreateDefaultWallBoarderSite(this._ConnectionString.ToString(), _iPkey, ComputerID);

            _dtLastModified = DateTime.Now;

            return this._iPkey;
        }
        /// <summary>
        /// Always inserts a new default site, with no check for existing sites, unlike the overload
        /// that takes a ComputerID.
        /// </summary>
        public static void CreateDefaultSite(string ConnStr, Int32 DefaultLanguageCode, string MailServer)
        {
            try
            {
                // Built with Guid.Empty as the security role, and that role is passed on to the
                // data calls made by AddNew.
                Site oSite = new Site(ConnStr, Guid.Empty);
                jaltaRen.ResourceManagerNS.PFResourceManager Resmngr = null;
                Resmngr = new jaltaRen.ResourceManagerNS.PFResourceManager();

                // The site name comes from the resource manager's string "4".
                oSite.Name = Resmngr.GetString("4");
                oSite.IsSmartAlgorithmsEnabled = false;
                oSite.Language = DefaultLanguageCode;
                oSite.MailSever = MailServer;
                oSite.NodeToClockAgainstKey = Guid.Empty;
                // A fixed time zone key of 26 is stored for the default site.
                oSite.TimeZoneKey = 26;
                oSite._isDefaultSite = true;

                // AddNew inserts the row and the wallboard site. The key it returns then gets a
                // default media server.
                Guid SiteID = oSite.AddNew();

                Voice3300ICPMiTAI.CreateDefaultMediaServer(ConnStr, SiteID);
            }
            catch (Exception ex)
            {
                // Any failure from the steps above reaches the caller; nothing is swallowed here.
                throw ex;
            }
        }
        /// <summary>
        /// Create default site
        /// </summary>
        /// <param name="ConnStr"></param>
        /// <param name="DefaultLanguageCode"></param>
        /// <param name="MailServer"></param>
        /// <param name="ComputerID"></param>
        public static void CreateDefaultSite(string ConnStr, Int32 DefaultLanguageCode, string MailServer, Guid ComputerID)
        {
            try
            {
                Site oSite = new Site(ConnStr, Guid.Empty);
                jaltaRen.ResourceManagerNS.PFResourceManager Resmngr = null;
                Resmngr = new jaltaRen.ResourceManagerNS.PFResourceManager();
                // create default site only when there is no site present
                jaltaRen.Enterprise.Data.Site oData = new jaltaRen.Enterprise.Data.Site(ConnStr, System.Guid.Empty);
                // Reads every site row to decide whether a default site is needed.
                DataTable oTemp = oData.getAll();
                // For example, if one site already exists, Count is 1, so no site and no media
                // server are created and the method just returns.
                if (oTemp.Rows.Count == 0)
                {
                    oSite.Name = Resmngr.GetString("4");
                    oSite.IsSmartAlgorithmsEnabled = false;
                    oSite.Language = DefaultLanguageCode;
                    oSite.MailSever = MailServer;
                    oSite.NodeToClockAgainstKey = Guid.Empty;
                    oSite.TimeZoneKey = 26;
                    oSite._isDefaultSite = true;

                    // The ComputerID reaches only the wallboard step inside AddNewWithComputerID.
                    Guid SiteID = oSite.AddNewWithComputerID(ComputerID);

                    Voice3300ICPMiTAI.CreateDefaultMediaServer(ConnStr, SiteID);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the site record.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override void Update()
        {
            Data.Site oData = new Data.Site(this._ConnectionString.ToString(), _iSecurityRoleID);
            // The row is addressed by _iPkey, so the object must hold a key, set by FillMe or
            // AddNew, before this call.
            oData.Update(this._iPkey, this._sName, this._iTimeZoneKey, this._iNodeToClockAgainstKey,
                                                    this._bIsSmartAlgorithmsEnabled, this._MailServer, this._Language, this._bOverrideMailServer, this._bOverrideLanguage,
                                                    this.IsChatEnabled);
            // When smart algorithms are disabled, the stored priorities are left as they are, not
            // cleared.
            if (_bIsSmartAlgorithmsEnabled == true)
            {
                oData.UpdateSiteSmartAlgorithmPriorities(_iPkey, _Priority1, _Priority2, _priority3, _priority4);
            }

            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// Fills Site Object with a single row corresponding to primary key.
        /// </summary>
        /// <remarks>
        /// Normally called from GetIndividual function.
        /// </remarks>
        protected override void FillMe(DataTable vData)
        {
            // Only the first row is used, and any further rows are ignored.
            if ((vData.Rows.Count > 0))
            {
                // FKTimeZone, Name, ModifiedOn, PKey and IsSmartAlgorithmsEnabled are converted
                // with no DBNull check, unlike the columns below.
                this._iTimeZoneKey = Convert.ToInt32(vData.Rows[0]["FKTimeZone"]);
                this._sName = Convert.ToString(vData.Rows[0]["Name"]);

                // Reset first so that a null column cannot leave a value from an earlier load.
                this._iNodeToClockAgainstKey = Guid.Empty;

                if (vData.Rows[0]["FKNodetoClockAgainst"] != System.DBNull.Value)
                {
                    this._iNodeToClockAgainstKey = (Guid)vData.Rows[0]["FKNodetoClockAgainst"];
                }
                this._dtLastModified = Convert.ToDateTime(vData.Rows[0]["ModifiedOn"]);


                this._iPkey = (Guid)vData.Rows[0]["PKey"];
                this._bIsSmartAlgorithmsEnabled = Convert.ToBoolean(vData.Rows[0]["IsSmartAlgorithmsEnabled"]);



                // A null MailServer becomes an empty string and a null FKLanguage becomes 1. A
                // null EnableCCCChat becomes 0, which converts to false.
                this._MailServer = Convert.ToString((vData.Rows[0]["MailServer"] == System.DBNull.Value) ? string.Empty : vData.Rows[0]["MailServer"]);
                this._Language = Convert.ToInt32((vData.Rows[0]["FKLanguage"] == System.DBNull.Value) ? 1 : vData.Rows[0]["FKLanguage"]);
                this._isChatEnabled = Convert.ToBoolean((vData.Rows[0]["EnableCCCChat"] == System.DBNull.Value) ? 0 : vData.Rows[0]["EnableCCCChat"]);

                // This runs after _iPkey has been set above, because GetPriorities looks up
                // priorities by _iPkey.
                if (_bIsSmartAlgorithmsEnabled == true)
                {
                    GetPriorities();
                }

            }
            else
            {
                // Only these five fields are reset. Mail server, language, chat flag, priorities
                // and _iPkey keep whatever they held before.
                this._iTimeZoneKey = 0;
                this._sName = null;
                this._iNodeToClockAgainstKey = Guid.Empty;
                this._dtLastModified = DateTime.MinValue;
                this._bIsSmartAlgorithmsEnabled = false;
            }
        }

        /// <summary>
        /// Reads the first priority row and casts each integer column to NodeFamilies. A null
        /// column leaves that field unchanged, and an empty result changes nothing.
        /// </summary>
        private void GetPriorities()
        {
            DataTable vData;
            // The data call's result is cast straight to DataTable.
            vData = (DataTable)_oSite.GetSiteSmartAlgorithmPriorities(_iPkey);
            if (vData.Rows.Count > 0)
            {
                if (vData.Rows[0]["Priority1MediaType"] != System.DBNull.Value)
                {
                    _Priority1 = (jaltaRen.Lookup.NodeFamilies)Convert.ToInt32(vData.Rows[0]["Priority1MediaType"]);
                }
                if (vData.Rows[0]["Priority2MediaType"] != System.DBNull.Value)
                {
                    _Priority2 = (jaltaRen.Lookup.NodeFamilies)Convert.ToInt32(vData.Rows[0]["Priority2MediaType"]);
                }
                if (vData.Rows[0]["Priority3MediaType"] != System.DBNull.Value)
                {
                    _priority3 = (jaltaRen.Lookup.NodeFamilies)Convert.ToInt32(vData.Rows[0]["Priority3MediaType"]);
                }
                if (vData.Rows[0]["Priority4MediaType"] != System.DBNull.Value)
                {
                    _priority4 = (jaltaRen.Lookup.NodeFamilies)Convert.ToInt32(vData.Rows[0]["Priority4MediaType"]);
                }
            }
        }
    }
}

/*
 * Holds the Exchange settings of an agent group, a public mail folder and a back-office URL, and
 * persists them through an AgentGroupExchangeRole data object made from the connection string.
 * FillRoleData loads the first table row, and AddRole stores the returned key in _intID.
 * UpdateRole and DeleteRole use that key, so the role must be loaded or added first.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Configuration;

namespace jaltaRen.Configuration.Business
{
    public class RoleExchangeAgentGroup : RoleAgentGroup
    {
        #region Declarations
        private jaltaRen.Configuration.Data.AgentGroupExchangeRole _AgentGroupExchData;
        private string _strPublicMailFolder;
        /// <summary>
        /// "Not Set" is only the value before any fill. An empty-table fill replaces it with null,
        /// and AddRole sends whatever value is current.
        /// </summary>
        private string _sBackOfficeURL = "Not Set";
        #endregion
        internal RoleExchangeAgentGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _AgentGroupExchData = new jaltaRen.Configuration.Data.AgentGroupExchangeRole(_ConnString);
        }

        #region Properties

        public string BackOfficeURL
        {
            get { return _sBackOfficeURL; }
            set { _sBackOfficeURL = value; }
        }
        public string PublicMailFolder
        {
            get { return _strPublicMailFolder; }
            set { _strPublicMailFolder = value; }
        }
        #endregion
        public override bool AddRole()
        {
            // Sends the folder, the URL and the inherited agent-group key, and keeps the returned
            // key in _intID. The method returns false, the bool default, in every case.
            _intID = _AgentGroupExchData.AddNew(_strPublicMailFolder, _sBackOfficeURL, _intAgentGroup);
            return default;
        }

        public override bool DeleteRole()
        {
            _AgentGroupExchData.Delete(_intID);
            return default;
        }

        public override bool UpdateRole()
        {
            _AgentGroupExchData.Update(_intID, _strPublicMailFolder, _sBackOfficeURL, _intAgentGroup);
            return default;
        }

        internal override void FillRoleData(DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                _intAgentGroup = (vData.Rows[0]["FKAgentGroup"] == null) ? new Guid() : (Guid)vData.Rows[0]["FKAgentGroup"];
                _intID = (vData.Rows[0]["PKey"] == null) ? new Guid() : (Guid)vData.Rows[0]["PKey"];
                _strPublicMailFolder = Conversions.ToString(vData.Rows[0]["PublicFolderName"]);
                _sBackOfficeURL = Conversions.ToString(vData.Rows[0]["BackOfficeURL"]);
            }
            else
            {
                // With no rows every field is cleared: strings become null and keys become
                // Guid.Empty.
                _sBackOfficeURL = null;
                _intAgentGroup = new Guid();
                _intID = new Guid();
                _strPublicMailFolder = null;
            }
        }
        public override void Dispose()
        {
            _AgentGroupExchData.Dispose();
        }
    }
}

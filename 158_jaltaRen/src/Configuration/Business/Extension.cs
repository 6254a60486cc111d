/*
 * Represents one extension record for loading, adding and updating, and enforces a license rule
 * for call costing. The constructors bind a ConfigurationData.Extension data object, which is also
 * stored in the shared _DataLayer, and the ID constructor then calls getIndividual. FillMe copies
 * the first row of a table into the fields, and the stored costed flag is also kept in
 * _oldCostedBit. AddNew and Update first run ValidateCostingLicensing, which asks the licensing
 * service how many call-accounting licenses remain, and throw PFDataException with code 24 when it
 * fails; otherwise they write through the data object and stamp the local time.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using ConfigurationData = jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This class implements an Extension. It provides the fields neccesssary
    /// to setup and upkeep an Extension.
    /// </summary>
    public class Extension :
        BaseBelongsToGroup
    {

        /// <summary>
        /// Error code given to PFDataException when AddNew or Update fails the costing license
        /// check.
        /// </summary>
        public const int NO_COSTING_LICENSE_AVAIL = 24;
        public const int NO_RESILIANT_LICENSE_AVAIL = 25;
        /// <summary>
        /// Typed data object for extensions; the same instance is stored in the base _DataLayer,
        /// and Dispose disposes it.
        /// </summary>
        private ConfigurationData.Extension _ExtensionData;
        private Guid _intNode;
        private Guid _SiteKey;
        private string _SiteName;
        private string _NodeType;
        private jaltaRen.Lookup.ExtensionTypes _ExtensionType;
        private bool _isCosted = false;
        /// <summary>
        /// When set together with IsCosted, the license check counts every uncosted extension on
        /// the same node and type instead of just this one; the flag is also passed to the data
        /// layer on save.
        /// </summary>
        private bool _ApplyToAllExtensions = false;
        /// <summary>
        /// Costed state as read from the database by FillMe; it stays false on an object that was
        /// never loaded, so a new costed extension always needs a free license.
        /// </summary>
        private bool _oldCostedBit = false;
        private bool _isResiliant = false;
        /// <summary>
        /// Guid.Empty means no failover; FillMe maps a DBNull FKFailOver to it.
        /// </summary>
        Guid _FailOver = Guid.Empty;
        /// <summary>
        /// Creates an empty extension for a new record; the fields keep their defaults until they
        /// are set.
        /// </summary>
        public Extension(string vstrConnString, Guid iSecurityRoleID)
        {
            _ConnString = vstrConnString;
            _ExtensionData = new ConfigurationData.Extension(_ConnString, iSecurityRoleID);
            _DataLayer = _ExtensionData;
        }
        public Extension(Guid vintExtensionID, string vstrConnString, Guid iSecurityRoleID)
        {
            _ConnString = vstrConnString;
            _ExtensionData = new ConfigurationData.Extension(_ConnString, iSecurityRoleID);
            _DataLayer = _ExtensionData;
            // Called last, once both _ExtensionData and _DataLayer point to the new data object.
            getIndividual(vintExtensionID);
        }
        public bool ApplyToAllExtensions
        {
            get { return _ApplyToAllExtensions; }
            set { _ApplyToAllExtensions = value; }
        }
        public bool IsCosted
        {
            get
            {
                return _isCosted;
            }
            set
            {
                _isCosted = value;
            }
        }

        public jaltaRen.Lookup.ExtensionTypes ExtensionType
        {
            get
            {
                return _ExtensionType;
            }
            set
            {
                _ExtensionType = value;
            }
        }


        /// <summary>
        /// Read-only; set only by FillMe from Site_Name, so it stays null on a new extension.
        /// </summary>
        public string SiteName
        {
            get
            {
                return _SiteName;
            }
        }

        /// <summary>
        /// Read-only; set only by FillMe from Site_Key, so it stays Guid.Empty on a new extension.
        /// </summary>
        public Guid SiteKey
        {
            get
            {
                return _SiteKey;
            }
        }
        public Guid Node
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

        public bool IsResiliant
        {
            get { return _isResiliant; }
            set { _isResiliant = value; }
        }

        public Guid FailOver
        {
            get { return _FailOver; }
            set { _FailOver = value; }
        }

        public bool OldCostedBit
        {
            get { return _oldCostedBit; }
            set { _oldCostedBit = value; }
        }

        public ConfigurationData.Extension ExtensionData
        {
            get { return _ExtensionData; }
            set { _ExtensionData = value; }
        }

        #region " Private "
        /// <summary>
        /// Returns false when a costing change would need more call-accounting licenses than
        /// remain; the service is queried, and its errors are rethrown, even when IsCosted is
        /// false, in which case the result is always true.
        /// </summary>
        private bool ValidateCostingLicensing()
        {
            bool result = true;
            jaltaRen.Configuration.EnterpriseServices.Client.Management.LicensingService service = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Management.CreateLicensingService();

            jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest infoReq = new jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest();
            infoReq.IncludeAllocationInformation = true;

            jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationResponse info = service.GetLicenseInformation(infoReq);
            if (((jaltaRen.Configuration.EnterpriseServices.Messages.Response)info).HasErrors)
            {
                throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(((jaltaRen.Configuration.EnterpriseServices.Messages.Response)info).Error);
            }
            // Single-extension case: only an extension that is costed now but was not costed when
            // loaded needs a license, so one that is already costed passes even with 0 licenses
            // remaining.
            if (_isCosted && !_oldCostedBit && !_ApplyToAllExtensions && info.License.GetAllocation().RemainingCallAccountingExtensionLicenses == 0)
            {
                result = false;
            }

            if (_isCosted && _ApplyToAllExtensions)
            {
                // Apply-to-all case: counts the uncosted extensions on the same node with the same
                // type. For example, with 3 licenses left, 4 matching rows fail and 3 rows pass,
                // and with 0 left the check fails whatever the count.
                DataView dv = _ExtensionData.getAll().DefaultView;
                dv.RowFilter = string.Format("IsCosted = 0 AND FKNode = '{0}' AND FKExtensionType = {1}", _intNode.ToString(), (int)_ExtensionType);
                if (info.License.GetAllocation().RemainingCallAccountingExtensionLicenses == 0 || dv.Count > info.License.GetAllocation().RemainingCallAccountingExtensionLicenses)
                {
                    result = false;
                }

            }
            return result;
        }

        #endregion
        #region "Functions"
        /// <summary>
        /// Adds a new Extension to the database. You should call this method after being
        /// populating the appropriate properties of the Extension.
        /// </summary>
        public override void AddNew()
        {
            // The check runs before the write, so a failed check throws and leaves the database
            // unchanged.
            if (!ValidateCostingLicensing())
            {
                throw new PFDataException(NO_COSTING_LICENSE_AVAIL);
            }

            // The generated key becomes _intID; FailOver and IsResiliant are read through their
            // properties.
            _intID = _ExtensionData.AddNew(_strName, _strReporting, _intNode, _isCosted, _ApplyToAllExtensions, FailOver, IsResiliant, _ExtensionType, true);
            _dtLastModified = System.DateTime.Now;

        }

        /// <summary>
        /// Updates a Extension. You should call this method after changing 
        /// the appropriate properties of the Extension.
        /// </summary>
        public override void Update()
        {
            if (!ValidateCostingLicensing())
            {
                throw new PFDataException(NO_COSTING_LICENSE_AVAIL);
            }

            // Unlike AddNew, this passes the existing _intID and the current _active value.
            _ExtensionData.Update(_strName, _strReporting, _intNode, _intID, _isCosted, _ApplyToAllExtensions, FailOver, IsResiliant, _ExtensionType, _active);
            _dtLastModified = System.DateTime.Now;

        }

        protected override void FillMe(System.Data.DataTable vData)
        {

            // Only the first row is read; an empty table leaves every field as it was.
            if (vData.Rows.Count > 0)
            {
                _dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);

                _intID = vData.Rows[0]["PKey"] is null ? default : (Guid)vData.Rows[0]["PKey"];
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
                // A DBNull FKNode becomes Guid.Empty instead of being cast.
                _intNode = Interaction.IIf(vData.Rows[0]["FKNode"] == System.DBNull.Value, Guid.Empty, vData.Rows[0]["FKNode"]) is null ? default : (Guid)Interaction.IIf(vData.Rows[0]["FKNode"] == System.DBNull.Value, Guid.Empty, vData.Rows[0]["FKNode"]);
                _SiteKey = vData.Rows[0]["Site_Key"] is null ? default : (Guid)vData.Rows[0]["Site_Key"];
                _SiteName = Conversions.ToString(vData.Rows[0]["Site_Name"]);
                _ExtensionType = (jaltaRen.Lookup.ExtensionTypes)Conversions.ToInteger(vData.Rows[0]["FKExtensionType"]);
                _isCosted = Conversions.ToBoolean(vData.Rows[0]["IsCosted"]);
                // Reads the same column as IsCosted but is kept separate, so the license check can
                // tell a newly costed extension from one that was already costed.
                _oldCostedBit = Conversions.ToBoolean(vData.Rows[0]["IsCosted"]);
                _active = Conversions.ToBoolean(vData.Rows[0]["isActive"]);
                FailOver = Interaction.IIf(vData.Rows[0]["FKFailOver"] == System.DBNull.Value, Guid.Empty, vData.Rows[0]["FKFailOver"]) is null ? default : (Guid)Interaction.IIf(vData.Rows[0]["FKFailOver"] == System.DBNull.Value, Guid.Empty, vData.Rows[0]["FKFailOver"]);
            }
        }
        #endregion
        #region "Implements IDisposable"
        /// <summary>
        /// Clears the base reference first, then disposes the data object held in _ExtensionData.
        /// </summary>
        public override void Dispose()
        {
            _DataLayer = null;
            _ExtensionData.Dispose();
        }
        #endregion


        /// <summary>
        /// Uses the keys it is given, not this object's own ID, so any instance, loaded or not, can
        /// create the link.
        /// </summary>
        public void AddExtensionToEmployee(Guid extPkey, Guid empPkey)
        {
            _ExtensionData.AddExtensionToEmployee(extPkey, empPkey);
        }

        public void RemoveExtensionToEmployee(Guid extPkey, Guid empPkey)
        {
            _ExtensionData.RemoveExtensionFromEmployee(extPkey, empPkey);
        }


        /// <summary>
        /// Uses its own data-layer object, which is disposed here.
        /// </summary>
        public static void SetExtensionsToEmployeeName(Guid EmpPkey, string connStr, Guid secRole)
        {
            // Static, so no Extension instance and no load are needed.
            ConfigurationData.Extension extData = new ConfigurationData.Extension(connStr, secRole);
            try
            {
                extData.SetExtensionsToEmployeeName(EmpPkey);
            }
            finally
            {
                extData.Dispose();
            }
        }

    }
}

using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using ConfigurationData = jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This class implements an ExtensionGroup business objects. It provides the interface to add or
    /// modify ExtensionGroups
    /// </summary>
    public class ExtensionGroup :
        BaseGroupDeviceBusiness
    {
        private ConfigurationData.ExtensionGroup _ExtensionGroupData;
        public ExtensionGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _ExtensionGroupData = new ConfigurationData.ExtensionGroup(_ConnString);
            _DataLayer = _ExtensionGroupData;
        }
        public ExtensionGroup(Guid vintExtensionGroupID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _ExtensionGroupData = new ConfigurationData.ExtensionGroup(_ConnString);
            _DataLayer = _ExtensionGroupData;
            getIndividual(vintExtensionGroupID);
        }

        /// <summary>
        /// Runs against the current PKey, so the group must be loaded or added first.
        /// </summary>
        public void AutoAddExtensions()
        {
            _ExtensionGroupData.AutoAddExtension(PKey);
        }

        /// <summary>
        /// Guid.Empty means no media server, so the call falls back to the overload that takes no
        /// server.
        /// </summary>
        public void AutoAddExtensions(Guid MediaServerId)
        {
            if (MediaServerId.Equals(Guid.Empty))
            {
                AutoAddExtensions();
            }
            else
            {
                _ExtensionGroupData.AutoAddExtension(PKey, MediaServerId);
            }
        }

        public void AutoRemoveExtensions()
        {
            _ExtensionGroupData.AutoRemoveExtension(PKey);
        }

        /// <summary>
        /// Guid.Empty falls back to removing without a server filter, as AutoAddExtensions does.
        /// </summary>
        public void AutoRemoveExtensions(Guid MediaServerId)
        {
            if (MediaServerId.Equals(Guid.Empty))
            {
                AutoRemoveExtensions();
            }
            else
            {
                _ExtensionGroupData.AutoRemoveExtension(PKey, MediaServerId);
            }
        }

        /// <summary>
        /// Adds a new ExtensionGroup to the database. You should call this method after being
        /// populating the appropriate properties of the ExtensionGroup.
        /// </summary>
        public override void AddNew()
        {
            _intID = _ExtensionGroupData.AddNew(_strName, _strReporting);
            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// Updates a ExtensionGroup. You should call this method after changing 
        /// the appropriate properties of the ExtensionGroup.
        /// </summary>
        public override void Update()
        {
            _ExtensionGroupData.Update(_strName, _strReporting, _intID);
            _dtLastModified = DateTime.Now;
        }

        protected override void FillMe(DataTable vData)
        {

            if (vData.Rows.Count > 0)
            {
                _dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);

                _intID = vData.Rows[0]["PKey"] is null ? default : (Guid)vData.Rows[0]["PKey"];
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
                // The reporting value is trimmed, so a fixed-width column value compares equal to
                // the entered text.
                _strReporting = _strReporting.Trim();
            }
            else
            {
                _dtLastModified = DateTime.MinValue;
                _intID = default;
                _strName = null;
                _strReporting = null;
            }
        }

        #region "Implements IDisposable"
        public override void Dispose()
        {
            _DataLayer = null;
            _ExtensionGroupData.Dispose();
        }
        #endregion

    }


    /// <summary>
    /// The base constructor first builds an ExtensionGroup data layer, and then this constructor
    /// replaces _DataLayer with the IQueue data layer. The base field _ExtensionGroupData still
    /// points to the first object.
    /// </summary>
    public class IQueueExtensionGroup :
      ExtensionGroup
    {
        private ConfigurationData.IQueueExtensionGroup _ExtensionGroupData;
        public IQueueExtensionGroup(string vstrConnString) : base(vstrConnString)
        {
            _ConnString = vstrConnString;
            _ExtensionGroupData = new ConfigurationData.IQueueExtensionGroup(_ConnString);
            _DataLayer = _ExtensionGroupData;
        }
        /// <summary>
        /// getIndividual is called after the IQueue data layer is assigned, so the load runs
        /// through the IQueue data layer.
        /// </summary>
        public IQueueExtensionGroup(Guid vintExtensionGroupID, string vstrConnString) : base(vstrConnString)
        {
            _ConnString = vstrConnString;
            _ExtensionGroupData = new ConfigurationData.IQueueExtensionGroup(_ConnString);
            _DataLayer = _ExtensionGroupData;
            getIndividual(vintExtensionGroupID);
        }

        /// <summary>
        /// Adds a new ExtensionGroup to the database. You should call this method after being
        /// populating the appropriate properties of the ExtensionGroup.
        /// </summary>
        public override void AddNew()
        {
            _intID = _ExtensionGroupData.AddNew(_strName, _strReporting);
            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// Updates a ExtensionGroup. You should call this method after changing 
        /// the appropriate properties of the ExtensionGroup.
        /// </summary>
        public override void Update()
        {
            _ExtensionGroupData.Update(_strName, _strReporting, _intID);
            _dtLastModified = DateTime.Now;
        }

        protected override void FillMe(DataTable vData)
        {

            // Unlike the base class, a found row does not set LastModified.
            if (vData.Rows.Count > 0)
            {
                _intID = vData.Rows[0]["PKey"] is null ? default : (Guid)vData.Rows[0]["PKey"];
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
                _strReporting = _strReporting.Trim();
            }
            else
            {
                _dtLastModified = DateTime.MinValue;
                _intID = default;
                _strName = null;
                _strReporting = null;
            }
        }

        #region "Implements IDisposable"
        /// <summary>
        /// Both the IQueue data layer and the one the base class created are disposed here.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _DataLayer = null;
            _ExtensionGroupData.Dispose();
        }
        #endregion

    }

}

/*
 * Group object for voice menu nodes that loads, adds and updates a name and a reporting value
 * through a ConfigurationData.IQueueVoiceMenuNodeGroup, which is also stored in the base
 * _DataLayer. Unlike the other groups, it keeps no last-modified time: AddNew and Update never set
 * one, FillMe never reads one, and the private LastModified property returns null and ignores
 * writes.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using ConfigurationData = jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This class implements an IQueueVoiceMenuNodeGroup. It provides the fields 
    /// neccesssary to setup and upkeep an IQueueVoiceMenuNodeGroup.
    /// </summary>
    public class IQueueVoiceMenuNodeGroup :
        BaseGroupDeviceBusiness
    {

        #region "Member Variables"
        private ConfigurationData.IQueueVoiceMenuNodeGroup _MenuNodeData;
        #endregion

        #region "Constructors"
        public IQueueVoiceMenuNodeGroup(string vConnectionString)
        {
            _ConnString = vConnectionString;
            _MenuNodeData = new ConfigurationData.IQueueVoiceMenuNodeGroup(_ConnString);
            _DataLayer = _MenuNodeData;
        }

        /// <summary>
        /// getIndividual runs only after both data references are set.
        /// </summary>
        public IQueueVoiceMenuNodeGroup(Guid vGroupID, string vConnectionString)
        {
            _ConnString = vConnectionString;
            _MenuNodeData = new ConfigurationData.IQueueVoiceMenuNodeGroup(_ConnString);
            _DataLayer = _MenuNodeData;
            getIndividual(vGroupID);
        }
        #endregion

        #region "IDisposable"
        #region "IDisposable Support"
        /// <summary>
        /// Only drops the references; the data object is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            _DataLayer = null;
            _MenuNodeData = null;
        }
        #endregion
        #endregion

        #region "Methods"
        public override void Update()
        {
            _MenuNodeData.Update(_intID, _strReporting, _strName);
        }

        public override void AddNew()
        {
            // Reporting comes before name here, the reverse of the AddNew calls in the other
            // classes; the returned key becomes _intID.
            _intID = _MenuNodeData.AddNew(_strReporting, _strName);
        }

        protected override void FillMe(DataTable vData)
        {
            // An empty table clears the group to Guid.Empty and null strings.
            if (vData.Rows.Count > 0)
            {
                _intID = vData.Rows[0]["PKey"] is null ? default : (Guid)vData.Rows[0]["PKey"];
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
            }
            else
            {
                _intID = Guid.Empty;
                _strName = null;
                _strReporting = null;
            }

        }
        #endregion

        #region "Properties"
        /// <summary>
        /// LastModified is not available to a IQueueVoiceMenuNodeGroup and
        /// should never be used.
        /// </summary>
        /// <remarks></remarks>
        private object LastModified
        {
            get
            {
                return default;
            }
            set
            {
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.ModuleNames;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Request to get datasets from the Configuration Service
    /// </summary>
    [XmlType(Namespace = NamespaceConstants.Messages, TypeName = "GetDataRequest")]
    public class GetDataRequest : Request
    {
        #region Fields
        /// <summary>
        /// Starts as an empty array rather than null, so code reading SecurityRoles on a default
        /// request gets zero roles, not a null reference.
        /// </summary>
        Guid[] m_securityRoles = new Guid[0];
        bool m_filterRealTimeOnly;
        /// <summary>
        /// True by default, so data is filtered by role unless the caller clears it; with an empty
        /// role array the filter has no roles to match.
        /// </summary>
        bool m_filterSecurityRoles = true;
        /// <summary>
        /// Null unless a caller or SetupExcludes assigns it, so readers must treat null as "exclude
        /// nothing".
        /// </summary>
        List<string> m_excludedTables;
        /// <summary>
        /// Empty string by default; the service compares it with its own tag to decide whether the
        /// client cache is current.
        /// </summary>
        string m_cachedDataTagName = string.Empty;
        #endregion
        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="GetDataRequest"/> class.
        /// </summary>
        public GetDataRequest()
        {
        }
        /// <summary>
        /// Creates a new instance of the <see cref="GetDataRequest"/> using the specified security roles.
        /// </summary>
        /// <param name="securityRoles"></param>
        public GetDataRequest(Guid[] securityRoles)
        {
            // Stores the caller's array as given, so a null argument replaces the empty default
            // with null.
            m_securityRoles = securityRoles;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the ID's of the security roles to be used in filtering the data.
        /// </summary>
        public Guid[] SecurityRoles
        {
            get { return m_securityRoles; }
            set { m_securityRoles = value; }
        }
        /// <summary>
        /// Gets and sets a value indicating if the data returned should be filtered to only real-time data.
        /// </summary>
        public bool FilterRealTimeOnly
        {
            get { return m_filterRealTimeOnly; }
            set { m_filterRealTimeOnly = value; }
        }
        /// <summary>
        /// Gets and sets a value indicating if the data should be filtered my security roles or not.  
        /// </summary>
        /// <remarks>Set to false if all data is wanted.</remarks>
        public bool FilterSecurityRoles
        {
            get { return m_filterSecurityRoles; }
            set { m_filterSecurityRoles = value; }
        }

        /// <summary>
        /// Gets and sets the tables to exclude from the data object.
        /// </summary>
        public List<string> ExcludedTables
        {
            get { return m_excludedTables; }
            set { m_excludedTables = value; }
        }

        /// <summary>
        /// Gets and sets the cached data tag name used by the supervisor console and the clients to uniquely identify a configuration data set.
        /// </summary>
        public string CachedDataTagName
        {
            get { return m_cachedDataTagName; }
            set { m_cachedDataTagName = value; }
        }
        #endregion
    }
}

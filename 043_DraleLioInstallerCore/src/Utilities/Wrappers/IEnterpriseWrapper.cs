using System;
using System.Collections.Generic;

using Csla.Validation;

using jaltaRen.Common;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the Enterprise business object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IEnterpriseWrapper
    {
        /// <summary>
        /// Interval between scheduled syncs; GetScheduleSyncFrequency reads the stored value.
        /// </summary>
        TimeSpan ScheduleSyncFrequency { get; set; }

        List<string> ActiveDirectorySyncPaths { get; set; }

        /// <summary>
        /// Reports whether the CSLA validation rules pass; the failures are listed in
        /// BrokenRulesCollection.
        /// </summary>
        bool IsValid { get; }

        AuthenticationType AuthenticationType { get; set; }

        bool UseSiteBasedSecurity { get; set; }

        BrokenRulesCollection BrokenRulesCollection { get; }

        /// <summary>
        /// Persists the enterprise object; call Validate first and check IsValid.
        /// </summary>
        void Save();

        TimeSpan GetScheduleSyncFrequency();

        List<string> GetActiveDirectorySyncPaths();

        void Validate();

        /// <summary>
        /// When this is true, LDAP searching is turned off.
        /// </summary>
        bool DisableLdapSearching { get; set; }
    }
}

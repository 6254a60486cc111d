using System;
using System.Collections.Generic;
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// The installer's IEnterpriseWrapper over the Enterprise business object, loaded on first use
    /// (Enterprise.Get) and replaced by what Save hands back.
    /// </summary>
    public class EnterpriseWrapper : IEnterpriseWrapper
    {
        private Enterprise mEnterprise;

        private Enterprise Enterprise => mEnterprise ?? (mEnterprise = Enterprise.Get());

        public TimeSpan ScheduleSyncFrequency
        {
            get { return Enterprise.ScheduleSyncFrequency; }
            set { Enterprise.ScheduleSyncFrequency = value; }
        }

        public List<string> ActiveDirectorySyncPaths
        {
            get { return Enterprise.ActiveDirectorySyncPaths; }
            set { Enterprise.ActiveDirectorySyncPaths = value; }
        }

        public bool IsValid => Enterprise.IsValid;

        public AuthenticationType AuthenticationType
        {
            get { return Enterprise.AuthenticationType; }
            set { Enterprise.AuthenticationType = value; }
        }

        public bool UseSiteBasedSecurity
        {
            get { return Enterprise.UseSiteBasedSecurity; }
            set { Enterprise.UseSiteBasedSecurity = value; }
        }

        public BrokenRulesCollection BrokenRulesCollection => Enterprise.BrokenRulesCollection;

        public void Save()
        {
            mEnterprise = Enterprise.Save();
        }

        public TimeSpan GetScheduleSyncFrequency()
        {
            return ScheduleSyncFrequency;
        }

        public List<string> GetActiveDirectorySyncPaths()
        {
            return ActiveDirectorySyncPaths;
        }

        public void Validate()
        {
            Enterprise.Validate();
        }

        public bool DisableLdapSearching
        {
            get { return Enterprise.DisableLdapSearching; }
            set { Enterprise.DisableLdapSearching = value; }
        }
    }
}

/*
 * Wraps Lync trusted application pools, applications and endpoints in calls that load, add and
 * update "contacts". Loading runs pool, then site filter, then registered application, then its
 * endpoints, then Contact objects. Adding works the other way, creating a missing pool, then a
 * missing application, then the endpoint. Every wrapper object built here is handed the same
 * per-instance PowerShell connection. A static lock shared by all LyncPool instances serialises
 * the pool load and the per-pool loop in getApplicationPoolsFromPSW.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Management.Automation;
using System.Text;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class LyncPool : ILyncPool
    {
        /// <summary>
        /// One PowerShell instance per LyncPool, passed into every TrustedApplication,
        /// TrustedApplicationPool and TrustedApplicationEndpoint this class creates, so their
        /// commands run on the same connection.
        /// </summary>
        private PowerShell powerShellConnection = PowerShell.Create();
        /// <summary>
        /// Static, so the lock is shared by all LyncPool instances and guards access to the static
        /// TrustedApplicationPool.TrustedApplicationPools list.
        /// </summary>
        private static object synclock = new object();

        private string enforcedSiteId = string.Empty;
        /// <summary>
        /// Lowercased name of the current Active Directory domain, used by FormatPoolFqdn to
        /// qualify short pool names; it stays empty when the domain cannot be found.
        /// </summary>
        private string mCurrentdomain = string.Empty;

        public LyncPool()
        {
            LyncLogger.LogVerbose("LyncPool constructed");
            if (!string.IsNullOrEmpty(Settings.Default.EnforcedSiteId))
            {
                enforcedSiteId = Settings.Default.EnforcedSiteId;
                LyncLogger.LogVerbose(string.Format("LyncPool::EnforcedSiteId [{0}]", enforcedSiteId));
            }

            try
            {
                // Only ActiveDirectoryObjectNotFoundException is caught here; any other exception
                // from the domain lookup escapes the constructor.
                mCurrentdomain = Domain.GetCurrentDomain().ToString().ToLower();
            }
            catch (ActiveDirectoryObjectNotFoundException ex)
            {
                LyncLogger.LogWarning(string.Format("Could not find domain object. Set the domain to empty string. Error {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Any exception from the load is logged and not rethrown, so callers get null on failure
        /// and an empty list when nothing matches.
        /// </summary>
        public List<ApplicationPool> GetApplicationPool(string applicationName)
        {
            try
            {
                return getApplicationPoolsFromPSW(applicationName);
            }
            catch (Exception ex)
            {
                LyncLogger.LogError(string.Format("Failed to load application pools for {0}. Error {1}", applicationName, ex.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Builds one ApplicationPool per site-filtered trusted application pool whose application
        /// is registered, each filled with a Contact for every endpoint of that application.
        /// </summary>
        private List<ApplicationPool> getApplicationPoolsFromPSW(string applicationName)
        {
            List<TrustedApplicationPool> lTrustedApplicationPools = new List<TrustedApplicationPool>();
            // When the static TrustedApplicationPools list already holds entries, it is used as is
            // and applicationName plays no part in choosing pools; otherwise pools are queried by
            // application name.
            lock (synclock)
            {
                if (TrustedApplicationPool.TrustedApplicationPools.Count > 0)
                    lTrustedApplicationPools = TrustedApplicationPool.TrustedApplicationPools;
                else
                    lTrustedApplicationPools = TrustedApplicationPool.GetTrustedApplicationPoolsByApplicationName(applicationName);
            }

            List<ApplicationPool> loadedApplicationPool = new List<ApplicationPool>();

            // FilterBySiteId returns the list unchanged when no site is enforced, so every loaded
            // pool goes on to the loop.
            lTrustedApplicationPools = FilterBySiteId(lTrustedApplicationPools);

            // The whole loop, including all PowerShell lookups for every pool, runs under the
            // shared lock, so concurrent callers on any LyncPool instance wait for it to finish.
            lock (synclock)
            {
                // ToList iterates over a snapshot, so the loop is not tied to later changes of the
                // list it was taken from.
                foreach (TrustedApplicationPool lTrustedApplicationPool in lTrustedApplicationPools.ToList())
                {
                    // The application is looked up by name within this one pool's FQDN, so the
                    // same application name can resolve to a different application in each pool.
                    TrustedApplication lTrustedApplication = new TrustedApplication(applicationName, lTrustedApplicationPool.TrustedApplicationPoolFqdn, true, powerShellConnection);

                    // Pools without a registered application add nothing, so the result can be an
                    // empty list even when pools were found.
                    if (lTrustedApplication.Registered)
                    {
                        List<Contact> contacts = new List<Contact>();
                        ApplicationPool lAppPool = new ApplicationPool();
                        lAppPool.ApplicationServerFQDN = lTrustedApplication.TrustedApplicationPoolFqdn;
                        lAppPool.ListeningPort = lTrustedApplication.Port;
                        lAppPool.Name = lTrustedApplication.LegacyApplicationName;
                        lAppPool.PoolFQDN = lTrustedApplicationPool.LyncPoolFqdn;

                        // Endpoints must be loaded before TrustedApplicationEndpoints is read in
                        // the loop below.
                        lTrustedApplication.LoadAssociatedEndpoints();

                        foreach (TrustedApplicationEndpoint lTrustedApplicationEndpoint in lTrustedApplication.TrustedApplicationEndpoints)
                        {
                            contacts.Add(this.populateContactFromTrustedApplicationEndpoint(lTrustedApplicationEndpoint));
                        }

                        lAppPool.Contacts.AddRange(contacts);

                        loadedApplicationPool.Add(lAppPool);
                    }

                }
            }

            return loadedApplicationPool;
        }

        /// <summary>
        /// Checks registration by application name alone, with no pool FQDN, so a registration in
        /// any pool counts.
        /// </summary>
        public bool ApplicationPoolExists(string applicationName)
        {
            TrustedApplication lTrustedApplication = new TrustedApplication(applicationName, true, powerShellConnection);
            return lTrustedApplication.Registered;
        }

        public List<Contact> GetContacts(string applicationName)
        {
            return getContactsFromPSW(applicationName);
        }

        public Contact GetContact(string applicationName, string uri)
        {
            return getContactFromPSW(applicationName, uri);
        }

        /// <summary>
        /// Returns true only when the endpoint ends up registered. A missing trusted application
        /// pool is created first, then a missing application is registered on the port from
        /// applicationPool. Either creation failing is logged and gives false.
        /// </summary>
        public bool AddContact(ApplicationPool applicationPool, Contact contact)
        {
            bool b = false;
            TrustedApplicationPool lTrustedApplicationPool = new TrustedApplicationPool(applicationPool.ApplicationServerFQDN, true, powerShellConnection);
            // Tries to register the pool when it is not registered; the Registered check below
            // then tells whether that worked.
            this.checkIfTrustedApplicationPoolExists(lTrustedApplicationPool, applicationPool);

            if (lTrustedApplicationPool.Registered)
            {
                TrustedApplication lTrustedApplication = new TrustedApplication(applicationPool.Name, applicationPool.ApplicationServerFQDN, true, powerShellConnection);

                if (!lTrustedApplication.Registered)
                {
                    LyncLogger.LogVerbose(string.Format("TrustedApplication {0} is not registered with {1}. Trying to register...",
                                                        applicationPool.Name, applicationPool.ApplicationServerFQDN));
                    // The port must be set before Register, since a new application takes its
                    // listening port from applicationPool.ListeningPort.
                    lTrustedApplication.Port = applicationPool.ListeningPort;
                    lTrustedApplication.Register();
                }

                if (lTrustedApplication.Registered)
                {
                    TrustedApplicationEndpoint lTrustedApplicationEndpoint = addContactToLync(lTrustedApplication, contact);
                    // addContactToLync either leaves an unchanged endpoint alone, saves a changed
                    // one or registers a new one; in all three cases success here means the
                    // endpoint reports Registered.
                    if (lTrustedApplicationEndpoint.Registered) b = true;
                }
                else
                {
                    LyncLogger.LogError(string.Format("Failed to create {0} TrustedApplication for {1} TrustedApplicationEndpoint.",
                        applicationPool.Name, contact.ContactUri));
                }
            }
            else
            {
                LyncLogger.LogError(string.Format("Failed to create {0} TrustedApplicationPool to hold {1} TrustedApplication and {2} TrustedApplicationEndpoint.",
                        applicationPool.ApplicationServerFQDN, applicationPool.Name, contact.ContactUri));
            }

            return b;
        }

        /// <summary>
        /// Looks the endpoint up by contact URI. A registered endpoint is updated in place, which
        /// can be refused by the enforced-site check in updateContact. A missing one goes through
        /// AddContact, which can also create the pool and application.
        /// </summary>
        public bool UpdateContact(ApplicationPool applicationPool, Contact contact)
        {
            bool b = false;
            TrustedApplicationEndpoint lTrustedApplicationEndpoint = new TrustedApplicationEndpoint(contact.ContactUri, true, powerShellConnection);

            if (lTrustedApplicationEndpoint.Registered)
            {
                b = updateContact(lTrustedApplicationEndpoint, contact);
            }
            else
            {
                b = this.AddContact(applicationPool, contact);
            }

            return b;
        }

        /// <summary>
        /// Returns an empty string, not null, when the application is not registered in the given
        /// application server pool.
        /// </summary>
        public string GetApplicationPoolGRUU(ApplicationPool applicationPool)
        {
            string gruu = string.Empty;

            TrustedApplication lTrustedApplication = new TrustedApplication(applicationPool.Name,
                applicationPool.ApplicationServerFQDN, true, powerShellConnection);

            if (lTrustedApplication.Registered)
            {
                gruu = lTrustedApplication.ServiceGruu;
            }

            return gruu;
        }

        /// <summary>
        /// A null or empty id becomes an empty string; any other id is passed through
        /// FormatApplicationId, so "MyApp" is queried as "urn:application:myapp".
        /// </summary>
        public List<TrustedApplicationEndpoint> GetTrustedApplicationEndpoints(string applicationId)
        {
            TrustedApplicationEndpoint temp = new TrustedApplicationEndpoint(powerShellConnection);
            if (string.IsNullOrEmpty(applicationId))
                return temp.GetTrustedApplicationEndpoints(string.Empty);
            else
                return temp.GetTrustedApplicationEndpoints(FormatApplicationId(applicationId));
        }

        /// <summary>
        /// A null or empty FQDN becomes an empty string; any other is passed through
        /// FormatPoolFqdn, so a short name gets the current domain appended.
        /// </summary>
        public List<CsUser> GetCsUsers(string poolFqdn)
        {
            CsUser temp = new CsUser(powerShellConnection);
            if (string.IsNullOrEmpty(poolFqdn))
                return temp.GetCsUsers(string.Empty);
            else
                return temp.GetCsUsers(FormatPoolFqdn(poolFqdn));
        }

        #region private methods

        /// <summary>
        /// Lowercases the name and appends the domain only when the name does not already contain
        /// it, e.g. "Pool01" with domain "example.local" gives "pool01.example.local", while
        /// "pool01.example.local" is returned as is.
        /// </summary>
        private string FormatPoolFqdn(string poolFqdn)
        {
            poolFqdn = !string.IsNullOrEmpty(poolFqdn) ? poolFqdn.ToLower() : string.Empty;
            string temp = poolFqdn;
            if (!string.IsNullOrEmpty(poolFqdn) && (!poolFqdn.Contains(mCurrentdomain)))
                temp = string.Format("{0}.{1}", poolFqdn, mCurrentdomain);
            return temp;
        }

        /// <summary>
        /// Lowercases the id and prefixes "urn:application:" unless the prefix text is already
        /// present, e.g. "MyApp" gives "urn:application:myapp" and "urn:application:myapp" is
        /// unchanged.
        /// </summary>
        private string FormatApplicationId(string applicationId)
        {
            string temp = "urn:application";

            applicationId = !string.IsNullOrEmpty(applicationId) ? applicationId.ToLower() : string.Empty;

            if (!string.IsNullOrEmpty(applicationId) && (!applicationId.Contains(temp)))
                applicationId = string.Format("{0}:{1}", temp, applicationId);
            return applicationId;
        }

        /// <summary>
        /// With EnforcedSiteId set, keeps only pools whose SiteId matches the setting ignoring case
        /// and logs the pools kept and skipped. Without the setting, the input list is returned
        /// untouched.
        /// </summary>
        private List<TrustedApplicationPool> FilterBySiteId(List<TrustedApplicationPool> lTrustedApplicationPools)
        {
            if (!string.IsNullOrEmpty(Settings.Default.EnforcedSiteId))
            {
                LyncLogger.LogVerbose(string.Format("Site Id is enforced. Getting Trusted Application Pools for Site [{0}] only.", Settings.Default.EnforcedSiteId));

                // The setting may hold a bare id or one already prefixed, e.g. "1" and "Site:1"
                // both become "Site:1" before the comparison.
                StringBuilder siteId = new StringBuilder();
                if (!Settings.Default.EnforcedSiteId.Contains("Site:"))
                {
                    siteId.Append("Site:");
                }

                siteId.Append(Settings.Default.EnforcedSiteId);

                List<TrustedApplicationPool> lfilteredTAPs = (from tap in lTrustedApplicationPools
                                                              where tap.SiteId.Equals(siteId.ToString(), StringComparison.InvariantCultureIgnoreCase)
                                                              select tap).ToList();

                // Pools that were dropped are listed only when the filter actually removed
                // something.
                if (lfilteredTAPs.Count != lTrustedApplicationPools.Count)
                {
                    List<TrustedApplicationPool> lfilteredOutTAPs = (from tap in lTrustedApplicationPools
                                                                     where !tap.SiteId.Equals(siteId.ToString(), StringComparison.InvariantCultureIgnoreCase)
                                                                     select tap).ToList();
                    foreach (TrustedApplicationPool result in lfilteredOutTAPs)
                    {
                        LyncLogger.LogVerbose(string.Format("SKIPPED loading: [{0}] due to Enforced Site Id setting", result.TrustedApplicationPoolFqdn));
                    }
                }

                LyncLogger.LogVerbose("Loaded the following Trusted Application Pools:");
                foreach (TrustedApplicationPool result in lfilteredTAPs)
                {
                    LyncLogger.LogVerbose(string.Format("FQDN: {0}, Site Id: {1}", result.TrustedApplicationPoolFqdn, result.SiteId));
                }

                lTrustedApplicationPools = lfilteredTAPs;
            }

            return lTrustedApplicationPools;
        }

        /// <summary>
        /// Unlike getApplicationPoolsFromPSW, this always queries pools by application name, does
        /// not check that the application is registered before loading its endpoints, and runs
        /// without the shared lock.
        /// </summary>
        private List<Contact> getContactsFromPSW(string applicationName)
        {
            List<Contact> contacts = new List<Contact>();
            List<TrustedApplicationPool> lTrustedApplicationPools = TrustedApplicationPool.GetTrustedApplicationPoolsByApplicationName(applicationName);

            lTrustedApplicationPools = FilterBySiteId(lTrustedApplicationPools);

            // An empty pool list, whether nothing was found or all pools were filtered out, gives
            // an empty contact list.
            if (lTrustedApplicationPools.Count > 0)
            {
                foreach (TrustedApplicationPool lTrustedApplicationPool in lTrustedApplicationPools.ToList())
                {
                    TrustedApplication lTrustedApplication = new TrustedApplication(applicationName, lTrustedApplicationPool.TrustedApplicationPoolFqdn, true, powerShellConnection);

                    lTrustedApplication.LoadAssociatedEndpoints();

                    foreach (TrustedApplicationEndpoint lTrustedApplicationEndpoint in lTrustedApplication.TrustedApplicationEndpoints)
                    {
                        contacts.Add(this.populateContactFromTrustedApplicationEndpoint(lTrustedApplicationEndpoint));
                    }
                }
            }

            return contacts;
        }

        /// <summary>
        /// The endpoint is found by SIP address alone; applicationName is used only in the error
        /// message. An unregistered address gives null.
        /// </summary>
        private Contact getContactFromPSW(string applicationName, string sipAddress)
        {
            TrustedApplicationEndpoint lTrustedApplicationEndpoint = new TrustedApplicationEndpoint(sipAddress, true, powerShellConnection);
            if (lTrustedApplicationEndpoint.Registered)
            {
                return this.populateContactFromTrustedApplicationEndpoint(lTrustedApplicationEndpoint);
            }
            else
            {
                LyncLogger.LogError(string.Format("Contact with {0} sip address is not registered with {1}", sipAddress, applicationName));
            }

            return null;
        }

        /// <summary>
        /// Maps the endpoint's fields onto a new Contact; the endpoint's registrar pool becomes the
        /// contact's OCSPoolFQDN.
        /// </summary>
        private Contact populateContactFromTrustedApplicationEndpoint(TrustedApplicationEndpoint lTrustedApplicationEndpoint)
        {
            return new Contact
            {
                ContactUri = lTrustedApplicationEndpoint.SipAddress,
                DisplayName = lTrustedApplicationEndpoint.DisplayName,
                EnabledForFederation = lTrustedApplicationEndpoint.EnabledForFederation,
                OCSPoolFQDN = lTrustedApplicationEndpoint.RegistrarPool,
                PhoneUri = lTrustedApplicationEndpoint.LineURI
            };
        }

        /// <summary>
        /// Registers the pool only when it is missing, using applicationPool.PoolFQDN as the Lync
        /// pool it belongs to; failure is only logged, so callers must check Registered afterwards.
        /// </summary>
        private void checkIfTrustedApplicationPoolExists(TrustedApplicationPool lTrustedApplicationPool, ApplicationPool applicationPool)
        {
            if (!lTrustedApplicationPool.Registered)
            {
                LyncLogger.LogVerbose(string.Format("TrustedApplicationPool {0} to host {1} does not exist. Trying to create it first... ",
                    applicationPool.ApplicationServerFQDN, applicationPool.Name));

                // The Lync pool must be assigned before Register, since a new trusted application
                // pool needs the pool it belongs to.
                lTrustedApplicationPool.LyncPoolFqdn = applicationPool.PoolFQDN;
                lTrustedApplicationPool.Register();
                
                if (lTrustedApplicationPool.Registered)
                {
                    LyncLogger.LogVerbose(string.Format("Successfully registered {0} to host {1}. ",
                        lTrustedApplicationPool.Identity, applicationPool.Name));
                }
                else
                {
                    LyncLogger.LogError(string.Format("Failed to create TrustedApplicationPool to register {0}", applicationPool.Name));
                }
            }
        }

        private void addTrustedApplicationEndpointsFromContactList(TrustedApplication lTrustedApplication, List<Contact> contacts)
        {
            int goodContacts = 0;
            int badContacts = 0;

            LyncLogger.LogVerbose(string.Format("Received [{0}] TrustedApplicationPoints. Checking against Lync Server...", contacts.Count));

            foreach (Contact contact in contacts.ToList())
            {
                TrustedApplicationEndpoint lTrustedApplicationEndpoint = addContactToLync(lTrustedApplication, contact);

                if (lTrustedApplicationEndpoint.Registered) { goodContacts++; } else { badContacts++; }
            }

            LyncLogger.LogVerbose(string.Format("Successfully validated {0} TrustedApplicationEndpoints...", goodContacts));

            if (badContacts > 0)
            {
                LyncLogger.LogError(string.Format("Failed to add {0} TrustedApplicationEndpoints...", badContacts));
            }
        }

        /// <summary>
        /// Creates or updates the endpoint for a contact under the given application and returns
        /// it, so callers can read Registered to learn the outcome.
        /// </summary>
        private TrustedApplicationEndpoint addContactToLync(TrustedApplication lTrustedApplication, Contact contact)
        {
            TrustedApplicationEndpoint lTrustedApplicationEndpoint = new TrustedApplicationEndpoint(contact.ContactUri, true, powerShellConnection);
            // Decides below whether the endpoint is created with Register or updated with Save.
            bool isNewRegistration = true;

            if (lTrustedApplicationEndpoint.Registered)
            {
                LyncLogger.LogVerbose(string.Format("Trusted Applcation Endpoint [{0}] is already registered. Checking for changes...", lTrustedApplicationEndpoint.SipAddress));
                isNewRegistration = false;

                // An already registered endpoint with no differing fields is returned at once,
                // without setting any fields or saving.
                if (!trustedApplicationEndPointChanged(lTrustedApplicationEndpoint, contact))
                {
                    LyncLogger.LogVerbose(string.Format("No change found for [{0}]. Skipping...", lTrustedApplicationEndpoint.SipAddress));
                    return lTrustedApplicationEndpoint;
                }
                else
                {
                    LyncLogger.LogVerbose(string.Format("Change found for [{0}]. Updating...", lTrustedApplicationEndpoint.SipAddress));
                }
            }

            // These assignments run for both new and changed endpoints and bind the endpoint to
            // this application and its pool.
            lTrustedApplicationEndpoint.ApplicationId = lTrustedApplication.ApplicationId;
            lTrustedApplicationEndpoint.DisplayName = contact.DisplayName;
            lTrustedApplicationEndpoint.EnabledForFederation = contact.EnabledForFederation;
            lTrustedApplicationEndpoint.LineURI = contact.PhoneUri;
            lTrustedApplicationEndpoint.TrustedApplicationPoolFqdn = lTrustedApplication.TrustedApplicationPoolFqdn;
            lTrustedApplicationEndpoint.CheckIfExistsEnabled = true;
            if (isNewRegistration) { lTrustedApplicationEndpoint.Register(); } else { lTrustedApplicationEndpoint.Save(); }

            if (lTrustedApplicationEndpoint.Registered)
            {
                LyncLogger.LogVerbose(string.Format("Successfully registered {0} TrustedApplicationEndpoint with {1} TrustedApplication.",
                    lTrustedApplicationEndpoint.SipAddress, lTrustedApplication.ApplicationId));
            }
            else
            {
                LyncLogger.LogError(string.Format("Failed to register {0} TrustedApplicationEndpoint with {1} TrustedApplication.",
                    lTrustedApplicationEndpoint.SipAddress, lTrustedApplication.ApplicationId));
            }

            return lTrustedApplicationEndpoint;
        }

        /// <summary>
        /// Applies the contact's display name, federation flag and line URI to an existing endpoint
        /// and saves it. The site check in the first try block must pass before any field is
        /// changed. Returns false when the site differs, the site lookup fails or the save throws.
        /// </summary>
        private bool updateContact(TrustedApplicationEndpoint lTrustedApplicationEndpoint, Contact updatedContact)
        {
            try
            {
                // With a site enforced, an endpoint whose registrar pool is in another site is
                // refused. The site must equal the configured id, with or without the "Site:"
                // prefix, ignoring case. Any failure while looking up the site refuses the update.
                if(!string.IsNullOrEmpty(Settings.Default.EnforcedSiteId))
                {
                    string enforcedSiteId = Settings.Default.EnforcedSiteId;
                    LyncLogger.LogVerbose(string.Format("Enforced Site Id is in effect. Site ID: [{0}]. Trying to retrieve site information for the endpoint [{1}]", enforcedSiteId, updatedContact.ContactUri));
                    string siteId = TrustedApplicationPool.GetSiteByRegistrarPool(lTrustedApplicationEndpoint.RegistrarPool, powerShellConnection);
                    LyncLogger.LogVerbose(string.Format("Site Id for the endpoint with Sip Address [{0}] is [{1}]", lTrustedApplicationEndpoint.SipAddress, siteId));
                    if(!siteId.Equals(enforcedSiteId, StringComparison.InvariantCultureIgnoreCase) && !siteId.Equals("Site:" + enforcedSiteId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        LyncLogger.LogError(string.Format("Endpoint with Sip Address [{0}] belongs to Site [{1}] and will not be updated. Please ensure you have the correct configuration.", lTrustedApplicationEndpoint.SipAddress, siteId));
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LyncLogger.LogVerbose(ex.Message);
                return false;
            }

            // Only DisplayName, EnabledForFederation and LineURI are copied; the endpoint keeps
            // its application and pool.
            try
            {
                LyncLogger.LogVerbose(string.Format("Trying to updated the following contact: [{0}]...", lTrustedApplicationEndpoint.DisplayName));
                lTrustedApplicationEndpoint.DisplayName = updatedContact.DisplayName;
                lTrustedApplicationEndpoint.EnabledForFederation = updatedContact.EnabledForFederation;
                lTrustedApplicationEndpoint.LineURI = updatedContact.PhoneUri;
                lTrustedApplicationEndpoint.Save();
                return true;
            }
            catch(Exception e)
            {
                LyncLogger.LogError(string.Format("Failed to update TrustedApplicationEndpoint with {0} sip address.",updatedContact.ContactUri));
                LyncLogger.LogVerbose(e.Message);
            }


            return false;
        }

        /// <summary>
        /// Reports a change when display name, line URI or registrar pool differ ignoring case, or
        /// when the federation flag differs.
        /// </summary>
        private bool trustedApplicationEndPointChanged(TrustedApplicationEndpoint lTrustedApplicationEndpoint, Contact lContact)
        {
            bool b = false;

            if (!lTrustedApplicationEndpoint.DisplayName.Equals(lContact.DisplayName, StringComparison.InvariantCultureIgnoreCase)
                   || !lTrustedApplicationEndpoint.EnabledForFederation.Equals(lContact.EnabledForFederation)
                   || !lTrustedApplicationEndpoint.LineURI.Equals(lContact.PhoneUri, StringComparison.InvariantCultureIgnoreCase)
                   || !lTrustedApplicationEndpoint.RegistrarPool.Equals(lContact.OCSPoolFQDN, StringComparison.InvariantCultureIgnoreCase))
                b = true;

            return b;
        }

        #endregion

    }
}

/*
 * Describes a Lync application pool: its name, its pool and server FQDNs, its port, its
 * load-balancer settings, and its federation and IM flags, along with its contacts, servers and
 * validation messages. Reading IsValid reruns Validate, which clears and refills Errors, so Errors
 * reflects only the most recent read of IsValid. UpdateValues and Equals let a caller compare this
 * pool with another copy and take over its connection settings. Print writes those settings to the
 * verbose log.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class ApplicationPool
    {
        /// <summary>
        /// The constructor starts these backing lists empty, so the properties are not null unless
        /// a caller assigns null through a setter.
        /// </summary>
        List<Contact> contacts;
        List<Server> servers;
        List<string> errors;

        public ApplicationPool()
        {
            contacts = new List<Contact>();
            servers = new List<Server>();
            errors = new List<string>();
        }

        public Guid ID { get; set; }
        public string Name { get; set; }
        public string PoolFQDN { get; set; }
        public int ListeningPort { get; set; }
        public string ApplicationServerFQDN { get; set; }
        public bool Localhost { get; set; }
        public bool LoadBalanced { get; set; }
        public string LoadBalancerFQDN { get; set; }
        public bool EnabledForFederation { get; set; }
        public bool EnabledForIM { get; set; }
        public List<Contact> Contacts
        {
            get
            {
                return contacts;
            }
            set
            {
                contacts = value;
            }
        }
        public List<Server> Servers
        {
            get
            {
                return servers;
            }
            set
            {
                servers = value;
            }
        }
        public List<string> Errors
        {
            get
            {
                return errors;
            }
            set
            {
                errors = value;
            }
        }
        /// <summary>
        /// This is not a stored flag: each read runs the checks again and rewrites Errors as a side
        /// effect.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return Validate();
            }
        }
        /// <summary>
        /// Copies the seven connection fields from the given pool. ID, the federation and IM flags,
        /// Contacts, Servers and Errors keep their current values.
        /// </summary>
        public void UpdateValues(ApplicationPool applicationPool)
        {
            ApplicationServerFQDN = applicationPool.ApplicationServerFQDN;
            ListeningPort = applicationPool.ListeningPort;
            LoadBalanced = applicationPool.LoadBalanced;
            LoadBalancerFQDN = applicationPool.LoadBalancerFQDN;
            Localhost = applicationPool.Localhost;
            Name = applicationPool.Name;
            PoolFQDN = applicationPool.PoolFQDN;
        }
        /// <summary>
        /// Compares the seven connection fields and the federation and IM flags, matching strings
        /// case-insensitively, so "POOL01" equals "pool01". It returns at the first difference. ID,
        /// Contacts and Servers are not compared, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool Equals(ApplicationPool applicationPool)
        {
            if (String.Compare(Name, applicationPool.Name, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            if (String.Compare(PoolFQDN, applicationPool.PoolFQDN, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            if (ListeningPort != applicationPool.ListeningPort)
                return false;
            if (String.Compare(ApplicationServerFQDN, applicationPool.ApplicationServerFQDN, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            if (Localhost != applicationPool.Localhost)
                return false;
            if (LoadBalanced != applicationPool.LoadBalanced)
                return false;
            if (String.Compare(LoadBalancerFQDN, applicationPool.LoadBalancerFQDN, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            if (EnabledForFederation != applicationPool.EnabledForFederation)
                return false;
            if (EnabledForIM != applicationPool.EnabledForIM)
                return false;
            return true;
        }
        private bool Validate()
        {
            // Clearing first keeps messages from an earlier read of IsValid from piling up.
            errors.Clear();

            Regex ipFormat = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");

            if (String.IsNullOrEmpty(Name))
                errors.Add("Name is missing");
            if (String.IsNullOrEmpty(PoolFQDN))
                errors.Add("Pool FQDN is missing");
            // Zero is an int's unset value, so it counts as missing; any nonzero value passes this
            // check.
            if (ListeningPort == 0)
                errors.Add("Enterprise Router Port is missing");
            if (String.IsNullOrEmpty(ApplicationServerFQDN))
                errors.Add("Router FQDN is missing");
            else if(ipFormat.IsMatch(ApplicationServerFQDN))
                errors.Add("Router FQDN is an IP Address not a FQDN");
            // The load-balancer FQDN is required only when LoadBalanced is set; otherwise it is
            // not checked.
            if (LoadBalanced)
            {
                if (String.IsNullOrEmpty(LoadBalancerFQDN))
                    errors.Add("Load Balancer FQDN is missing");
            }
            if (errors.Count > 0)
                return false;
            return true;
        }
        /// <summary>
        /// Logs the same seven connection fields that UpdateValues copies, one verbose line each.
        /// </summary>
        public void Print()
        {
            LyncLogger.LogVerbose("APPLICATION POOL");
            LyncLogger.LogVerbose(String.Format("ApplicationServerFQDN: {0}", ApplicationServerFQDN));
            LyncLogger.LogVerbose(String.Format("ListeningPort: {0}", ListeningPort));
            LyncLogger.LogVerbose(String.Format("LoadBalanced: {0}", LoadBalanced));
            LyncLogger.LogVerbose(String.Format("LoadBalancerFQDN: {0}", LoadBalancerFQDN));
            LyncLogger.LogVerbose(String.Format("Localhost: {0}", Localhost));
            LyncLogger.LogVerbose(String.Format("Name: {0}", Name));
            LyncLogger.LogVerbose(String.Format("PoolFQDN: {0}", PoolFQDN));
        }
    }
}

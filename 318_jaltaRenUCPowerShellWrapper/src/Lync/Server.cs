/*
 * Describes one server of an application pool and compares two servers.
 */
using System;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class Server
    {
        public Guid ID { get; set; }
        public string ServerFQDN { get; set; }
        public bool Localhost { get; set; }
        public int ListeningPort { get; set; }
        public string Gruu { get; set; }
        /// <summary>
        /// Matches on ID, Localhost, and the case-insensitive FQDN and Gruu. ListeningPort is not
        /// compared, so two servers that differ only in port are equal.
        /// </summary>
        public bool Equals(Server server)
        {
            if (this.ID != server.ID)
                return false;
            if(String.Compare(this.ServerFQDN, server.ServerFQDN, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            if(this.Localhost != server.Localhost)
                return false;
            if (String.Compare(this.Gruu, server.Gruu, StringComparison.InvariantCultureIgnoreCase) != 0)
                return false;
            return true;
        }
    }
}

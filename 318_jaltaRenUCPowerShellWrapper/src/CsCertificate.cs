/*
 * Holds one certificate's details as text, plus its alternative names and two flags that start
 * false and record whether the certificate has been requested and assigned.
 */
using System.Collections.Generic;

namespace jaltaRen.UC.PowerShellWrapper
{
    public class CsCertificate
    {
        public string Issuer { get; set; }
        public string NotAfter { get; set; }
        public string NotBefore { get; set; }
        public string SerialNumber { get; set; }
        public string Subject { get; set; }
        public List<string> AlternativeNames { get; set; }
        public string Thumbprint { get; set; }
        public string Use { get; set; }

        public bool IsRequested { get; set; }
        public bool IsAssigned { get; set; }

        public CsCertificate()
        {
            IsRequested = false;
            IsAssigned = false;
        }
    }
}

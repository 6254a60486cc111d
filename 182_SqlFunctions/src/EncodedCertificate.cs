using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Encoded certificate held as an octet string.
    /// </summary>
    internal sealed class EncodedCertificate : Asn1OctetString
    {
        public EncodedCertificate()
        {
        }//EncodedCertificate
    }//EncodedCertificate
}//namespace SqlFunctions

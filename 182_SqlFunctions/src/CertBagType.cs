using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Object identifier of the certificate type in a certificate bag.
    /// </summary>
    internal sealed class CertBagType : Asn1ObjectIdentifier
    {
        public CertBagType()
        {
        }//public CertBagType
    }//CertBagType
}//namespace SqlFunctions

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Object identifier of a PKCS#12 attribute.
    /// </summary>
    internal sealed class ObjectIdentifier : Asn1ObjectIdentifier
    {
        public ObjectIdentifier()
        {
        }//public ObjectIdentifier
    }//ObjectIdentifier
}//namespace SqlFunctions

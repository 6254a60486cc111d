using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Object identifier of a safe bag type.
    /// </summary>
    internal sealed class SafeBagType : Asn1ObjectIdentifier
    {
        public SafeBagType()
        {
        }//public SafeBagType
    }//SafeBagType
}//namespace SqlFunctions

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// RC4 placeholder; RC4 is not available here.
    /// </summary>
    internal sealed class Rc4Stub
    {
        public Rc4Stub()
        {
        }

        public static byte[] Rc4Encrypt( byte[] message, byte[] key )
        {
           throw new System.Exception( "RC4 is not supported unless UseCryptoAPI is true." );
        }//Rc4Encrypt

        public static byte[] Rc4Decrypt( byte[] message, byte[] key )
        {
           throw new System.Exception( "RC4 is not supported unless UseCryptoAPI is true." );
        }//Rc4Decrypt
    }//Rc4Stub
}//namespace SqlFunctions

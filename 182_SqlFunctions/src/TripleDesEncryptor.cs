/*
 * Encrypts a whole message with triple DES and PKCS7 padding in a single TransformFinalBlock call,
 * using the caller's key and a copy of the caller's IV.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// 3DES encryption helper.
    /// </summary>
    internal sealed class TripleDesEncryptor
    {
        public TripleDesEncryptor()
        {
        }

        public static byte[] Encrypt3Des( byte[] message, byte[] dataKey, byte[] IV )
        {
            ICryptoTransform crypto = null;
            SymmetricAlgorithm sa = CryptoHelper.rf("3des");
            // Padding is set before CreateEncryptor is called, so the transform it builds uses
            // PKCS7.
            sa.Padding		= PaddingMode.PKCS7;
            // new a working copy of the IV.
            byte[] newIV;
            // The encryptor receives this copy, not the caller's IV array.
            newIV			= new byte[IV.Length];
            Array.Copy( IV, 0, newIV, 0, IV.Length );
            crypto			= sa.CreateEncryptor(dataKey, newIV);
            byte[] pv		= crypto.TransformFinalBlock(message, 0, message.Length);
            return pv;
        }//Encrypt3Des
    }//TripleDesEncryptor
}

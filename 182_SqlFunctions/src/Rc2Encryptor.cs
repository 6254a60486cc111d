/*
 * Encrypts a whole byte array with RC2 in one call, using the given key, IV and key size, with
 * PKCS7 padding.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// RC2 encryption helper.
    /// </summary>
    internal sealed class Rc2Encryptor
    {
        public Rc2Encryptor()
        {
        }

        public static byte[] EncryptRc2( byte[] t, byte[] datakey, byte[] iVec, int keySize )
        {
            byte[] pv;
            // The FIPS check runs first, so no provider is created while compliance mode is on.
            if ( CryptoConfigBase.UseFipsCompliantApi ) 
				throw new CryptographicException( "Symmetric algorithm \"RC2\" is not supported in FIPS compliance mode." );
            ICryptoTransform crypto;

            crypto			= null;
            Rc2Provider dp2;
            dp2					= new Rc2Provider();
            dp2.KeySize		= keySize;
            dp2.Padding		= PaddingMode.PKCS7;
            crypto			= dp2.CreateEncryptor(datakey, iVec);
            // PKCS7 always adds padding: with an 8-byte block, a 10-byte input returns 16 bytes.
            pv				= crypto.TransformFinalBlock(t, 0, t.Length);

            return pv;
        }//EncryptRc2
    }//Rc2Encryptor
}//namespace SqlFunctions

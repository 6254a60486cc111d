using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// PKCS#12 attribute.
    /// </summary>
    internal sealed class Pkcs12Attribute : Pkcs12AttributeBase
    {
        public Pkcs12Attribute()
        {
        }//Pkcs12Attribute
    }//Pkcs12Attribute
}//namespace SqlFunctions

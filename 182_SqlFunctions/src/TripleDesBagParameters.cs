using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Content of a shrouded key bag.
    /// </summary>
    internal sealed class TripleDesBagParameters : AlgorithmIdentifierBase
    {
        public TripleDesBagParameters()
        {
        }//public TripleDesBagParameters
    }//TripleDesBagParameters
}//namespace SqlFunctions

/*
 * Adds nothing to SoapRequest and passes both constructor arguments through unchanged, giving
 * TracingSoapRequest a base it can extend.
 */
using System;

namespace Lookups
{
    /****************************************************************************/
    //class ConnHTTP
    /****************************************************************************/
    internal class SoapRequestAdapter : SoapRequest
    {
        public SoapRequestAdapter(Object h, Object B) : base(h, B)
        {
        }//ConnectionHTTP
    }//ConnectionHTTP
}

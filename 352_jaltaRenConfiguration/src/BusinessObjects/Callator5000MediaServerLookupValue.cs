/*
 * Serializable lookup value that adds a gateway identifier string to the media-server base lookup
 * value.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using System;

    [Serializable()]
    public class Callator5000MediaServerLookupValue : MediaServerBaseLookupValue
    {
        public string GatewayID 
        {
            get;
            set;
        }
    }
}

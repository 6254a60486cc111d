/*
 * Concrete Asn1Encodable keeping every base default: tag 5, tag checking on.
 */
namespace SqlFunctions
{
    class Asn1GenericObject : Asn1Encodable
    {
        public Asn1GenericObject()
        {
        }
    }
}

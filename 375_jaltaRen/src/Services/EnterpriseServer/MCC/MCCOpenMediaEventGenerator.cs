/*
 * Produces the shared base event records stamped with the open-media header version.
 */
namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class MCCOpenMediaEventGenerator : MCCEventGenerator
    {
        public MCCOpenMediaEventGenerator()
            : base(MCCEventGenerator.m_PFOM1_HEADER_VERSION)
        {

        }
    }
}

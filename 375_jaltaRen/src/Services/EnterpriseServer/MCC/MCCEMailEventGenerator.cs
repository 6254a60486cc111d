/*
 * Produces the shared base event records stamped with the email header version.
 */
namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class MCCEmailEventGenerator : MCCEventGenerator
    {
        public MCCEmailEventGenerator()
            : base(MCCEventGenerator.m_PFEM1_HEADER_VERSION)
        {

        }
    }
}

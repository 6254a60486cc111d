/*
 * Keeps every chat record override but writes the SMS header version instead.
 */
namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class MCCSMSEventGenerator : MCCChatEventGenerator
    {
        public MCCSMSEventGenerator()
            : base(MCCEventGenerator.m_PFSMS1_HEADER_VERSION)
        {

        }
    }
}

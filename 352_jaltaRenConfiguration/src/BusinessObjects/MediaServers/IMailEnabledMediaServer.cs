/*
 * Media server with mail support: a settable list of active mail servers and a busy-agent
 * preference flag.
 */
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.MediaServers
{
    public interface IMailEnabledMediaServer
    {
        List<string> ActiveMailServers { get; set; }
        bool PreferredMakeBusyAgents { get; set; }
    }
}

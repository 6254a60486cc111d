/*
 * Transports a proxy can use; None is declared first, so it is the default value.
 */
namespace jaltaRen.EnterpriseServices.Client
{
    public enum ProxyTransport
    {
        None,
        Webservice,
        Remoting,
        WCFTcp,
        WCFNamedPipe,
        WCFDualHttp
    }
}

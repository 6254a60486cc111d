/*
 * Roles a proxy can take: Server, Proxy or Client. Server is declared first, so it is the default
 * value.
 */
namespace jaltaRen.EnterpriseServices.Client
{
    public enum ProxyMode
    {
        Server,
        Proxy,
        Client
    }
}

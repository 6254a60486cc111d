/*
 * Produces an authenticator of a requested reference type for a given realtime server.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface IAuthenticationFactory
    {
        TAuthenticator EncapsulateAuthenticator<TAuthenticator>(IRealtimeServer realtimeServer) where TAuthenticator : class;
    }
}

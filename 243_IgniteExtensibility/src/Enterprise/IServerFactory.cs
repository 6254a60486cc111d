/*
 * Generic factory that produces an IServerConnection class, optionally seeded with initialization
 * data.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface IServerFactory
    {
        TServer Encapsulate<TServer>(object initData = null) where TServer : class, IServerConnection;
    }
}

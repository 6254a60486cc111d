/*
 * Generic factory that wraps an optional raw server object into a requested reference type.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface IServerDataFactory
    {
        Entity Encapsulate<Entity>(object serverData = null) where Entity : class;
    }
}

/*
 * Read-only identity of a server: a name, a Guid and a reporting string.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public interface IServerData
    {
        string Name { get; }

        Guid ID { get; }

        string Reporting { get; }
    }
}

/*
 * An empty EventArgs subclass that adds no data to its base type.
 */
using System;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility;

namespace Ignite.Extensibility.Extensions
{
    public class ConnectionStateEventArgs : EventArgs
    {
    }
}

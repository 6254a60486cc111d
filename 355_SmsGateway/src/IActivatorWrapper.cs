/*
 * Creates objects from a runtime type, with or without constructor arguments.
 */
using System;

namespace Sms.Gateway
{
    public interface IActivatorWrapper
    {
        object CreateInstance(Type type, object[] args);
        object CreateInstance(Type type);
    }
}

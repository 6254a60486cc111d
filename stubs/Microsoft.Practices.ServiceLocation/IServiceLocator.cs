// Stand-in for the Common Service Locator 1.x contract (Microsoft.Practices.ServiceLocation): the
// program's container adapter implements IServiceLocator; ActivationException reports a failure.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ServiceLocation
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message) { }
        public ActivationException(string message, Exception inner) : base(message, inner) { }
    }

    public interface IServiceLocator : IServiceProvider
    {
        object GetInstance(Type serviceType);
        object GetInstance(Type serviceType, string key);
        IEnumerable<object> GetAllInstances(Type serviceType);
        TService GetInstance<TService>();
        TService GetInstance<TService>(string key);
        IEnumerable<TService> GetAllInstances<TService>();
    }
}

/*
 * Adapts a Ninject resolution root to Web API's dependency interfaces. Requests carry no
 * constraint or parameters and are marked optional, so a type with no binding gives null or an
 * empty list rather than an error. BeginScope hands back the resolver itself, so every scope
 * shares the root kernel.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Syntax;
using System.Web.Http.Dependencies;
using System;

namespace Storage.App_Start
{
    public class NinjectDependencyResolver : NinjectScope, IDependencyResolver
    {
        public NinjectDependencyResolver(IKernel kernel)
            : base(kernel)
        {
        }

        public IDependencyScope BeginScope()
        {
            return this;
        }
    }

    public class NinjectScope : IDependencyScope
    {
        private readonly IResolutionRoot _resolutionRoot;

        public NinjectScope(IResolutionRoot kernel)
        {
            _resolutionRoot = kernel;
        }

        public object GetService(Type serviceType)
        {
            var request = _resolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, true);
            return _resolutionRoot.Resolve(request).SingleOrDefault();
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            var request = _resolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, false);
            return _resolutionRoot.Resolve(request).ToList();
        }

        /// <summary>
        /// Empty, so ending a request scope releases nothing from the shared kernel.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

/*
 * Adapts a Ninject resolution root to the Web API dependency scope and resolver interfaces, so
 * framework services are built from Ninject bindings. BeginScope hands back the resolver itself,
 * so every scope resolves from the same root, and disposing a scope releases nothing.
 */
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;

namespace CloudLinkProxy.App_Start
{
    public class NinjectDependencyScope : IDependencyScope
    {
        protected IResolutionRoot mResolutionRoot;

        public NinjectDependencyScope(IResolutionRoot kernel)
        {
            mResolutionRoot = kernel;
        }

        public object GetService(Type serviceType)
        {
            // The request is optional and unique, so an unbound type yields null from
            // SingleOrDefault instead of a resolution error.
            var request = mResolutionRoot.CreateRequest(serviceType, null, new IParameter[0], true, true);
            return mResolutionRoot.Resolve(request).SingleOrDefault();
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            // A non-unique request gathers every matching binding, and ToList activates them all
            // now rather than lazily.
            var request = mResolutionRoot.CreateRequest(serviceType, null, new IParameter[0], true, false);
            return mResolutionRoot.Resolve(request).ToList();
        }

        public void Dispose()
        {
        }
    }

    public class NinjectDependencyResolver : NinjectDependencyScope, IDependencyResolver
    {
        private readonly IKernel mKernel;

        public NinjectDependencyResolver(IKernel kernel) : base(kernel)
        {
            this.mKernel = kernel;
        }

        public IDependencyScope BeginScope()
        {
            return this;
        }
    }
}

/*
 * Adapts a Ninject kernel to the Web API dependency resolver contract. BeginScope returns the
 * resolver itself, so every request scope resolves from the same kernel. Dispose does nothing, so
 * ending a scope releases no objects.
 */
using Ninject;
using Ninject.Activation;
using Ninject.Syntax;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;

namespace jaltaRen.MCCWA.App_Start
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
		private readonly IResolutionRoot mResolutionRoot;

		public NinjectScope(IResolutionRoot kernel)
		{
			mResolutionRoot = kernel;
		}

        public object GetService(Type serviceType)
        {
			// isOptional makes an unbound type yield null instead of throwing, so Web API can fall
			// back to its own default services.
			return mResolutionRoot.Resolve(GetServiceTypeRequest(serviceType)).SingleOrDefault();
		}

        public IEnumerable<Object> GetServices(Type serviceType)
        {
			// Asks for every binding of the type and returns them as a list, which is empty when
			// none are bound.
			return mResolutionRoot.Resolve(mResolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[]{}, isOptional: true, isUnique: false)).ToList();
        }

		private IRequest GetServiceTypeRequest(Type serviceType)
		{
			return mResolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[]{}, isOptional: true, isUnique: true);
		}

		public void Dispose()
        {
        }
    }
}

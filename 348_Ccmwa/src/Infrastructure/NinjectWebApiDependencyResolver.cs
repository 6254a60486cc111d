using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;

using Ninject;
using Ninject.Syntax;

namespace Ccmwa.Infrastructure
{
  /// <summary>
  /// Class to handle bootstrapping the Web API services to the Ninject container
  /// </summary>
  /// <remarks>
  /// This implementation aids the Web API framework to use Ninject
  /// </remarks>
  public class NinjectDependencyScope : IDependencyScope
  {
    IResolutionRoot resolver;

    internal NinjectDependencyScope(IResolutionRoot resolver)
    {
      this.resolver = resolver;
    }

    public void Dispose()
    {
    }

    public object GetService(Type serviceType)
    {
      if (resolver == null)
        throw new ObjectDisposedException("this", "This scope has already been disposed");

      return resolver.TryGet(serviceType);
    }

    public IEnumerable<object> GetServices(Type serviceType)
    {
      if (resolver == null)
        throw new ObjectDisposedException("this", "This scope has already been disposed");

      return resolver.GetAll(serviceType);
    }
  }

  /// <summary>
  /// Class to handle bootstrapping the Web API services to the Ninject container
  /// </summary>
  /// <remarks>
  /// This implementation aids the Web API framework to use Ninject
  /// </remarks>
  public class NinjectWebApiDependencyResolver : NinjectDependencyScope, IDependencyResolver
  {
    private IKernel kernel;

    #region [ Constructors ]

    /// <summary>
    /// Constructor initializing a new instance
    /// </summary>
    /// <param name="kernel">The NInject container instance</param>
    public NinjectWebApiDependencyResolver(IKernel kernel) :
      base(kernel)
    {
      this.kernel = kernel;
    }

    #endregion [ Constructors ]

    public IDependencyScope BeginScope()
    {
      return this;
    }

  }
}

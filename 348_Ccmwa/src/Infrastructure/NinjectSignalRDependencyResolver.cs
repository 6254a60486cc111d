using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNet.SignalR;
using Ninject;

namespace Ccmwa.Infrastructure
{
  /// <summary>
  /// Class to handle bootstrapping the SingalR services to the Ninject container
  /// </summary>
  /// <remarks>
  /// This implementation aids the SignalR framework to use Ninject
  /// </remarks>
  internal class NinjectSignalRDependencyResolver : DefaultDependencyResolver
  {
    #region [ Fields ]

    private readonly IKernel _kernel;

    #endregion [ Fields ]

    #region [ Constructors ]

    /// <summary>
    /// Constructor initializing a new instance
    /// </summary>
    /// <param name="kernel">The NInject container instance</param>
    public NinjectSignalRDependencyResolver(IKernel kernel)
    {
      _kernel = kernel;
    }

    #endregion [ Constructors ]

    #region [ Methods ]

    public override object GetService(Type serviceType)
    {
      return _kernel.TryGet(serviceType) ?? base.GetService(serviceType);
    }

    public override IEnumerable<object> GetServices(Type serviceType)
    {
      return _kernel.GetAll(serviceType).Concat(base.GetServices(serviceType));
    }

    #endregion [ Methods ]

  }
}

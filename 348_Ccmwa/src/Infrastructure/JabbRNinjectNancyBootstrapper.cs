using Ninject;
using Nancy.Bootstrappers.Ninject;

namespace Ccmwa.Infrastructure
{
  /// <summary>
  /// Class to handle bootstrapping of the Nancy framework to the Ninject container
  /// </summary>
  public class JabbRNinjectNancyBootstrapper : NinjectNancyBootstrapper
  {
    private readonly IKernel _kernel;

    /// <summary>
    /// Constructor initializing a new instance
    /// </summary>
    /// <param name="kernel">The NInject container instance</param>
    public JabbRNinjectNancyBootstrapper(IKernel kernel) 
    {
      _kernel = kernel;
    }

    /// <summary>
    /// Method providing the inferface to the Ninject container
    /// </summary>
    /// <returns></returns>
    protected override IKernel GetApplicationContainer()
    {
      return _kernel;
    }
  }
}

// Stand-in for Nancy.Bootstrappers.Ninject. The Nancy web framework that a bootstrapper starts is
// not rebuilt: this is a plain stand-in that keeps the one job the program's bootstrapper has,
// handing Nancy the application's Ninject kernel.
using Ninject;

namespace Nancy.Bootstrappers.Ninject
{
    public abstract class NinjectNancyBootstrapper
    {
        private IKernel mApplicationContainer;

        /// <summary>The kernel the application's modules resolve from, created once.</summary>
        public IKernel ApplicationContainer => mApplicationContainer ?? (mApplicationContainer = GetApplicationContainer());

        protected virtual IKernel GetApplicationContainer() => new StandardKernel();
    }
}

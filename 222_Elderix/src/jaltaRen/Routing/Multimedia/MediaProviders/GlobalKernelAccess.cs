/*
 * Holds a single process-wide Ninject kernel in a settable static property.
 */
using Ninject;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
    public static class GlobalKernelAccess
    {
        public static IKernel Kernel { get; set; }
    }
}

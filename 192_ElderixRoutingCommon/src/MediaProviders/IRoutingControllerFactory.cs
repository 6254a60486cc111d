/*
 * Declares a factory that hands out a routing controller instance.
 */
namespace Elderix.Routing.Common.MediaProviders
{
    public interface IRoutingControllerFactory
    {
        IRoutingController CreateRoutingController();
    }
}

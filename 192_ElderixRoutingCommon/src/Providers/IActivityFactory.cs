/*
 * Declares a covariant factory that builds an activity from XAML.
 */
namespace Elderix.Routing.Common.Providers
{
    public interface IActivityFactory<out TActivity>
    {
        TActivity CreateActivity(string xaml);
    }
}

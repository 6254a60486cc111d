/*
 * Declares a synchronous start step that returns a bool outcome.
 */
namespace Elderix.Routing.Common.Interfaces
{
    public interface IStart
    {
        bool Start();
    }
}
